/// <summary>
/// Plain data record describing a finished race: its identity, mode, difficulty, win flag, prize,
/// shift counts and timing and speed measurements.
/// </summary>
public struct AfterRaceInfoStruct {
	public int			Index;
	public int			Number;
	public int			PowerLevel;
	public RaceModeTypeE		Mode;
	public RaceDifficultyTypeE	Difficulty;
	public bool			Win;
	public float		PrizeCost;
	
	public int	Shifts;
	public int	GoodShifts;
	public int	PerfectShifts;
	
	public float Time;
	public float Time402m;
	public float Time804m;
	public float AccelTime0to60;
	public float AccelTime0to100;
	public float MaxSpeed;
	public float FinishSepartionTime;	
}
