/// <summary>
/// Identifies which rectangle window is shown: career races or quick races.
/// </summary>
public enum RectangleWindowType {
	CarrerRacesWindow,
	QiuckRacesWindow
}
