// One run of the game in the player: the frame loop of the engine stand-in, the typed commands
// and the screen print.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

public class Game
{
	public const int DefaultFps = 30;
	/// <summary>
	/// Set when the engine asks to quit or on the quit command. Once it is set, Frame, Wait and
	/// Command do nothing more.
	/// </summary>
	public bool Ended;
	TextWriter output;
	/// <summary>
	/// Seconds of game time per frame, 1 divided by the fps given to Start; 30 fps gives about
	/// 0.0333.
	/// </summary>
	float step;

	public Game(TextWriter _output)
	{
		output = _output;
	}

	/// <summary>
	/// The order matters. The engine is reset before the saved prefs and the quality level are
	/// read, and the level builder, exception hook and asset maker are set before Engine.Load, so
	/// anything the load calls can already reach them. One frame then runs.
	/// </summary>
	public void Start(int _level, string _prefs, int _fps)
	{
		// Console writes from the game's scripts go to the same writer as the game's own lines.
		Console.SetOut(output);
		Engine.Reset();
		PlayerPrefs.Open(_prefs);
		QualitySettings.Level = PlayerPrefs.GetInt("UnityGraphicsQuality", QualitySettings.Level);
		Engine.BuildLevel = Scenes.Build;
		Engine.OnException = _e => output.WriteLine("Exception: " + _e);
		Resources.Maker = Assets.Make;
		step = 1f / _fps;
		Engine.Load(_level);
		Frame();
	}

	public void Stop()
	{
		PlayerPrefs.Flush();
	}

	void Frame()
	{
		if (Ended) return;
		Engine.Frame(step);
		if (Engine.QuitRequested)
		{
			Ended = true;
			output.WriteLine("The game has quit.");
		}
	}

	/// <summary>Runs frames for _seconds of game time (at least one frame).</summary>
	public void Wait(float _seconds)
	{
		// Frame counts round to the nearest whole number, with ties going to even. At 30 fps, 1 s
		// gives 30 frames and 0.05 s (1.5) gives 2. 0.01 s rounds to 0 and is raised to 1.
		int _frames = Math.Max(1, (int)Math.Round(_seconds / step));
		for (int i = 0; i < _frames && !Ended; i++) Frame();
	}

	/// <summary>
	/// The button is down for one frame call and up for the next, so a click always makes two frame
	/// calls.
	/// </summary>
	public void Click(float _x, float _y)
	{
		Input.mousePosition = new Vector3(_x, _y, 0);
		Input.SetMouseButton(0, true);
		Frame();
		Input.SetMouseButton(0, false);
		Frame();
	}

	/// <summary>The GUITexture objects a person sees, in scene order; those sliding away are left out.</summary>
	public static List<GUITexture> Visible()
	{
		List<GUITexture> _list = new List<GUITexture>();
		foreach (GameObject _go in Engine.Objects)
		{
			GUITexture _gt = _go.guiTexture;
			if (_gt != null && _gt.enabled && _go.activeInHierarchy && !Engine.Leaving(_go)) _list.Add(_gt);
		}
		return _list;
	}

	public void Tap(string _name, int _index)
	{
		// _index counts from 1 among the visible objects with that name, in scene order.
		List<GUITexture> _found = Visible().FindAll(_gt => _gt.name == _name);
		// An index of 0 or less passes this test and then fails on the list with
		// ArgumentOutOfRangeException, which Command catches as an ArgumentException.
		if (_found.Count >= _index)
		{
			Vector2 _c = _found[_index - 1].GetScreenRect().center;
			Click(_c.x, _c.y);
			return;
		}
		// When too few visible textures match, a non-GUI object of that name gets OnClick sent
		// straight to it. A hidden GUITexture object is not clicked, and the not-found line is
		// printed.
		GameObject _go = GameObject.Find(_name);
		if (_go != null && _go.guiTexture == null)
		{
			_go.SendMessage("OnClick");
			Frame();
			return;
		}
		output.WriteLine("No visible object named " + _name + ".");
		Frame();
	}

	public void Key(KeyCode _key)
	{
		Input.SetKey(_key, true);
		Frame();
		Input.SetKey(_key, false);
		Frame();
	}

	/// <summary>Prints the labels drawn in the last frame and the visible GUITexture objects.</summary>
	public void Screen()
	{
		output.WriteLine("== level " + Application.loadedLevel + ", time " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + " s");
		foreach (GUIDrawn _d in GUI.Drawn)
		{
			// Text that is only whitespace does not count as a label: such an entry prints as
			// drawn if it has a texture, and otherwise not at all. Line breaks show as " | ".
			if (_d.text != null && _d.text.Trim().Length > 0) output.WriteLine("label " + Show(_d.rect) + " " + _d.text.Replace("\n", " | "));
			else if (_d.texture != null) output.WriteLine("drawn " + Show(_d.rect) + " " + _d.texture.name);
		}
		foreach (GUITexture _gt in Visible())
		{
			output.WriteLine("texture " + _gt.name + " " + Show(_gt.GetScreenRect()) + " " + (_gt.texture == null ? "-" : _gt.texture.name));
		}
	}

	static string Show(Rect _r)
	{
		// Coordinates round to whole pixels and use no culture marks: Rect(10.4, 20.6, 100, 15)
		// prints as [10,21 100x15].
		return string.Format(CultureInfo.InvariantCulture, "[{0:0},{1:0} {2:0}x{3:0}]", _r.x, _r.y, _r.width, _r.height);
	}

	public void Command(string _line)
	{
		// Words are split on spaces with empty ones dropped, so extra spaces are harmless. A blank
		// line, or any line after the game has ended, is ignored.
		string[] _p = _line.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (_p.Length == 0 || Ended) return;
		// A missing word throws IndexOutOfRangeException, a bad number FormatException, and an
		// unknown key name ArgumentException from Enum.Parse; these print a bad-command line. Any
		// other exception passes to the caller.
		try
		{
			switch (_p[0])
			{
				case "tap": Tap(_p[1], _p.Length > 2 ? int.Parse(_p[2]) : 1); break;
				case "click": Click(float.Parse(_p[1], CultureInfo.InvariantCulture), float.Parse(_p[2], CultureInfo.InvariantCulture)); break;
				case "key": Key((KeyCode)Enum.Parse(typeof(KeyCode), _p[1], true)); break;
				case "wait": Wait(float.Parse(_p[1], CultureInfo.InvariantCulture)); break;
				// A frame runs first, so the printed labels are the ones that frame drew.
				case "screen": Frame(); Screen(); break;
				// Quitting here only stops further commands; the prefs are written by Stop.
				case "quit": Ended = true; break;
				default: output.WriteLine("Unknown command. Commands: tap NAME [K], click X Y, key NAME, wait SECONDS, screen, quit."); Frame(); break;
			}
		}
		catch (Exception _e) when (_e is FormatException || _e is IndexOutOfRangeException || _e is ArgumentException)
		{
			output.WriteLine("Bad command: " + _line);
		}
	}
}
