using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// One run of the player, as a person starts it, on a fresh PlayerPrefs file (or a given one).
/// The scripts keep their state in statics, as a new process would have them, so each run puts
/// every static of the game, the stand-in and the player back to its first value.
/// </summary>
public class Run
{
	static List<KeyValuePair<FieldInfo, object>> statics;
	public readonly Game Game;
	public readonly StringWriter Out = new StringWriter();
	public readonly string Prefs;

	public Run(int _level = 0, string _prefs = null, int _fps = Game.DefaultFps)
	{
		ResetStatics();
		Prefs = _prefs ?? Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
		Game = new Game(Out);
		Game.Start(_level, Prefs, _fps);
	}

	/// <summary>
	/// A new PlayerPrefs file whose history, in English, owns the cars (entries
	/// "model!colours!upgrades") with the current car by its index in the car list; _extra adds lines.
	/// </summary>
	public static string Owning(float _money, int _current, string[] _cars, params string[] _extra)
	{
		string _prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
		List<string> _lines = new List<string> { "i\tHistory%3ANotFirstLaunch\t1", "i\tHistory%3ACarsCount\t" + _cars.Length,
			"s\tHistory%3ACars\t" + Uri.EscapeDataString(string.Join(";", _cars)), "f\tHistory%3ACurrentMoney\t" + _money.ToString(System.Globalization.CultureInfo.InvariantCulture),
			"i\tHistory%3ACurrentLanguage\t1", "i\tHistory%3ACurrentCar\t" + _current };
		_lines.AddRange(_extra);
		File.WriteAllLines(_prefs, _lines);
		return _prefs;
	}

	/// <summary>Runs the commands and returns what they printed.</summary>
	public string Do(params string[] _commands)
	{
		int _start = Out.GetStringBuilder().Length;
		foreach (string _c in _commands) Game.Command(_c);
		return Out.ToString().Substring(_start);
	}

	public string Screen()
	{
		return Do("screen");
	}

	/// <summary>Ends the run (saving as the player does) and starts a new one on the same PlayerPrefs.</summary>
	public Run Restart(int _level = 0)
	{
		Game.Stop();
		return new Run(_level, Prefs);
	}

	static void ResetStatics()
	{
		if (statics == null)
		{
			statics = new List<KeyValuePair<FieldInfo, object>>();
			foreach (Assembly _a in new Assembly[] { typeof(Configuration).Assembly, typeof(Game).Assembly })
			{
				foreach (Type _t in _a.GetTypes())
				{
					if (_t.IsGenericTypeDefinition) continue;
					RuntimeHelpers.RunClassConstructor(_t.TypeHandle);
					foreach (FieldInfo _f in _t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					{
						if (!_f.IsLiteral && !_f.IsInitOnly) statics.Add(new KeyValuePair<FieldInfo, object>(_f, Copy(_f.GetValue(null))));
					}
				}
			}
		}
		foreach (KeyValuePair<FieldInfo, object> _s in statics) _s.Key.SetValue(null, Copy(_s.Value));
	}

	static object Copy(object _value)
	{
		if (_value is Array) return ((Array)_value).Clone();
		if (_value is ICollection && _value.GetType().IsGenericType) return Activator.CreateInstance(_value.GetType(), _value);
		return _value;
	}
}
