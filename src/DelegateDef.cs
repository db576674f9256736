/*
 * Delegate signatures for point, movement, window button, rectangle-window and settings-arrow
 * callbacks.
 */
using UnityEngine;

public delegate void PointHandleDelegate();
public delegate void MoveToPointDelegate();
public delegate void RectanglesWindowHandleDelegate(int _push_rect);
public delegate void WindowHandleDelegate(bool button);
public delegate string SettingsChange(int _arrow);
