// Stand-in for the engine's Object, GameObject and Component classes; only what the game's scripts call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSave = 4, NotEditable = 8, HideAndDontSave = 13 }

	public class Object
	{
		string objectName = "";
		public HideFlags hideFlags;
		internal bool destroyed;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		static bool IsNull(Object _o)
		{
			return ReferenceEquals(_o, null) || _o.destroyed;
		}

		public static bool operator ==(Object _a, Object _b)
		{
			if (IsNull(_a) || IsNull(_b)) return IsNull(_a) && IsNull(_b);
			return ReferenceEquals(_a, _b);
		}

		public static bool operator !=(Object _a, Object _b)
		{
			return !(_a == _b);
		}

		public static implicit operator bool(Object _o)
		{
			return !IsNull(_o);
		}

		public override bool Equals(object _o)
		{
			return _o is Object ? this == (Object)_o : (_o == null && destroyed);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public static void Destroy(Object _obj)
		{
			Destroy(_obj, 0f);
		}

		public static void Destroy(Object _obj, float _delay)
		{
			if (!IsNull(_obj)) Engine.DestroyLater(_obj, _delay);
		}

		public static void DestroyImmediate(Object _obj)
		{
			if (!IsNull(_obj)) _obj.OnDestroyed();
		}

		internal virtual void OnDestroyed()
		{
			destroyed = true;
		}

		public static void DontDestroyOnLoad(Object _obj)
		{
			GameObject _go = _obj is Component ? ((Component)_obj).gameObject : _obj as GameObject;
			if (_go != null) _go.transform.root.gameObject.keep = true;
		}

		public static Object Instantiate(Object _original)
		{
			if (_original is GameObject) return Clone((GameObject)_original, null);
			if (_original is Material) return new Material((Material)_original);
			if (_original is Component) return ((GameObject)Clone(((Component)_original).gameObject, null)).GetComponent(_original.GetType());
			// Any other kind of object comes back as the very same instance in this stub, while
			// Unity's Instantiate returns a new copy of it.
			return _original;
		}

		public static Object Instantiate(Object _original, Vector3 _position, Quaternion _rotation)
		{
			Object _o = Instantiate(_original);
			Transform _t = _o is GameObject ? ((GameObject)_o).transform : ((Component)_o).transform;
			_t.position = _position;
			_t.rotation = _rotation;
			return _o;
		}

		static GameObject Clone(GameObject _original, Transform _parent)
		{
			Dictionary<Object, Object> _map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			List<GameObject> _made = new List<GameObject>();
			GameObject _root = CloneTree(_original, _map, _made);
			_root.name = _original.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> _pair in _map)
			{
				if (_pair.Key is Component && !(_pair.Key is Transform)) CopyFields(_pair.Key, _pair.Value, _map);
			}
			foreach (GameObject _go in _made)
			{
				foreach (Component _c in _go.components.ToArray()) Engine.Added(_c);
			}
			return _root;
		}

		static GameObject CloneTree(GameObject _original, Dictionary<Object, Object> _map, List<GameObject> _made)
		{
			GameObject _go = new GameObject(_original.name);
			_made.Add(_go);
			_go.active = _original.active;
			_go.layer = _original.layer;
			_go.isStatic = _original.isStatic;
			_map[_original] = _go;
			Transform _t = _go.transform, _ot = _original.transform;
			_map[_ot] = _t;
			_t.localPosition = _ot.localPosition;
			_t.localRotation = _ot.localRotation;
			_t.localScale = _ot.localScale;
			foreach (Component _c in _original.components)
			{
				if (_c is Transform) continue;
				Component _copy = (Component)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(_c.GetType());
				_copy.gameObject = _go;
				_go.components.Add(_copy);
				_map[_c] = _copy;
			}
			foreach (Transform _child in _ot.children)
			{
				GameObject _cgo = CloneTree(_child.gameObject, _map, _made);
				_cgo.transform.SetParentLocal(_t);
			}
			return _go;
		}

		static void CopyFields(object _from, object _to, Dictionary<Object, Object> _map)
		{
			for (Type _type = _from.GetType(); _type != typeof(Object); _type = _type.BaseType)
			{
				foreach (FieldInfo _f in _type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (_f.Name == "gameObject" || _f.Name == "started" || _f.Name == "awoken") continue;
					_f.SetValue(_to, Remap(_f.GetValue(_from), _map));
				}
			}
		}

		static object Remap(object _value, Dictionary<Object, Object> _map)
		{
			Object _o = _value as Object;
			// Only fields holding an Object or an Object array are redirected to the copies here;
			// a List of objects keeps pointing at the originals, while Unity also remaps
			// references inside serialized lists.
			if (_o != null && _map.ContainsKey(_o)) return _map[_o];
			if (_value is Object[])
			{
				Array _a = (Array)((Array)_value).Clone();
				for (int i = 0; i < _a.Length; i++) _a.SetValue(Remap(_a.GetValue(i), _map), i);
				return _a;
			}
			return _value;
		}

		public static Object[] FindSceneObjectsOfType(Type _type)
		{
			List<Object> _found = new List<Object>();
			foreach (GameObject _go in Engine.Objects.ToArray())
			{
				if (!_go.activeInHierarchy) continue;
				if (_type.IsInstanceOfType(_go)) _found.Add(_go);
				foreach (Component _c in _go.components) if (_type.IsInstanceOfType(_c)) _found.Add(_c);
			}
			Array _typed = Array.CreateInstance(_type, _found.Count);
			for (int i = 0; i < _found.Count; i++) _typed.SetValue(_found[i], i);
			return (Object[])_typed;
		}

		public override string ToString()
		{
			return name;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool keep;
		bool selfActive = true;
		public int layer;
		public bool isStatic;
		public Transform transform;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string _name, params Type[] _components)
		{
			name = _name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.Objects.Add(this);
			foreach (Type _t in _components) AddComponent(_t);
		}

		public bool active
		{
			get { return selfActive; }
			set { selfActive = value; }
		}

		public bool activeInHierarchy
		{
			get { return selfActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Component AddComponent(Type _type)
		{
			Component _c = (Component)Activator.CreateInstance(_type);
			_c.gameObject = this;
			components.Add(_c);
			Engine.Added(_c);
			return _c;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component GetComponent(Type _type)
		{
			foreach (Component _c in components) if (_type.IsInstanceOfType(_c) && !_c.destroyed) return _c;
			return null;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public T[] GetComponents<T>() where T : Component
		{
			List<T> _list = new List<T>();
			foreach (Component _c in components) if (_c is T && !_c.destroyed) _list.Add((T)_c);
			return _list.ToArray();
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return transform.GetComponentsInChildren<T>();
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public void SendMessage(string _method, object _value)
		{
			foreach (Component _c in components.ToArray())
			{
				MethodInfo _m = _c.GetType().GetMethod(_method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				// A method name that no component has is passed over silently here, whereas
				// Unity's SendMessage by default logs an error when nothing receives it.
				if (_m != null) _m.Invoke(_c, _m.GetParameters().Length == 0 ? null : new object[] { _value });
			}
		}

		public void SendMessage(string _method)
		{
			SendMessage(_method, null);
		}

		public static GameObject Find(string _name)
		{
			foreach (GameObject _go in Engine.Objects)
			{
				// Only whole names are compared in this stub; Unity's GameObject.Find also takes a
				// path with slashes through the hierarchy.
				if (!_go.destroyed && _go.name == _name && _go.activeInHierarchy) return _go;
			}
			return null;
		}

		internal override void OnDestroyed()
		{
			if (destroyed) return;
			base.OnDestroyed();
			foreach (Transform _child in transform.children.ToArray()) _child.gameObject.OnDestroyed();
			foreach (Component _c in components.ToArray()) _c.OnDestroyed();
			if (transform.parent != null) transform.parent.children.Remove(transform);
			Engine.Objects.Remove(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public Camera camera { get { return gameObject.camera; } }
		public Animation animation { get { return gameObject.animation; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public ParticleEmitter particleEmitter { get { return gameObject.particleEmitter; } }
		public Light light { get { return gameObject.light; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }

		public bool active
		{
			get { return gameObject.active; }
			set { gameObject.active = value; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Component GetComponent(Type _type)
		{
			return gameObject.GetComponent(_type);
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return transform.GetComponentsInChildren<T>();
		}

		public Component[] GetComponentsInChildren(Type _type)
		{
			return Array.FindAll(transform.GetComponentsInChildren<Component>(), _c => _type.IsInstanceOfType(_c));
		}

		public void SendMessage(string _method, object _value)
		{
			gameObject.SendMessage(_method, _value);
		}

		internal override void OnDestroyed()
		{
			base.OnDestroyed();
			gameObject.components.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field here, so switching it runs no OnEnable or OnDisable, unlike Unity's
		/// enabled property.
		/// </summary>
		public bool enabled = true;
	}
}
