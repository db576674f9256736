using UnityEngine;

/// <summary>
/// Click on a collider to equip a random item to the specified equipment.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;

		// Only the first database's items are drawn from.
		System.Collections.Generic.List<InvBaseItem> items = InvDatabase.list[0].items;
		// Without this, Random.Range(0, 0) would return 0 and items[0] would throw.
		if (items.Count == 0) return;

		const int maxQuality = 12;
		// The maximum is excluded, so index is always a valid position.
		int index = Random.Range(0, items.Count);
		InvBaseItem baseItem = items[index];
		InvGameItem newItem = new InvGameItem(index, baseItem);
		newItem.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
		newItem.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
		equipment.Equip(newItem);
	}
}
