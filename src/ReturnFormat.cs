/*
 * Formats distances, times, money, speeds and RPM values as display strings, always using en-US
 * number formatting. Text adds a translated unit from Dict or Configuration.LangStruct, LCD adds a
 * short fixed unit, and any other type adds no unit. Dict must be set before any Text call of
 * Distance, Time or RPM is made.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

//=============================//

public static class ReturnFormat
{
	public static Dictionary<string, string> Dict;	//словарь перевода
	/// <summary>
	/// Speeds are given in km/h and converted only when MPH is selected: 80 becomes 50.
	/// </summary>
	private static readonly float KMH_TO_MPH = 0.625f;

	//----------------//

	#region

	public static string Distance(float _distance, FormatPostfixTypeE _type)
	{
		// Defaults to one decimal place.
		return Distance(_distance, 1, _type);
	}

	public static string Distance(float _distance, int sign_count, FormatPostfixTypeE _type)
	{
		//порядок чисел после запятой
		string MValue = _distance.ToString("F" + sign_count, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));

		if(_type == FormatPostfixTypeE.Text)
		{
			MValue += " " + Dict["m"] + ".";
		}
		else if(_type == FormatPostfixTypeE.LCD)
		{
			MValue += "m";
		}
		return MValue;
	}

	public static string Time(float _time, FormatPostfixTypeE _type)
	{
		string MValue = _time.ToString("F1", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
		if(_type == FormatPostfixTypeE.Text)
		{
			float _hours = 0;
			float _minutes = 0;

			if(_time > 60)
			{
				// Example: 125 s gives minutes (125-5)/60 = 2 and seconds 5, shown as "2 m. 5 s."
				// with F0 because minutes is nonzero. Exactly 60 s stays as "60.00 s.", and 3725 s
				// turns into 1 h, 2 min and 5 s.
				_minutes = (_time - _time % 60) / 60;
				_time %= 60;

				//превратили и в часы
				if(_minutes > 60)
				{
					_hours = (_minutes - _minutes % 60) / 60;
					_minutes %= 60;
				}
			}

			//продложаем для каждого из "под-результатов"
			string _part_str = ((_hours == 0) ? string.Empty : (_hours + " " + Dict["h"] + ". ")) +
							   ((_minutes == 0) ? string.Empty : (_minutes + " " + Dict["m"] + ". "));

			MValue = _part_str + (_time.ToString(((_minutes == 0) ? "F2" : "F0"), System.Globalization.CultureInfo.CreateSpecificCulture("en-US"))) + " " + Dict["s"] + ".";
		}
		else if(_type == FormatPostfixTypeE.LCD)
		{
			MValue = MValue + "s";
		}

		return MValue;
	}

	public static string Money(float _money)
	{
		// The value is multiplied by 1000 and grouped in threes by spaces, so 1.2 is shown as 1
		// 200; zero is shown as "0 $", and TrimStart drops the leading spaces that the unused
		// placeholders leave.
		string MValue = ((_money != 0) ? String.Format("{0:### ### ###}", (_money * 1000)) : "0") + " $";
		
		MValue = MValue.TrimStart(new Char[] {' '});

		return MValue;
	}

	public static string Speed(float _speed, FormatPostfixTypeE _type)
	{
		int _curunit = Configuration.Data.CurrentUnit;
		if(_curunit == (int)UnitsE.MPH) _speed *= KMH_TO_MPH;

		string MValue = _speed.ToString("F0", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));

		if(_type == FormatPostfixTypeE.Text)
		{
			string unit = Configuration.LangStruct.SpeedUnitsShort[_curunit];
			
			MValue = MValue + " " + unit;
		}
		else if(_type == FormatPostfixTypeE.LCD)
		{
			string unit = Configuration.LangStruct.SpeedUnitsLCD[_curunit];
			
			// LCD speeds are padded to three digits with leading "0"s, so 85 becomes "085".
			MValue = MValue.PadLeft(3, '0') + " " + unit;
		}

		return MValue;
	}

	public static string RPM(float _rpm, FormatPostfixTypeE _type)
	{
		string MValue = _rpm.ToString("F0", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
		
		if(_type == FormatPostfixTypeE.Text)
		{	
			MValue = MValue + " " + Dict["rpm"] + string.Empty;
		}
		else if(_type == FormatPostfixTypeE.LCD)
		{
			MValue = MValue + " RPM";
		}

		return MValue;
	}
	#endregion
}
