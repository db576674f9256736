using UnityEngine;

// Attached to objects that are bounded by or visible throgh the lens glass.
public class LensBounds : MonoBehaviour
{
		// component values for the shader to fade based upon
		public float FrontFadeAngle = 80f;
		/// <summary>
		/// Front and back values are separate sets read by the lens shader.
		/// </summary>
		public float FrontEdgeFadeAngle = 30f;
		public float FrontXAngle = 30f;
		public float BackFadeAngle = 80f;
		public float BackEdgeFadeAngle = 45f;
		public float BackXAngle = 30f;
}
