/*
 * Draws a texture centred on pos in GUI space and spins it around that centre, in edit mode as
 * well as play mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class RotatableGuiItem : MonoBehaviour
{
	
		public Texture2D texture;
	
		public Vector2 size = new Vector2 (128f, 128f);
		public Vector2 pos = new Vector2 (0, 0);
		public float angle;
	
		private Rect rect;
		private Vector2 pivot;
	
		void Start ()
		{
				UpdateSettings ();
		}
	
		/// <summary>
		/// rect and pivot are computed only here, called from Start, so later changes to pos or
		/// size are ignored until this runs again.
		/// </summary>
		void UpdateSettings ()
		{
				rect = new Rect (
		pos.x - (size.x * 0.5f),
		pos.y - (size.y * 0.5f),
		size.x,
		size.y);
		
				pivot = new Vector2 (
		rect.xMin + rect.width * 0.5f,
		rect.yMin + rect.height * 0.5f);
		}
	
		void OnGUI ()
		{
				// That is 67.5 degrees per second; subtracting 360 keeps angle small.
				angle += 135f * Time.deltaTime / 2f;
				if (angle > 360f) {
						angle -= 360f;
				}
				// Restoring the saved matrix keeps the rotation off later GUI draws.
				Matrix4x4 _matrix = GUI.matrix;
				GUIUtility.RotateAroundPivot (angle, pivot);
				GUI.DrawTexture (rect, texture);
				GUI.matrix = _matrix;
		}
}
