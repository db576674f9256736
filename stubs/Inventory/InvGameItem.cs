// Replacement for the absent inventory package; written from its callers.

/// <summary>
/// One item made from an InvBaseItem, with its own quality and level.
/// </summary>
public class InvGameItem
{
	public enum Quality
	{
		Broken,
		Poor,
		Worn,
		Plain,
		Fine,
		Good,
		Sturdy,
		Superior,
		Rare,
		Excellent,
		Masterwork,
		Legendary,
	}

	public int id;
	public InvBaseItem baseItem;
	public Quality quality;
	public int itemLevel;

	public InvGameItem(int _id, InvBaseItem _baseItem)
	{
		id = _id;
		baseItem = _baseItem;
	}
}
