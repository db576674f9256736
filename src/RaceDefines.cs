/// <summary>
/// Race enums: career or quick mode, quarter, half or full mile distance, three difficulty levels.
/// </summary>
public enum RaceModeTypeE
{
	Career,
	Quick
}

public enum RaceDistanceTypeE
{
	QuarterMile,
	HalfMile,
	Mile
}

public enum RaceDifficultyTypeE
{
	Low,
	Medium,
	Hard
}
