using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Example script showing how items can be generated. This is what would happen if you
/// were to open a treasure chest, or buy an item from a shop.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;

		// Equip a new item
		List<InvBaseItem> items = InvDatabase.list[0].items;
		// Needed because Random.Range(0, 0) returns 0, and items[0] would throw on an empty list.
		if (items.Count == 0) return;

		// Gives qualities 0 to 11, because the integer maximum is exclusive.
		int qualityLevels = 12;

		// Pick the index of some random item
		int index = Random.Range(0, items.Count);

		// And the base item post itis associated with
		InvBaseItem baseItem = items[index];

		// The position in the first database's list is passed as the item ID.
		InvGameItem item = new InvGameItem(index, baseItem);

		// Set the quality of the item randomly in order to use up all the icons
		// Keep in mind: icons must be named akin to "item_weapon_rare", not just "item_weapon"
		item.quality = (InvGameItem.Quality)Random.Range(0, qualityLevels);

		// Assign a random level
		item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);

		// Equip the item
		equipment.Equip(item);
	}
}
