/// <summary>
/// Car parts that can be painted: body, disk and gift.
/// </summary>
public enum PaintCarPartsE
{
	Body,
	Disk,
	Gift
}
