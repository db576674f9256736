/// <summary>
/// Wheel positions, with 0 meaning no wheel selected and 1 to 4 the four corners.
/// </summary>
public enum WheelPos 
{
	SELECT_WHEEL_POSITION = 0,
	FRONT_LEFT = 1,
	FRONT_RIGHT = 2,
	REAR_LEFT = 3,
	REAR_RIGHT = 4
}
