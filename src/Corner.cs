/// <summary>
/// Names the four corners, numbered 0 to 3 from top-left to bottom-right.
/// </summary>
public enum Corner {
	TopLeft		= 0,
	TopRight	= 1,
	BottomLeft	= 2,
	BottomRight	= 3
}
