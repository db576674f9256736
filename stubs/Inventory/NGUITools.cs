// Replacement for the absent inventory package; written from its callers.
using UnityEngine;

public static class NGUITools
{
	/// <summary>
	/// A whole number from _min to _max, both included.
	/// </summary>
	public static int RandomRange(int _min, int _max)
	{
		if (_min >= _max) return _min;
		return Random.Range(_min, _max + 1);
	}
}
