// Stand-in for the engine's MonoBehaviour and its frame loop (Engine); only what the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
	}

	public class YieldInstruction
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator _routine)
		{
			// Unlike Unity, which runs a new coroutine at once up to its first yield, this stub
			// only queues it, so its first step runs in the coroutine pass of the next Frame.
			Coroutine _c = new Coroutine { routine = _routine, owner = this };
			Engine.Coroutines.Add(_c);
			return _c;
		}

		internal void Call(string _method)
		{
			MethodInfo _m = Engine.Method(GetType(), _method);
			if (_m == null) return;
			try
			{
				// The returned value is dropped, so a Start written as an IEnumerator never runs
				// its body here, unlike Unity, which starts such a Start as a coroutine.
				_m.Invoke(this, null);
			}
			catch (TargetInvocationException _e)
			{
				Engine.Report(_e.InnerException);
			}
		}

		internal override void OnDestroyed()
		{
			if (enabled && awoken) Call("OnDisable");
			base.OnDestroyed();
		}
	}

	/// <summary>
	/// The stand-in's frame loop: Awake/Start, Update, coroutines, LateUpdate, OnGUI, then the
	/// end-of-frame destroys and a pending level switch. The player drives it.
	/// </summary>
	public static class Engine
	{
		public static List<GameObject> Objects = new List<GameObject>();
		internal static List<Coroutine> Coroutines = new List<Coroutine>();
		static List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		public static Action<int> BuildLevel;
		public static Action<Exception> OnException = _e => Console.WriteLine("Exception: " + _e);
		internal static int pendingLevel = -1, pendingFrames;
		internal static AsyncOperation pendingOperation;
		public static bool QuitRequested;
		// While a level is built, Awake waits until the whole scene (with its inspector values) is there.
		static bool building;

		internal static MethodInfo Method(Type _type, string _name)
		{
			string _key = _type.FullName + ":" + _name;
			MethodInfo _m;
			if (!methods.TryGetValue(_key, out _m))
			{
				for (Type _t = _type; _m == null && _t != typeof(MonoBehaviour); _t = _t.BaseType)
				{
					_m = _t.GetMethod(_name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				}
				methods[_key] = _m;
			}
			return _m;
		}

		internal static void Report(Exception _e)
		{
			OnException(_e);
		}

		internal static void Added(Component _c)
		{
			GUIStyle.FillStyles(_c);
			MonoBehaviour _b = _c as MonoBehaviour;
			if (_b != null && !building && _c.gameObject.activeInHierarchy && !_b.awoken)
			{
				_b.awoken = true;
				_b.Call("Awake");
			}
		}

		internal static void DestroyLater(Object _obj, float _delay)
		{
			pendingDestroys.Add(new KeyValuePair<Object, float>(_obj, Time.time + _delay));
		}

		/// <summary>True while the object, or one above it, waits for its destroy (it slides away).</summary>
		public static bool Leaving(GameObject _go)
		{
			for (Transform _t = _go.transform; _t != null; _t = _t.parent)
			{
				foreach (KeyValuePair<Object, float> _d in pendingDestroys) if (ReferenceEquals(_d.Key, _t.gameObject)) return true;
			}
			return false;
		}

		static List<MonoBehaviour> Live()
		{
			List<MonoBehaviour> _list = new List<MonoBehaviour>();
			foreach (GameObject _go in Objects.ToArray())
			{
				if (_go.destroyed || !_go.activeInHierarchy) continue;
				foreach (Component _c in _go.components.ToArray())
				{
					MonoBehaviour _b = _c as MonoBehaviour;
					if (_b != null && _b.enabled && !_b.destroyed) _list.Add(_b);
				}
			}
			return _list;
		}

		static void Each(string _method)
		{
			foreach (MonoBehaviour _b in Live())
			{
				if (_b.started && !_b.destroyed && _b.enabled && _b.gameObject.activeInHierarchy) _b.Call(_method);
			}
		}

		/// <summary>Runs one frame of _step seconds.</summary>
		public static void Frame(float _step)
		{
			Time.Advance(_step);
			AwakeAll();
			foreach (MonoBehaviour _b in Live())
			{
				if (!_b.started && !_b.destroyed)
				{
					_b.started = true;
					_b.Call("Start");
				}
			}
			Each("Update");
			foreach (Coroutine _c in Coroutines.ToArray())
			{
				if (_c.owner.destroyed || !_c.owner.gameObject.activeInHierarchy) { Coroutines.Remove(_c); continue; }
				object _current = _c.routine.Current;
				// Only an unfinished AsyncOperation holds a routine back; any other yielded value,
				// such as WaitForSeconds, resumes it on the next frame, unlike Unity, which waits.
				if (_current is AsyncOperation && !((AsyncOperation)_current).isDone) continue;
				bool _more;
				try
				{
					_more = _c.routine.MoveNext();
				}
				catch (Exception _e)
				{
					Report(_e);
					_more = false;
				}
				if (!_more) Coroutines.Remove(_c);
			}
			Each("LateUpdate");
			GUI.BeginFrame();
			Each("OnGUI");
			Input.EndFrame();
			foreach (KeyValuePair<Object, float> _d in pendingDestroys.ToArray())
			{
				if (_d.Value > Time.time) continue;
				pendingDestroys.Remove(_d);
				if (_d.Key) _d.Key.OnDestroyed();
			}
			PlayerPrefs.Flush();
			if (pendingLevel >= 0 && pendingFrames-- <= 0) SwitchLevel();
		}

		static void AwakeAll()
		{
			// Live skips disabled behaviours, so a disabled script gets no Awake until enabled,
			// unlike Unity, which awakes it whenever its object is active.
			foreach (MonoBehaviour _b in Live())
			{
				if (!_b.awoken)
				{
					_b.awoken = true;
					_b.Call("Awake");
				}
			}
		}

		/// <summary>Builds level _level with the player's builder, as the engine loads a scene.</summary>
		public static void Load(int _level)
		{
			Application.loadedLevel = _level;
			building = true;
			try
			{
				if (BuildLevel != null) BuildLevel(_level);
			}
			finally
			{
				building = false;
			}
			// The engine starts each source of the scene that has a clip and playOnAwake set.
			foreach (AudioSource _source in Object.FindSceneObjectsOfType(typeof(AudioSource)))
			{
				if (_source.enabled && _source.playOnAwake && _source.clip != null) _source.Play();
			}
			AwakeAll();
		}

		static void SwitchLevel()
		{
			int _level = pendingLevel;
			pendingLevel = -1;
			foreach (GameObject _go in Objects.ToArray())
			{
				if (!_go.destroyed && !_go.transform.root.gameObject.keep && _go.transform.parent == null) _go.OnDestroyed();
			}
			pendingDestroys.Clear();
			Load(_level);
			if (pendingOperation != null) pendingOperation.isDone = true;
			pendingOperation = null;
		}

		/// <summary>Clears the scene and all engine state for a new run.</summary>
		public static void Reset()
		{
			foreach (GameObject _go in Objects.ToArray()) _go.destroyed = true;
			Objects.Clear();
			Coroutines.Clear();
			pendingDestroys.Clear();
			pendingLevel = -1;
			pendingOperation = null;
			QuitRequested = false;
			Time.Reset();
			Input.Reset();
			Resources.Assets.Clear();
		}
	}
}
