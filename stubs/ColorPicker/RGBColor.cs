// Replacement for the absent colour picker package; written from its callers.
using UnityEngine;

/// <summary>
/// A colour picked by RTColorPicker.
/// </summary>
public class RGBColor
{
	Color mColor;

	public RGBColor(Color _color)
	{
		mColor = _color;
	}

	public Color ToUnityColor()
	{
		return mColor;
	}
}
