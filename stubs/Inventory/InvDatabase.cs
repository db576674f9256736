// Replacement for the absent inventory package; written from its callers.
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A list of base items. Each database in the scene joins InvDatabase.list when it wakes.
/// </summary>
public class InvDatabase : MonoBehaviour
{
	static List<InvDatabase> mList = new List<InvDatabase>();

	public List<InvBaseItem> items = new List<InvBaseItem>();

	/// <summary>
	/// The databases in the order they woke; destroyed ones drop out.
	/// </summary>
	public static InvDatabase[] list
	{
		get
		{
			mList.RemoveAll(d => d == null);
			return mList.ToArray();
		}
	}

	void Awake()
	{
		mList.Add(this);
	}

	/// <summary>
	/// The first base item with this id in any database, or null.
	/// </summary>
	public static InvBaseItem FindByID(int _id)
	{
		foreach (InvDatabase db in list)
			foreach (InvBaseItem bi in db.items)
				if (bi.id == _id) return bi;
		return null;
	}
}
