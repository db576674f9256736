/*
 * In scene 1 only, creates a looping background music source under the EnviromentSound object. It
 * stores the source in the static BackgroundMusicS so other code can reach it.
 */
using UnityEngine;

public class MenuSoundController : MonoBehaviour 
{	
	public AudioClip BackgroundMusic;
	
	public static AudioSource 	BackgroundMusicS;
	
	private Transform MainCamera;

    void Start()
	{	
		if (Application.loadedLevel == 1)
		{
			MainCamera = GameObject.Find("Main Camera").transform;
			BackgroundMusicS = CreateAudioSource(GameObject.Find("EnviromentSound").transform, BackgroundMusic, true, 128);
			
			GameObject Trees = GameObject.Find("Trees");
			GameObject StreetLights = GameObject.Find("StreetLights");
			GameObject[] DirectionArrows = new GameObject[2];
			GameObject[] LeftPlanks      = new GameObject[7];
			GameObject[] RightPlanks     = new GameObject[7];
		}
	}
	
	/// <summary>
	/// Adds a child object at the parent's origin with an AudioSource at full volume. A priority of
	/// 128 is the middle of Unity's 0–256 range, where lower values win.
	/// </summary>
	private AudioSource CreateAudioSource(Transform _parent, AudioClip _clip, bool _loop, int _priority)
	{
		GameObject AudioSourceGO = new GameObject("AudioSourceGO");
		AudioSourceGO.transform.parent 			= _parent;
		AudioSourceGO.transform.localPosition   = Vector3.zero;
		AudioSourceGO.transform.localRotation 	= Quaternion.identity;
		
		AudioSourceGO.AddComponent<AudioSource>();
		AudioSourceGO.audio.clip     = _clip;
		AudioSourceGO.audio.volume   = 1.0f;
		AudioSourceGO.audio.priority = _priority;
		AudioSourceGO.audio.loop     = _loop;
		
		return AudioSourceGO.audio;
	}
}
