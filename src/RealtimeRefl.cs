/*
 * Renders the surroundings once, at start, into a 256-pixel cube render texture and binds it to
 * this renderer's material as _Cube. The camera is hidden and disabled, so it draws only when
 * RenderToCubemap is called.
 */
using UnityEngine;

public class RealtimeRefl : MonoBehaviour
{
		public GameObject CameraCPosition;

		void Start ()
		{
				GameObject go = new GameObject ("CubemapCamera", typeof(Camera));
				go.hideFlags = HideFlags.HideAndDontSave;
				go.transform.position = CameraCPosition.transform.position;
				go.transform.eulerAngles = CameraCPosition.transform.eulerAngles;
				Camera cubemapCamera = go.camera;
				cubemapCamera.farClipPlane = 500f;
				cubemapCamera.enabled = false;
				RenderTexture cubemap = new RenderTexture (256, 256, 16);
				cubemap.isCubemap = true;
				cubemap.hideFlags = HideFlags.HideAndDontSave;
				renderer.material.SetTexture ("_Cube", cubemap);
	
				Vector3 reflectionSphereCenter = transform.position;
				cubemapCamera.transform.position = reflectionSphereCenter;
				// Mask 63 has all six face bits set, so every face is drawn in this one call.
				cubemapCamera.RenderToCubemap (cubemap, 63);
		}

		void Update ()
		{
		}
}
