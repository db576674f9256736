/*
 * Holds one on-screen rectangle's color index, label, GUI and bounds rectangles, and text style.
 */
using UnityEngine;

public struct RectanglesStruct {
	public int Color;
	public string Text;
	public Rect GUIRect;
	public Rect BoundsRect;
	public GUIStyle TextStyle;
}
