using UnityEngine;

/// <summary>
/// Inventory slot specifically designed to work with equipment.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	public InvEquipment equipment;
	public InvBaseItem.Slot slot;

	protected override InvGameItem observedItem
	{
		get
		{
			// With no equipment assigned, the slot observes nothing and shows as empty.
			return (equipment != null) ? equipment.GetItem(slot) : null;
		}
	}

	protected override InvGameItem Replace (InvGameItem item)
	{
		// With no equipment, the offered item is handed back unchanged, so nothing is taken.
		return (equipment != null) ? equipment.Replace(slot, item) : item;
	}
}
