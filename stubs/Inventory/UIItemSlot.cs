// Replacement for the absent inventory package; written from its callers.
using UnityEngine;

/// <summary>
/// A slot that shows the item it observes and, when clicked, swaps it with the item held by the
/// pointer.
/// </summary>
public abstract class UIItemSlot : MonoBehaviour
{
	// The item held by the pointer, shared by all slots.
	static InvGameItem mHeldItem;

	protected abstract InvGameItem observedItem { get; }

	protected abstract InvGameItem Replace(InvGameItem item);

	/// <summary>
	/// A slot that refuses the held item hands it back, so the pointer keeps it.
	/// </summary>
	protected void OnClick()
	{
		mHeldItem = Replace(mHeldItem);
	}

	/// <summary>
	/// Shows "slot name: quality item name, level N" (or "empty") at the slot's x and y, taken as
	/// pixels from the top-left.
	/// </summary>
	protected void OnGUI()
	{
		InvGameItem item = observedItem;
		string text = item == null ? "empty" : item.quality + " " + item.baseItem.name + ", level " + item.itemLevel;
		Vector3 p = transform.position;
		GUI.Label(new Rect(p.x, p.y, 300f, 20f), name + ": " + text);
	}
}
