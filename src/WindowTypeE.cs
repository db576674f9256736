/// <summary>
/// Kinds of popup window: hidden, information, confirmation or thumbed-through.
/// </summary>
public enum WindowTypeE {
	Hide,
	Information,
	Confirmation,
	ThumbedThrough
}
