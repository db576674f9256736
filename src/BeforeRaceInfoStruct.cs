/// <summary>
/// Plain data record describing a race about to start: identity, mode, difficulty, rival car and
/// tutorial flag.
/// </summary>
public struct BeforeRaceInfoStruct {
	public int				Index;
	public int				Number;
	public int				PowerLevel;
	public int				RivalCarId;
	public RaceModeTypeE	Mode;
	public RaceDifficultyTypeE	DifficultyType;
	public bool				Tutorial;
}
