using UnityEngine;

/// <summary>
/// Example script demonstrating how to create an inventory manually.
/// </summary>
[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	/// <summary>
	/// Array of item IDs that will be equipped when the script starts.
	/// Note that for items to work, the Inventory Database must be referenced in NGUI's Atlas Maker.
	/// </summary>

	public int[] itemIDs;

	// Equip all the items.
	void Start ()
	{
		// A null or empty array skips straight to Destroy.
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment equipment = GetComponent<InvEquipment>();
			// Adds InvEquipment when missing, so Equip always has a target.
			if (equipment == null) equipment = gameObject.AddComponent<InvEquipment>();

			// The integer Random.Range excludes its maximum, so quality is 0 to 11.
			int qualityLevels = (int)InvGameItem.Quality._LastDoNotUse;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int id = itemIDs[i];
				InvBaseItem baseItem = InvDatabase.FindByID(id);

				if (baseItem != null)
				{
					InvGameItem item = new InvGameItem(id, baseItem);

					// Set the quality of the item randomly in order to use up all the icons
					// Keep in mind: icons must be named akin to "item_weapon_rare", not just "item_weapon"
					item.quality = (InvGameItem.Quality)Random.Range(0, qualityLevels);

					// Assign a random level
					item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);

					// Equip the item
					equipment.Equip(item);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + id);
			}
		}
		// The component removes itself, so this runs once, even when nothing was equipped.
		Destroy(this);
	}
}
