/// <summary>
/// Speed unit choice: kilometres per hour or miles per hour.
/// </summary>
public enum UnitsE {
	KMH,
	MPH
}
