// Stand-in for the engine's built-in components and assets (Renderer, Material, textures, GUITexture, Camera, Animation, audio, lights, physics); only what the game's scripts call. Nothing is rendered or played.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Shader : Object
	{
		public static Shader Find(string _name)
		{
			// Any name gives a new shader in this stub, unlike Unity, where an unknown name gives
			// null.
			return new Shader { name = _name };
		}
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public enum TextureFormat { Alpha8, RGB24, RGBA32, ARGB32 }

	public class Texture2D : Texture
	{
		Color[] pixels;

		public Texture2D(int _width, int _height)
		{
			width = _width;
			height = _height;
			pixels = new Color[_width * _height];
		}

		public Color[] GetPixels(int _x, int _y, int _width, int _height)
		{
			Color[] _block = new Color[_width * _height];
			for (int j = 0; j < _height; j++)
				for (int i = 0; i < _width; i++) _block[j * _width + i] = pixels[(_y + j) * width + _x + i];
			return _block;
		}

		public void SetPixels(int _x, int _y, int _width, int _height, Color[] _colors)
		{
			for (int j = 0; j < _height; j++)
				for (int i = 0; i < _width; i++) pixels[(_y + j) * width + _x + i] = _colors[j * _width + i];
		}

		/// <summary>
		/// Does nothing in this stub; in Unity, Apply uploads the changed pixels to the graphics
		/// card.
		/// </summary>
		public void Apply()
		{
		}
	}

	public class RenderTexture : Texture
	{
		public bool isCubemap;

		public RenderTexture(int _width, int _height, int _depth)
		{
			width = _width;
			height = _height;
		}
	}

	public class Cubemap : Texture
	{
		public Cubemap(int _size, TextureFormat _format, bool _mipmap)
		{
			width = height = _size;
		}
	}

	public class Font : Object
	{
	}

	public class Material : Object
	{
		public Shader shader;
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		Dictionary<string, float> floats = new Dictionary<string, float>();
		Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public Material(Shader _shader)
		{
			shader = _shader;
		}

		public Material(Material _source)
		{
			name = _source.name;
			shader = _source.shader;
			colors = new Dictionary<string, Color>(_source.colors);
			floats = new Dictionary<string, float>(_source.floats);
			textures = new Dictionary<string, Texture>(_source.textures);
			offsets = new Dictionary<string, Vector2>(_source.offsets);
		}

		public Color color
		{
			get { return GetColor("_Color"); }
			set { SetColor("_Color", value); }
		}

		public bool HasProperty(string _name)
		{
			return colors.ContainsKey(_name) || floats.ContainsKey(_name) || textures.ContainsKey(_name);
		}

		public Color GetColor(string _name)
		{
			Color _c;
			return colors.TryGetValue(_name, out _c) ? _c : Color.white;
		}

		public void SetColor(string _name, Color _color)
		{
			colors[_name] = _color;
		}

		public float GetFloat(string _name)
		{
			float _f;
			return floats.TryGetValue(_name, out _f) ? _f : 0f;
		}

		public void SetFloat(string _name, float _value)
		{
			floats[_name] = _value;
		}

		public Texture GetTexture(string _name)
		{
			Texture _t;
			return textures.TryGetValue(_name, out _t) ? _t : null;
		}

		public void SetTexture(string _name, Texture _texture)
		{
			textures[_name] = _texture;
		}

		public Vector2 GetTextureOffset(string _name)
		{
			Vector2 _v;
			offsets.TryGetValue(_name, out _v);
			return _v;
		}

		public void SetTextureOffset(string _name, Vector2 _offset)
		{
			offsets[_name] = _offset;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material[] shared = new Material[0];
		bool ownCopies;

		public Material sharedMaterial
		{
			get { return shared.Length > 0 ? shared[0] : null; }
			set { shared = new Material[] { value }; ownCopies = false; }
		}

		public Material[] sharedMaterials
		{
			get { return (Material[])shared.Clone(); }
			set { shared = (Material[])value.Clone(); ownCopies = false; }
		}

		public Material material
		{
			get { return materials.Length > 0 ? shared[0] : null; }
			set { shared = new Material[] { value }; ownCopies = true; }
		}

		public Material[] materials
		{
			get
			{
				if (!ownCopies)
				{
					for (int i = 0; i < shared.Length; i++) if (shared[i] != null) shared[i] = new Material(shared[i]);
					ownCopies = true;
				}
				return (Material[])shared.Clone();
			}
			set { shared = (Material[])value.Clone(); ownCopies = true; }
		}

		// The world box of a unit cube under the object's transform.
		public Bounds bounds
		{
			get
			{
				Bounds _b = new Bounds(transform.TransformPoint(new Vector3(-0.5f, -0.5f, -0.5f)), Vector3.zero);
				for (int i = 1; i < 8; i++) _b.Encapsulate(transform.TransformPoint(new Vector3((i & 1) - 0.5f, ((i >> 1) & 1) - 0.5f, ((i >> 2) & 1) - 0.5f)));
				return _b;
			}
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		/// <summary>The rectangle on screen, in pixels from the bottom-left.</summary>
		public Rect GetScreenRect()
		{
			Vector3 _p = transform.position;
			return new Rect(_p.x * Screen.width + pixelInset.x, _p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUILayer : Behaviour
	{
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f, farClipPlane = 1000f;
		public int cullingMask = -1;

		/// <summary>A plain perspective projection: x, y in pixels from the bottom-left, z the depth.</summary>
		public Vector3 WorldToScreenPoint(Vector3 _position)
		{
			Vector3 _local = Quaternion.Inverse(transform.rotation) * (_position - transform.position);
			float _f = (Screen.height / 2f) / (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
			float _z = _local.z == 0 ? 1e-5f : _local.z;
			return new Vector3(Screen.width / 2f + _local.x * _f / _z, Screen.height / 2f + _local.y * _f / _z, _local.z);
		}

		public bool RenderToCubemap(Cubemap _cubemap)
		{
			// Renders nothing and always reports success, unlike Unity, which draws the scene into
			// the cubemap.
			return true;
		}

		public bool RenderToCubemap(Texture _cubemap, int _faceMask)
		{
			return true;
		}
	}

	public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }

	/// <summary>Keeps which clip plays; moves nothing.</summary>
	public class Animation : Behaviour
	{
		public string playing;
		public List<string> queue = new List<string>();

		public bool Play(string _name)
		{
			playing = _name;
			queue.Clear();
			return true;
		}

		public void PlayQueued(string _name, QueueMode _mode)
		{
			// The mode is ignored and the clip is always queued, unlike Unity, where PlayNow
			// starts it at once.
			queue.Add(_name);
		}

		public void Stop()
		{
			playing = null;
			queue.Clear();
		}
	}

	public class AudioClip : Object
	{
	}

	/// <summary>Keeps its settings; plays no sound.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, pitch = 1f, dopplerLevel = 1f;
		public bool loop, playOnAwake = true;
		public int priority = 128;
		bool played;

		// A disabled source is silent; enabled again, a playOnAwake source (the only kind the game re-enables) plays again.
		public bool isPlaying
		{
			get { return played && enabled; }
		}

		public void Play()
		{
			played = true;
		}
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	public class LensFlare : Behaviour
	{
		public float brightness = 1f;
		public Color color = Color.white;
	}

	public class Light : Behaviour
	{
	}

	public class Rigidbody : Component
	{
		public float mass = 1f;
	}

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
	}

	public class BoxCollider : Collider
	{
	}

	public static class StaticBatchingUtility
	{
		// Nothing is batched; the objects stay where they are in the hierarchy.
		public static void Combine(GameObject _root)
		{
		}

		public static void Combine(GameObject[] _objects, GameObject _root)
		{
		}
	}

	public static class Graphics
	{
		/// <summary>
		/// Copies nothing, so the destination keeps its contents, unlike Unity, which draws the
		/// source into it.
		/// </summary>
		public static void Blit(Texture _source, RenderTexture _dest)
		{
		}

		public static void Blit(Texture _source, RenderTexture _dest, Material _material)
		{
		}
	}

	public static class Gizmos
	{
		public static void DrawIcon(Vector3 _center, string _name)
		{
		}
	}

	public struct LayerMask
	{
		static List<string> layers = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "", "", "", "" };

		public static int NameToLayer(string _name)
		{
			// An unknown name is added as a new layer and its index is returned, unlike Unity,
			// which gives -1.
			if (!layers.Contains(_name)) layers.Add(_name);
			return layers.IndexOf(_name);
		}
	}
}
