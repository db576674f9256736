/*
 * Holds one language's UI text: a key-to-text dictionary, per-menu string sets, and positional
 * string arrays for parts, units, levels and similar lists.
 */
using System.Collections.Generic;

public class LanguageStruct
{
	public Dictionary<string, string> Dictionary;
	public Dictionary<string, MenuStrings> MenuDictionary;
	
	public string[] NumericalString;
	public string[] UpgradePartsName;
	public string[] UpgradePartsInformation;
	public string[] UpgradeConfirmationBuyParts;
	public string[] PaintPartsName;
	
	public string[] CarFeatures;
	public string[] CarFeaturesPostfix;
	
	public string[] CupFeatures;
	
	public string[] RaceFeatures;
	
	public string[] DifficultyLevels;
	public string[] GraphicsLevels;
	public string[] RaceModeTypes;
	public string[] Languages;
	
	public string[] SpeedUnitsFull;
	public string[] SpeedUnitsShort;
	public string[] SpeedUnitsLCD;
	public string[] DistanceType;
	
	public string[] RaceCameras;
	
	/// <summary>
	/// Only the two dictionaries are created here; every array field is left null.
	/// </summary>
	public LanguageStruct()
	{
		Dictionary = new Dictionary<string, string>();
		MenuDictionary = new Dictionary<string, MenuStrings>();
	}
}


public struct MenuStrings 
{
	public string Description;
	public string SidePanelTitle;
	public string[] Buttons;
	
	/// <summary>
	/// Without a side-panel title, the title becomes string.Empty rather than null.
	/// </summary>
	public MenuStrings(string _description, string[] _buttons)
	: this(_description, string.Empty, _buttons) { }
	
	public MenuStrings(string _description, string _side_title, string[] _buttons)
	{
		Description = _description;
		SidePanelTitle = _side_title;
		Buttons = _buttons;
	}
}
