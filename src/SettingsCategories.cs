/// <summary>
/// Groups settings into general, sound and graphics categories.
/// </summary>
public enum SettingsCategories
{
	General,
	Sounds,
	Graphics
}
