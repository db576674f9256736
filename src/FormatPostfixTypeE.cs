/// <summary>
/// Choices for the suffix style added to formatted values: none, text or LCD.
/// </summary>
public enum FormatPostfixTypeE {
	None,
	Text,
	LCD
}
