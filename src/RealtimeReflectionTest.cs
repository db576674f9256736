using UnityEngine;

/// <summary>
/// One cubemap feeds this renderer's _Cube and the sibling window's _SpecCubeIBL; all faces render
/// at Start, then one face per LateUpdate.
/// </summary>
public class RealtimeReflectionTest : MonoBehaviour
{
		// size of the cubemap at runtime (x * x)
		private int CubemapSize = 256;

		// whether the cubemap should be rendered from only one face per frame
		private bool OneFacePerFrame = true;

		// actual theCubeMap Camera
		private	Camera CubemapCamera;

		// cubemap that is used as the reflection map, unlike the regular support it is allocated at runtime
		private RenderTexture CubemapTexture;

		// meterials to which the refletion-cubemap has be fed
		private Material[] _refl_mats;

		// name of the shader property to feed
		private string[] _refl_cub_names;

		// variable for keeping the number of faces rendered per frame
		private int FaceToRender = 0;

		void Start ()
		{
				_refl_mats = new Material[2];
				_refl_cub_names = new string[2];
				_refl_mats [0] = this.gameObject.renderer.sharedMaterial;
				// Needs a grandparent with a child named window that has a renderer.
				_refl_mats [1] = transform.parent.parent.FindChild ("window").renderer.sharedMaterial;
				_refl_cub_names [0] = "_Cube";
				_refl_cub_names [1] = "_SpecCubeIBL";

				UpdateCubemap (63); // always update all faces
		}

		void LateUpdate ()
		{
				if (OneFacePerFrame) {
						// calculate which face to update. this will cause a 
						// change to a new face every frame in the sequence 0,1,2,3,4,5,0,1,...
						int _face = FaceToRender++;
						if (FaceToRender > 5) {
								FaceToRender = 0;
						}
						Debug.Log (_face);
				
						// actually rebuild one texture face
						UpdateCubemap (1 << _face);
				} else {
						// update all faces at once
						UpdateCubemap (63);
				}
		}


		void UpdateCubemap (int faceMask)
		{
				// create cubemap camera
				if (!CubemapCamera) {
						GameObject go = new GameObject ("CubemapCamera", typeof(Camera));
						// hideFlags- means that it is not even expected to show up in the scene Hierarchy!
						go.hideFlags = HideFlags.HideAndDontSave;
						go.transform.position = transform.position;
						go.transform.rotation = Quaternion.identity;
						
						CubemapCamera = go.camera;
						// Captures only the TransparentFX and Default layers.
						CubemapCamera.cullingMask = (1 << LayerMask.NameToLayer ("TransparentFX") | 1 << LayerMask.NameToLayer ("Default"));
						CubemapCamera.farClipPlane = 500f;
						CubemapCamera.enabled = false;
				}
	
				// create new texture
				if (!CubemapTexture) {
						CubemapTexture = new RenderTexture (CubemapSize, CubemapSize, 16);
						CubemapTexture.isCubemap = true;
						CubemapTexture.hideFlags = HideFlags.HideAndDontSave;
						_refl_mats [0].SetTexture (_refl_cub_names [0], CubemapTexture);
						_refl_mats [1].SetTexture (_refl_cub_names [1], CubemapTexture);
				}
	
				// render cubemap
				Vector3 _reflection_sphere_center = transform.position;
				// Captures from 4 units above the object.
				_reflection_sphere_center.y += 4;
				CubemapCamera.transform.position = _reflection_sphere_center;
				CubemapCamera.RenderToCubemap (CubemapTexture, faceMask);
		}
	
		void OnDisable ()
		{
				// HideAndDontSave objects are not unloaded with the scene, so they are destroyed
				// here.
				DestroyImmediate (CubemapCamera);
				DestroyImmediate (CubemapTexture);
		}
}
