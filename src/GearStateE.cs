/// <summary>
/// Classifies a gear shift's timing as early, good, perfect or delayed.
/// </summary>
public enum GearStateE {
	Early,
	Good,
	Perfect,
	Delay
}
