using UnityEngine;

/// <summary>
/// Inventory slot specifically designed to work with item storage.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
	public UIItemStorage storage;
	public int slot = 0;

	protected override InvGameItem observedItem
	{
		get
		{
			// With no storage assigned, the slot always reads as empty.
			return (storage != null) ? storage.GetItem(slot) : null;
		}
	}

	protected override InvGameItem Replace (InvGameItem item)
	{
		// With no storage, the offered item comes back unchanged.
		return (storage != null) ? storage.Replace(slot, item) : item;
	}
}
