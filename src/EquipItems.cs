using UnityEngine;

/// <summary>
/// Equip the specified items on the list, then remove itself.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	void Start ()
	{
		// A null or empty list skips straight to removing the script.
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment ie = GetComponent<InvEquipment>();
			// The component is added if missing so the items always have somewhere to go.
			if (ie == null) ie = gameObject.AddComponent<InvEquipment>();

			const int maxQuality = 12;

			// Equip the list of items
			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int itemID = itemIDs[i];
				InvBaseItem bi = InvDatabase.FindByID(itemID);

				if (bi != null)
				{
					InvGameItem gi = new InvGameItem(itemID, bi);
					// The integer Random.Range excludes its maximum, so quality falls in 0 to 11.
					gi.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
					gi.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);
					ie.Equip(gi);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + itemID);
			}
		}

		// Remove this script as it's no longer needed
		Destroy(this);
	}
}
