// Replacement for the absent vehicle physics package; written from its callers
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Camera rig that follows its target car: each frame it takes the place of the target's camera
/// mount number gindex, the children named "Main_Camera_..." in their order.
/// </summary>
public class CarCameras : MonoBehaviour
{
	public Transform target;
	public int gindex;

	public int CamerasCount
	{
		get { return Mounts().Count; }
	}

	public void ChangeTarget(Transform _target)
	{
		target = _target;
	}

	public void SetCamera(int _index)
	{
		gindex = _index;
	}

	public void BordersSetup(int _right)
	{
		// The rig has no touch look-around, so the screen edge left of the tachometer is not needed.
	}

	private void LateUpdate()
	{
		List<Transform> mounts = Mounts();
		if (gindex >= 0 && gindex < mounts.Count)
		{
			transform.position = mounts[gindex].position;
			transform.rotation = mounts[gindex].rotation;
		}
	}

	private List<Transform> Mounts()
	{
		List<Transform> mounts = new List<Transform>();
		if (target != null)
		{
			for (int i = 0; i < target.childCount; i++)
			{
				Transform child = target.GetChild(i);
				if (child.name.StartsWith("Main_Camera_"))
				{
					mounts.Add(child);
				}
			}
		}
		return mounts;
	}
}
