// Stand-in for the engine's GUI, Input, Time, Screen, PlayerPrefs, Application, Resources and other static services; only what the game's scripts call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class GUIStyleState
	{
		public Color textColor = Color.black;
		public Texture2D background;
	}

	public class RectOffset
	{
		public int left, right, top, bottom;
	}

	public class GUIStyle
	{
		public RectOffset padding = new RectOffset();
		public GUIStyleState normal = new GUIStyleState();
		public TextAnchor alignment;
		public Font font;
		public int fontSize;

		public GUIStyle()
		{
		}

		/// <summary>
		/// Padding is not copied here, so the copy keeps a fresh zero RectOffset, while Unity's
		/// copy constructor copies padding too.
		/// </summary>
		public GUIStyle(GUIStyle _other)
		{
			normal = new GUIStyleState { textColor = _other.normal.textColor, background = _other.normal.background };
			alignment = _other.alignment;
			font = _other.font;
			fontSize = _other.fontSize;
		}

		// Like the engine's serializer, a new component gets a fresh style in each public GUIStyle field left null.
		internal static void FillStyles(Component _c)
		{
			foreach (FieldInfo _f in _c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (_f.FieldType == typeof(GUIStyle) && _f.GetValue(_c) == null) _f.SetValue(_c, new GUIStyle());
			}
		}
	}

	/// <summary>A thing drawn this frame, for the player to print: rectangle from the top-left, text or texture.</summary>
	public class GUIDrawn
	{
		public Rect rect;
		public string text;
		public Texture texture;
	}

	public static class GUI
	{
		/// <summary>
		/// Label and DrawTexture record their rectangles without applying this matrix, unlike
		/// Unity's GUI, which draws through it.
		/// </summary>
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static List<GUIDrawn> Drawn = new List<GUIDrawn>();

		internal static void BeginFrame()
		{
			Drawn = new List<GUIDrawn>();
		}

		public static void Label(Rect _rect, string _text)
		{
			Drawn.Add(new GUIDrawn { rect = _rect, text = _text });
		}

		public static void Label(Rect _rect, string _text, GUIStyle _style)
		{
			// The style is ignored in this stub, so its font, size, colour and alignment never
			// reach what is recorded.
			Label(_rect, _text);
		}

		public static void DrawTexture(Rect _rect, Texture _texture)
		{
			Drawn.Add(new GUIDrawn { rect = _rect, texture = _texture });
		}
	}

	public static class GUIUtility
	{
		/// <summary>
		/// Leaves GUI.matrix unchanged here, while Unity rotates the GUI matrix about the pivot.
		/// </summary>
		public static void RotateAroundPivot(float _angle, Vector2 _pivot)
		{
		}
	}

	public enum KeyCode { None, Escape, Return, Space, R, T, G, LeftArrow, RightArrow, UpArrow, DownArrow, Menu }

	/// <summary>State set by the player; Down and Up last one frame.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static Vector3 acceleration;
		static bool[] buttons = new bool[3], down = new bool[3], up = new bool[3];
		static HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>(), keysHeld = new HashSet<KeyCode>();

		public static bool GetMouseButton(int _button) { return buttons[_button]; }
		public static bool GetMouseButtonDown(int _button) { return down[_button]; }
		public static bool GetMouseButtonUp(int _button) { return up[_button]; }
		public static bool GetKey(KeyCode _key) { return keysHeld.Contains(_key); }
		public static bool GetKeyDown(KeyCode _key) { return keysDown.Contains(_key); }
		public static bool GetKeyUp(KeyCode _key) { return keysUp.Contains(_key); }

		public static void SetMouseButton(int _button, bool _pressed)
		{
			if (_pressed && !buttons[_button]) down[_button] = true;
			if (!_pressed && buttons[_button]) up[_button] = true;
			buttons[_button] = _pressed;
		}

		public static void SetKey(KeyCode _key, bool _pressed)
		{
			(_pressed ? keysDown : keysUp).Add(_key);
			if (_pressed) keysHeld.Add(_key);
			else keysHeld.Remove(_key);
		}

		internal static void EndFrame()
		{
			down = new bool[3];
			up = new bool[3];
			keysDown.Clear();
			keysUp.Clear();
		}

		internal static void Reset()
		{
			EndFrame();
			buttons = new bool[3];
			keysHeld.Clear();
			mousePosition = Vector3.zero;
		}
	}

	/// <summary>Advanced by the frame loop, never by the wall clock.</summary>
	public static class Time
	{
		public static float deltaTime, time, realtimeSinceStartup, timeScale = 1f;
		public static int frameCount;

		internal static void Advance(float _step)
		{
			deltaTime = _step * timeScale;
			time += deltaTime;
			realtimeSinceStartup += _step;
			frameCount++;
		}

		internal static void Reset()
		{
			deltaTime = time = realtimeSinceStartup = 0;
			timeScale = 1f;
			frameCount = 0;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed sizes here, where Unity reports the real screen or window.
		/// </summary>
		public static int width = 1024, height = 600;
	}

	public static class SystemInfo
	{
		public static string graphicsDeviceName = "Stand-in graphics device";
	}

	public static class QualitySettings
	{
		public static int Level = 2;

		public static int GetQualityLevel()
		{
			return Level;
		}

		public static void SetQualityLevel(int _level)
		{
			Level = _level;
		}

		/// <summary>The engine keeps the chosen level for the next launch (read back by the player at start).</summary>
		public static void SetQualityLevel(int _level, bool _applyExpensiveChanges)
		{
			Level = _level;
			PlayerPrefs.SetInt("UnityGraphicsQuality", _level);
		}

		public static int currentLevel
		{
			get { return Level; }
			set { Level = value; }
		}
	}

	/// <summary>Real key/value storage kept in a file (Path), written at the end of a frame in which it changed.</summary>
	public static class PlayerPrefs
	{
		public static string Path;
		static Dictionary<string, object> values = new Dictionary<string, object>();
		static bool dirty;

		/// <summary>Reads the storage from Path (empty when the file does not exist).</summary>
		public static void Open(string _path)
		{
			Path = _path;
			values.Clear();
			dirty = false;
			if (_path == null || !File.Exists(_path)) return;
			foreach (string _line in File.ReadAllLines(_path))
			{
				string[] _p = _line.Split('\t');
				if (_p.Length < 3) continue;
				string _key = Uri.UnescapeDataString(_p[1]);
				if (_p[0] == "i") values[_key] = int.Parse(_p[2], CultureInfo.InvariantCulture);
				else if (_p[0] == "f") values[_key] = float.Parse(_p[2], CultureInfo.InvariantCulture);
				else values[_key] = Uri.UnescapeDataString(_p[2]);
			}
		}

		public static void Flush()
		{
			if (!dirty || Path == null) return;
			dirty = false;
			List<string> _lines = new List<string>();
			foreach (KeyValuePair<string, object> _v in values)
			{
				string _type = _v.Value is int ? "i" : _v.Value is float ? "f" : "s";
				string _text = _v.Value is string ? Uri.EscapeDataString((string)_v.Value) : Convert.ToString(_v.Value, CultureInfo.InvariantCulture);
				_lines.Add(_type + "\t" + Uri.EscapeDataString(_v.Key) + "\t" + _text);
			}
			File.WriteAllLines(Path, _lines);
		}

		static void Set(string _key, object _value)
		{
			values[_key] = _value;
			dirty = true;
		}

		public static void SetInt(string _key, int _value) { Set(_key, _value); }
		public static void SetFloat(string _key, float _value) { Set(_key, _value); }
		public static void SetString(string _key, string _value) { Set(_key, _value); }
		public static int GetInt(string _key) { return GetInt(_key, 0); }
		public static int GetInt(string _key, int _default) { object _v; return values.TryGetValue(_key, out _v) && _v is int ? (int)_v : _default; }
		public static float GetFloat(string _key) { return GetFloat(_key, 0f); }
		public static float GetFloat(string _key, float _default) { object _v; return values.TryGetValue(_key, out _v) && _v is float ? (float)_v : _default; }
		public static string GetString(string _key) { return GetString(_key, ""); }
		public static string GetString(string _key, string _default) { object _v; return values.TryGetValue(_key, out _v) && _v is string ? (string)_v : _default; }

		public static void DeleteAll()
		{
			values.Clear();
			dirty = true;
		}

		public static void Save()
		{
			Flush();
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone;
		/// <summary>
		/// Only 0 or 1 in this stub; Unity reports fractional progress while a load runs.
		/// </summary>
		public float progress { get { return isDone ? 1f : 0f; } }
	}

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
	public enum SystemLanguage { English = 10, Russian = 30, Ukrainian = 37, Unknown = 42 }

	public static class Application
	{
		public static int loadedLevel;
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

		public static SystemLanguage systemLanguage
		{
			get
			{
				string _l = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
				// Every culture other than Russian or Ukrainian gives English in this stub, while
				// Unity reports the system's own language.
				return _l == "ru" ? SystemLanguage.Russian : _l == "uk" ? SystemLanguage.Ukrainian : SystemLanguage.English;
			}
		}

		public static void LoadLevel(int _level)
		{
			Engine.pendingLevel = _level;
			Engine.pendingFrames = 0;
		}

		public static AsyncOperation LoadLevelAsync(int _level)
		{
			// Loading in the background takes one more frame.
			Engine.pendingLevel = _level;
			Engine.pendingFrames = 1;
			Engine.pendingOperation = new AsyncOperation();
			return Engine.pendingOperation;
		}

		public static void Quit()
		{
			Engine.QuitRequested = true;
		}

		public static void OpenURL(string _url)
		{
			// Only prints the address here, while Unity opens it in a browser.
			Console.WriteLine("OpenURL: " + _url);
		}
	}

	/// <summary>Assets the player registered by name.</summary>
	public static class Resources
	{
		public static Dictionary<string, Object> Assets = new Dictionary<string, Object>();
		public static Func<string, Object> Maker;

		public static Object Load(string _name)
		{
			Object _o;
			if (Assets.TryGetValue(_name, out _o)) return _o;
			_o = Maker == null ? null : Maker(_name);
			if (_o != null) Assets[_name] = _o;
			return _o;
		}

		public static Object Load(string _name, Type _type)
		{
			Object _o = Load(_name);
			return _o != null && _type.IsInstanceOfType(_o) ? _o : null;
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			// Unloads nothing in this stub and is already done, while Unity frees unused assets in
			// the background.
			return new AsyncOperation { isDone = true };
		}
	}

	public static class Debug
	{
		public static void Log(object _message)
		{
			Console.WriteLine(_message);
		}

		public static void LogWarning(object _message)
		{
			Console.WriteLine("Warning: " + _message);
		}
	}

	public class HideInInspector : Attribute { }
	public class ExecuteInEditMode : Attribute { }

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string _menu) { }
	}
}
