// Replacement for the absent inventory package; written from its callers.
using UnityEngine;

/// <summary>
/// A kind of item kept in an InvDatabase: the slot it is worn in, its level range, and the prefab
/// attached at the matching InvAttachmentPoint while it is equipped.
/// </summary>
public class InvBaseItem
{
	public enum Slot
	{
		None,
		Head,
		Body,
		Hands,
		Feet,
		Weapon,
		Shield,
	}

	public int id;
	public string name;
	public Slot slot = Slot.None;
	public int minItemLevel;
	public int maxItemLevel;
	public GameObject attachment;
}
