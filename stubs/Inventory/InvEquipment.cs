// Replacement for the absent inventory package; written from its callers.
using UnityEngine;

/// <summary>
/// The items worn by this object, one per slot. Equipping an item attaches its prefab at every
/// InvAttachmentPoint of that slot under this object.
/// </summary>
public class InvEquipment : MonoBehaviour
{
	InvGameItem[] mItems = new InvGameItem[System.Enum.GetValues(typeof(InvBaseItem.Slot)).Length];

	/// <summary>
	/// Puts the item in its own slot and returns the item it takes the place of.
	/// </summary>
	public InvGameItem Equip(InvGameItem _item)
	{
		if (_item == null) return null;
		return Replace(_item.baseItem.slot, _item);
	}

	/// <summary>
	/// Puts the item (or nothing) in the slot and returns what was there. An item made for another
	/// slot is refused and handed back.
	/// </summary>
	public InvGameItem Replace(InvBaseItem.Slot _slot, InvGameItem _item)
	{
		if (_slot == InvBaseItem.Slot.None || (_item != null && _item.baseItem.slot != _slot)) return _item;
		InvGameItem previous = mItems[(int)_slot];
		mItems[(int)_slot] = _item;
		GameObject prefab = _item != null ? _item.baseItem.attachment : null;
		foreach (Component c in transform.GetComponentsInChildren(typeof(InvAttachmentPoint)))
		{
			InvAttachmentPoint point = (InvAttachmentPoint)c;
			if (point.slot == _slot) point.Attach(prefab);
		}
		return previous;
	}

	public InvGameItem GetItem(InvBaseItem.Slot _slot)
	{
		return mItems[(int)_slot];
	}
}
