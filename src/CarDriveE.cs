/// <summary>
/// Drive layout choices for a car: front, back or full.
/// </summary>
public enum CarDriveE {
	Front,
	Back,
	Full
}; 
