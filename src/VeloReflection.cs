/*
 * Renders a live reflection cubemap from this object's position and binds it to every slot listed
 * in the user and rival cars' reflection lists. Start does one full render of all six faces. At
 * any quality level above the lowest, LateUpdate then refreshes it either one face per frame or
 * all faces on a timer. Once the race-start flag is seen, StartRace moves the rival's minor
 * objects to a fixed city cubemap, and the timer speeds up. OnDisable destroys the hidden camera
 * and texture.
 */
using UnityEngine;
using System.Collections.Generic;

public class VeloReflection : MonoBehaviour {

	private Drivetrain _dt = null;
	private Material _mat = null;
	private float YAngle = 0;
	private bool down = false;
	
	private bool OneFacePerFrame = false;
	private Camera CubemapCamera = null;
	private RenderTexture CubemapTexture = null;
	private int CubemapSize = 256;
	List<ReflectionObject> ReflObjs = null;
	List<ReflectionObject> RivalReflObjs = null;

	private int FaceToRender = 0;
	/// <summary>
	/// Seconds left until the next full refresh; starting at 0 makes the first LateUpdate refresh
	/// at once.
	/// </summary>
	private float ReflTime = 0;

	/// <summary>
	/// Latches after race start so StartRace runs once and the faster refresh rate is used.
	/// </summary>
	private bool StartRaceHL = false;
	
	private bool LowQuality;

	void Start () {
		_dt = (Drivetrain)transform.root.GetComponent(typeof(Drivetrain));
		_mat = renderer.material;
		
		ReflObjs = StaticCarsController.UserCurrentCar.ReflectionObjects;
		RivalReflObjs = StaticCarsController.RivalCurrentCar.ReflectionObjects; 
		
		LowQuality = QualitySettings.GetQualityLevel() == 0;
		
		// 63 is binary 111111, one bit for each of the six cube faces.
		UpdateCubemap (63);
	}
	
	void LateUpdate () {
		if(!LowQuality) {
		
			if(OneFacePerFrame) {
				// Cycles through all faces every six frames, e.g. frame 14 gives face 2 and mask
				// 4.
				int face = Time.frameCount % 6;
				int faceMask = 1<<face;
				UpdateCubemap(faceMask);
			}
			else {
				ReflTime-=Time.deltaTime;
				
				if(ReflTime<=0) {
					UpdateCubemap(63);
					// Refreshes twenty times a second after the race starts and three times a
					// second before.
					if(StartRaceHL) ReflTime = 1/20.0f;
									else ReflTime = 1/3.0f;
				}
			}
			
			if(!StartRaceHL && CarDragControllerClass.RaceStartBool) {
				StartRace();
				StartRaceHL = true;
			}
		}
	}
	
	void UpdateCubemap(int faceMask) {
		// The camera is created lazily and reused; it stays disabled so it only renders through
		// RenderToCubemap.
		if(!CubemapCamera) {
			GameObject go = new GameObject("CubemapCamera", typeof(Camera));
			go.hideFlags = HideFlags.HideAndDontSave;
			go.transform.position = transform.position;
			go.transform.rotation = Quaternion.identity;
			CubemapCamera = go.camera;
			CubemapCamera.cullingMask = (1<<LayerMask.NameToLayer("TransparentFX") | 1<<LayerMask.NameToLayer("Default")); // never render water layer
			CubemapCamera.farClipPlane = 500;
			CubemapCamera.enabled = false;
		}
		// Slots are bound only when the texture is created, so later renders update the same
		// texture without rebinding.
		if(!CubemapTexture) {
			CubemapTexture = new RenderTexture(CubemapSize, CubemapSize, 16);
			CubemapTexture.isCubemap = true;
			CubemapTexture.hideFlags = HideFlags.HideAndDontSave;
			
			for(int i=0; i<ReflObjs.Count; i++) {
				ReflectionObject reflObj = ReflObjs[i];
				reflObj.GO.renderer.materials[reflObj.MaterialID].SetTexture(reflObj.PropertyName, CubemapTexture);
			}
			for(int i=0; i<RivalReflObjs.Count; i++) {
				ReflectionObject reflObj = RivalReflObjs[i];
				reflObj.GO.renderer.materials[reflObj.MaterialID].SetTexture(reflObj.PropertyName, CubemapTexture);
			}
		}
		// The camera follows this object before each render so the reflection matches its current
		// position.
		CubemapCamera.transform.position = transform.position;
		CubemapCamera.RenderToCubemap(CubemapTexture,faceMask);
	}
	
	void StartRace() {
		// Rival minor objects switch to this static cubemap and stop showing the live capture.
		Texture cityCubemap = (Texture)Resources.Load("city_cubemap", typeof(Cubemap));
		
		for(int i=0; i<RivalReflObjs.Count; i++) {
			ReflectionObject reflObj = RivalReflObjs[i];
			if(reflObj.MinorObject) reflObj.GO.renderer.materials[reflObj.MaterialID].SetTexture(reflObj.PropertyName, cityCubemap);
		}
		
		UpdateCubemap(63);
	}
 
	void OnDisable() {
		// Objects marked HideAndDontSave must be destroyed by hand; once destroyed, the next
		// UpdateCubemap call recreates both.
		DestroyImmediate(CubemapCamera);
		DestroyImmediate(CubemapTexture);
	}
}
