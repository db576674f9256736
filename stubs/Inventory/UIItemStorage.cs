// Replacement for the absent inventory package; written from its callers.
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Items kept in numbered slots, from 0 up.
/// </summary>
public class UIItemStorage : MonoBehaviour
{
	List<InvGameItem> mItems = new List<InvGameItem>();

	public InvGameItem GetItem(int _slot)
	{
		return _slot >= 0 && _slot < mItems.Count ? mItems[_slot] : null;
	}

	/// <summary>
	/// Puts the item (or nothing) in the slot and returns what was there.
	/// </summary>
	public InvGameItem Replace(int _slot, InvGameItem _item)
	{
		if (_slot < 0) return _item;
		while (mItems.Count <= _slot) mItems.Add(null);
		InvGameItem previous = mItems[_slot];
		mItems[_slot] = _item;
		return previous;
	}
}
