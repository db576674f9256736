// Stand-in for the engine's Transform: a real hierarchy with local position, rotation and scale; only what the game's scripts call.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		/// <summary>
		/// The setter keeps world position and rotation but leaves localScale as it was, while
		/// Unity also adjusts the local scale to keep the world scale.
		/// </summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 _position = position;
				Quaternion _rotation = rotation;
				SetParentLocal(value);
				position = _position;
				rotation = _rotation;
			}
		}

		internal void SetParentLocal(Transform _parent)
		{
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = _parent;
			if (_parent != null) _parent.children.Add(this);
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }

		public int GetChildCount()
		{
			return children.Count;
		}

		public Transform GetChild(int _index)
		{
			return children[_index];
		}

		/// <summary>
		/// Only exact names of direct children match here; Unity's lookup also takes
		/// slash-separated paths.
		/// </summary>
		public Transform FindChild(string _name)
		{
			foreach (Transform _c in children) if (_c.name == _name) return _c;
			return null;
		}

		public Vector3 TransformPoint(Vector3 _point)
		{
			Vector3 _local = localPosition + localRotation * Vector3.Scale(localScale, _point);
			return parentTransform == null ? _local : parentTransform.TransformPoint(_local);
		}

		public Vector3 InverseTransformPoint(Vector3 _point)
		{
			Vector3 _local = parentTransform == null ? _point : parentTransform.InverseTransformPoint(_point);
			Vector3 _v = Quaternion.Inverse(localRotation) * (_local - localPosition);
			return new Vector3(localScale.x == 0 ? 0 : _v.x / localScale.x, localScale.y == 0 ? 0 : _v.y / localScale.y, localScale.z == 0 ? 0 : _v.z / localScale.z);
		}

		/// <summary>Moves the object along its own axes.</summary>
		public void Translate(float _x, float _y, float _z)
		{
			position += rotation * new Vector3(_x, _y, _z);
		}

		/// <summary>
		/// Components on inactive children are included here, while Unity's
		/// GetComponentsInChildren&lt;T&gt;() leaves inactive objects out by default.
		/// </summary>
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> _list = new List<T>();
			Collect(_list);
			return _list.ToArray();
		}

		void Collect<T>(List<T> _list) where T : Component
		{
			_list.AddRange(gameObject.GetComponents<T>());
			foreach (Transform _c in children) _c.Collect(_list);
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}
	}
}
