// Stand-in for NGUI 3's inventory example classes, written for this project from src's callers.
using System.Collections.Generic;
using UnityEngine;

/// <summary>An item kind, as listed in an InvDatabase.</summary>
[System.Serializable]
public class InvBaseItem
{
	public enum Slot
	{
		None,
		Weapon,
		Shield,
		Body,
		Shoulder,
		Bracers,
		Boots,
		Trinket,
		_LastDoNotUse,
	}

	public int id16;
	public string name;
	public Slot slot = Slot.None;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;
	public GameObject attachment;
	public string iconName = "";
}

/// <summary>An item instance: a base item with a quality and a level.</summary>
[System.Serializable]
public class InvGameItem
{
	public enum Quality
	{
		Broken,
		Cursed,
		Damaged,
		Worn,
		Sturdy,
		Polished,
		Improved,
		Crafted,
		Superior,
		Enchanted,
		Epic,
		Legendary,
		_LastDoNotUse,
	}

	[SerializeField] int mBaseItemID = 0;
	public Quality quality = Quality.Sturdy;
	public int itemLevel = 1;

	InvBaseItem mBaseItem;

	public InvGameItem(int id, InvBaseItem bi)
	{
		mBaseItemID = id;
		mBaseItem = bi;
	}

	public int baseItemID
	{
		get { return mBaseItemID; }
	}

	/// <summary>The base item given to the constructor, else looked up by ID.</summary>
	public InvBaseItem baseItem
	{
		get
		{
			if (mBaseItem == null) mBaseItem = InvDatabase.FindByID(mBaseItemID);
			return mBaseItem;
		}
	}

	/// <summary>"Quality BaseName", or null without a base item.</summary>
	public string name
	{
		get
		{
			InvBaseItem bi = baseItem;
			if (bi == null) return null;
			return quality.ToString() + " " + bi.name;
		}
	}
}

/// <summary>A list of base items. Enabled databases are listed in InvDatabase.list.</summary>
public class InvDatabase : MonoBehaviour
{
	static List<InvDatabase> mList = new List<InvDatabase>();

	public int databaseID = 0;
	public List<InvBaseItem> items = new List<InvBaseItem>();

	public static InvDatabase[] list
	{
		get { return mList.ToArray(); }
	}

	void OnEnable()
	{
		if (!mList.Contains(this)) mList.Add(this);
	}

	void OnDisable()
	{
		mList.Remove(this);
	}

	InvBaseItem GetItem(int id16)
	{
		for (int i = 0; i < items.Count; ++i)
		{
			InvBaseItem item = items[i];
			if (item != null && item.id16 == id16) return item;
		}
		return null;
	}

	/// <summary>High 16 bits: database ID; low 16 bits: the item's id16.</summary>
	public static InvBaseItem FindByID(int id32)
	{
		int dbID = (id32 >> 16) & 0xFFFF;
		int id16 = id32 & 0xFFFF;
		for (int i = 0; i < mList.Count; ++i)
		{
			InvDatabase db = mList[i];
			if (db != null && db.databaseID == dbID) return db.GetItem(id16);
		}
		return null;
	}
}

/// <summary>One item per slot. Changes are shown by the InvAttachmentPoints below it of that slot.</summary>
public class InvEquipment : MonoBehaviour
{
	InvGameItem[] mItems;

	/// <summary>Puts the item in its base item's slot and returns the item that was there.</summary>
	public InvGameItem Equip(InvGameItem item)
	{
		if (item == null) return null;
		InvBaseItem bi = item.baseItem;
		if (bi == null) return item;
		return Replace(bi.slot, item);
	}

	/// <summary>
	/// Puts the item (or null) in the slot and returns the previous one. An item of another slot is
	/// refused and handed back.
	/// </summary>
	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
	{
		InvBaseItem bi = (item != null) ? item.baseItem : null;
		if (slot == InvBaseItem.Slot.None || (item != null && (bi == null || bi.slot != slot))) return item;

		if (mItems == null) mItems = new InvGameItem[(int)InvBaseItem.Slot._LastDoNotUse];
		int index = (int)slot - 1;
		InvGameItem prev = mItems[index];
		mItems[index] = item;

		InvAttachmentPoint[] points = GetComponentsInChildren<InvAttachmentPoint>();
		for (int i = 0; i < points.Length; ++i)
		{
			if (points[i].slot == slot) points[i].Attach(bi != null ? bi.attachment : null);
		}
		return prev;
	}

	public InvGameItem GetItem(InvBaseItem.Slot slot)
	{
		if (slot == InvBaseItem.Slot.None || mItems == null) return null;
		int index = (int)slot - 1;
		if (index < 0 || index >= mItems.Length) return null;
		return mItems[index];
	}

	public bool HasEquipped(InvGameItem item)
	{
		if (mItems == null || item == null) return false;
		for (int i = 0; i < mItems.Length; ++i) if (mItems[i] == item) return true;
		return false;
	}
}

/// <summary>
/// A slot shown in the UI. A click swaps the slot's item with the item in hand (draggedItem):
/// picking up, putting down or exchanging. Update shows the observed item's name and icon.
/// </summary>
public abstract class UIItemSlot : MonoBehaviour
{
	public UISprite icon;
	public UILabel label;

	/// <summary>The item currently picked up, shared by all slots.</summary>
	public static InvGameItem draggedItem;

	protected abstract InvGameItem observedItem { get; }

	/// <summary>Puts the item (or null) in the slot and returns what was there (or the item, if refused).</summary>
	protected abstract InvGameItem Replace(InvGameItem item);

	protected void OnClick()
	{
		draggedItem = Replace(draggedItem);
	}

	protected void Update()
	{
		InvGameItem item = observedItem;
		InvBaseItem bi = (item != null) ? item.baseItem : null;
		if (label != null) label.text = (item != null && item.name != null) ? item.name : "";
		if (icon != null) icon.spriteName = (bi != null) ? bi.iconName : "";
	}
}

/// <summary>A fixed number of item places.</summary>
public class UIItemStorage : MonoBehaviour
{
	public int maxItemCount = 8;
	public List<InvGameItem> items = new List<InvGameItem>();

	public InvGameItem GetItem(int slot)
	{
		return (slot >= 0 && slot < items.Count) ? items[slot] : null;
	}

	/// <summary>Puts the item in the place and returns the previous one; out of range, hands the item back.</summary>
	public InvGameItem Replace(int slot, InvGameItem item)
	{
		if (slot < 0 || slot >= maxItemCount) return item;
		while (items.Count <= slot) items.Add(null);
		InvGameItem prev = items[slot];
		items[slot] = item;
		return prev;
	}
}
