// Stand-in for the engine's value types and maths (Vector2, Vector3, Quaternion, Color, Rect, Bounds, Matrix4x4, Mathf, Random); only what the game's scripts call.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float _x, float _y)
		{
			x = _x;
			y = _y;
		}

		public static implicit operator Vector2(Vector3 _v) { return new Vector2(_v.x, _v.y); }
		public static implicit operator Vector3(Vector2 _v) { return new Vector3(_v.x, _v.y, 0); }
		public override string ToString() { return "(" + x + ", " + y + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float _x, float _y, float _z)
		{
			x = _x;
			y = _y;
			z = _z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public Vector3 normalized { get { float _m = magnitude; return _m > 1e-5f ? this / _m : zero; } }

		public static Vector3 operator +(Vector3 _a, Vector3 _b) { return new Vector3(_a.x + _b.x, _a.y + _b.y, _a.z + _b.z); }
		public static Vector3 operator -(Vector3 _a, Vector3 _b) { return new Vector3(_a.x - _b.x, _a.y - _b.y, _a.z - _b.z); }
		public static Vector3 operator *(Vector3 _a, float _d) { return new Vector3(_a.x * _d, _a.y * _d, _a.z * _d); }
		public static Vector3 operator *(float _d, Vector3 _a) { return _a * _d; }
		public static Vector3 operator /(Vector3 _a, float _d) { return new Vector3(_a.x / _d, _a.y / _d, _a.z / _d); }

		public static Vector3 Scale(Vector3 _a, Vector3 _b) { return new Vector3(_a.x * _b.x, _a.y * _b.y, _a.z * _b.z); }

		public override string ToString() { return "(" + x.ToString("0.0") + ", " + y.ToString("0.0") + ", " + z.ToString("0.0") + ")"; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float _x, float _y, float _z, float _w)
		{
			x = _x;
			y = _y;
			z = _z;
			w = _w;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion operator *(Quaternion _a, Quaternion _b)
		{
			return new Quaternion(
				_a.w * _b.x + _a.x * _b.w + _a.y * _b.z - _a.z * _b.y,
				_a.w * _b.y - _a.x * _b.z + _a.y * _b.w + _a.z * _b.x,
				_a.w * _b.z + _a.x * _b.y - _a.y * _b.x + _a.z * _b.w,
				_a.w * _b.w - _a.x * _b.x - _a.y * _b.y - _a.z * _b.z);
		}

		public static Vector3 operator *(Quaternion _q, Vector3 _v)
		{
			Quaternion _r = _q * new Quaternion(_v.x, _v.y, _v.z, 0) * Inverse(_q);
			return new Vector3(_r.x, _r.y, _r.z);
		}

		public static Quaternion Inverse(Quaternion _q)
		{
			float _n = _q.x * _q.x + _q.y * _q.y + _q.z * _q.z + _q.w * _q.w;
			return new Quaternion(-_q.x / _n, -_q.y / _n, -_q.z / _n, _q.w / _n);
		}

		public static Quaternion AngleAxis(float _angle, Vector3 _axis)
		{
			Vector3 _n = _axis.normalized;
			double _h = _angle * Mathf.Deg2Rad / 2;
			float _s = (float)Math.Sin(_h);
			return new Quaternion(_n.x * _s, _n.y * _s, _n.z * _s, (float)Math.Cos(_h));
		}

		// The engine turns about z, then x, then y.
		public static Quaternion Euler(float _x, float _y, float _z)
		{
			return AngleAxis(_y, Vector3.up) * AngleAxis(_x, Vector3.right) * AngleAxis(_z, Vector3.forward);
		}

		public static Quaternion Euler(Vector3 _euler)
		{
			return Euler(_euler.x, _euler.y, _euler.z);
		}

		public Vector3 eulerAngles
		{
			get
			{
				float _r12 = 2 * (y * z - x * w), _r02 = 2 * (x * z + y * w), _r22 = 1 - 2 * (x * x + y * y);
				float _r10 = 2 * (x * y + z * w), _r11 = 1 - 2 * (x * x + z * z), _r00 = 1 - 2 * (y * y + z * z), _r20 = 2 * (x * z - y * w);
				double _ex = Math.Asin(Mathf.Clamp(-_r12, -1f, 1f)), _ey, _ez;
				if (Math.Abs(_r12) < 0.9999f)
				{
					_ey = Math.Atan2(_r02, _r22);
					_ez = Math.Atan2(_r10, _r11);
				}
				else
				{
					_ey = Math.Atan2(-_r20, _r00);
					_ez = 0;
				}
				return new Vector3(Wrap(_ex), Wrap(_ey), Wrap(_ez));
			}
			set { this = Euler(value); }
		}

		static float Wrap(double _radians)
		{
			float _d = (float)(_radians * Mathf.Rad2Deg) % 360f;
			return _d < 0 ? _d + 360f : _d;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float _r, float _g, float _b, float _a)
		{
			r = _r;
			g = _g;
			b = _b;
			a = _a;
		}

		public Color(float _r, float _g, float _b) : this(_r, _g, _b, 1f)
		{
		}

		public float this[int _i]
		{
			get { return _i == 0 ? r : _i == 1 ? g : _i == 2 ? b : a; }
			set { if (_i == 0) r = value; else if (_i == 1) g = value; else if (_i == 2) b = value; else a = value; }
		}

		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color black { get { return new Color(0, 0, 0, 1); } }
		public static Color red { get { return new Color(1, 0, 0, 1); } }
		public static Color blue { get { return new Color(0, 0, 1, 1); } }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f, 1); } }
		public static Color grey { get { return new Color(0.5f, 0.5f, 0.5f, 1); } }

		public override string ToString() { return "RGBA(" + r.ToString("0.000") + ", " + g.ToString("0.000") + ", " + b.ToString("0.000") + ", " + a.ToString("0.000") + ")"; }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float _x, float _y, float _width, float _height)
		{
			x = _x;
			y = _y;
			width = _width;
			height = _height;
		}

		public Rect(Rect _source) : this(_source.x, _source.y, _source.width, _source.height)
		{
		}

		public float xMin { get { return x; } set { width += x - value; x = value; } }
		public float yMin { get { return y; } set { height += y - value; y = value; } }
		public float xMax { get { return x + width; } set { width = value - x; } }
		public float yMax { get { return y + height; } set { height = value - y; } }
		public float left { get { return x; } }
		public float top { get { return y; } }
		public Vector2 center
		{
			get { return new Vector2(x + width / 2, y + height / 2); }
			set { x = value.x - width / 2; y = value.y - height / 2; }
		}

		public bool Contains(Vector2 _point)
		{
			return _point.x >= xMin && _point.x < xMax && _point.y >= yMin && _point.y < yMax;
		}

		public bool Contains(Vector3 _point)
		{
			return Contains(new Vector2(_point.x, _point.y));
		}

		public override string ToString() { return "(x:" + x.ToString("0") + ", y:" + y.ToString("0") + ", width:" + width.ToString("0") + ", height:" + height.ToString("0") + ")"; }
	}

	public struct Bounds
	{
		public Vector3 center, extents;

		public Bounds(Vector3 _center, Vector3 _size)
		{
			center = _center;
			extents = _size / 2;
		}

		public Vector3 size { get { return extents * 2; } }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }

		public void Encapsulate(Vector3 _point)
		{
			Vector3 _min = new Vector3(Math.Min(min.x, _point.x), Math.Min(min.y, _point.y), Math.Min(min.z, _point.z));
			Vector3 _max = new Vector3(Math.Max(max.x, _point.x), Math.Max(max.y, _point.y), Math.Max(max.z, _point.z));
			center = (_min + _max) / 2;
			extents = (_max - _min) / 2;
		}
	}

	public struct Matrix4x4
	{
		public float m00, m01, m02, m03, m10, m11, m12, m13, m20, m21, m22, m23, m30, m31, m32, m33;

		public static Matrix4x4 identity { get { Matrix4x4 _m = new Matrix4x4(); _m.m00 = _m.m11 = _m.m22 = _m.m33 = 1; return _m; } }
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Deg2Rad = PI / 180f;
		public const float Rad2Deg = 180f / PI;

		public static float Abs(float _f) { return Math.Abs(_f); }
		public static int Abs(int _i) { return Math.Abs(_i); }
		public static float Max(float _a, float _b) { return Math.Max(_a, _b); }
		public static int Max(int _a, int _b) { return Math.Max(_a, _b); }
		public static float Min(float _a, float _b) { return Math.Min(_a, _b); }
		public static int Min(int _a, int _b) { return Math.Min(_a, _b); }
		public static float Round(float _f) { return (float)Math.Round(_f); }
		public static int RoundToInt(float _f) { return (int)Math.Round(_f); }
		public static float Floor(float _f) { return (float)Math.Floor(_f); }
		public static float Sqrt(float _f) { return (float)Math.Sqrt(_f); }
		public static float Sign(float _f) { return _f >= 0 ? 1f : -1f; }
		public static float Clamp(float _v, float _min, float _max) { return _v < _min ? _min : _v > _max ? _max : _v; }
		public static int Clamp(int _v, int _min, int _max) { return _v < _min ? _min : _v > _max ? _max : _v; }
		public static float Clamp01(float _v) { return Clamp(_v, 0f, 1f); }
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static float Range(float _min, float _max)
		{
			// Never returns _max, because NextDouble stays below 1; Unity's float Range can also
			// return the maximum.
			return _min + (float)generator.NextDouble() * (_max - _min);
		}

		public static int Range(int _min, int _max)
		{
			return _max <= _min ? _min : generator.Next(_min, _max);
		}
	}
}
