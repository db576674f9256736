// Stand-in for the absent image effects; state only.
using UnityEngine;

public class MotionBlur : MonoBehaviour
{
	public float blurAmount;
}
