using System;
using UnityEngine;

/// <summary>
/// Engine sound controller.
/// </summary>
public class SoundController: MonoBehaviour
{

    private CarDynamics cardynamics;
    /// <summary>
    /// The drivetrain.
    /// </summary>
    private Drivetrain drivetrain;
    /// <summary>
    /// Sound level.
    /// </summary>
    public float SoundLevel;
    /// <summary>
    /// Throttle sound.
    /// </summary>
    public AudioClip engineThrottle;
    /// <summary>
    /// Audio source.
    /// </summary>
    public AudioSource engineThrottleSource;

    /// <summary>
    /// The throttle volume.
    /// </summary>
    public float engineThrottleVolume = 0.35f;
    /// <summary>
    /// The throttle pitch factor.
    /// </summary>
    public float engineThrottlePitchFactor = 1f;
 
    /// <summary>
    /// The base pitch.
    /// </summary>
    private float BasePitch;
    /// <summary>
    /// Is sound can play?
    /// </summary>
    private Boolean EnableSound = true;
    
    
    /// <summary>
    ///     Creates an AudioSource and attaches it to the actor.
    /// </summary>
    /// <param name="clip">Used audioclip.</param>
    /// <param name="loop">Is looped.</param>
    /// <param name="playImmediately">Start playing at once.</param>
    /// <param name="position">Local position.</param>
    /// <returns>Created AudioSource.</returns>
    AudioSource CreateAudioSource(AudioClip clip, bool loop, bool playImmediately, Vector3 position )
	    {
		    GameObject audioGO = new GameObject("audio");	
		    audioGO.transform.parent         = this.transform;
		    audioGO.transform.localPosition  = position;
		    audioGO.transform.localRotation  = Quaternion.identity;
		    audioGO.AddComponent(typeof(AudioSource));
		    audioGO.audio.clip               = clip;
		    audioGO.audio.playOnAwake        = false;
		    if (loop) 
		    {	
			    // Looped sources start silent, and Update sets the volume every frame from revs
			    // and throttle.
			    audioGO.audio.volume = 0;
			    audioGO.audio.loop   = true;
		    } 
		    else 
		    {
			    audioGO.audio.loop = false;
		    }

		    if(playImmediately) 
		    {
			    audioGO.audio.Play();
		    }
		    
		    // Doppler is off so pitch follows only revs and car Id, not speed relative to the
		    // listener.
		    audioGO.audio.dopplerLevel = 0f;
		    
		    return audioGO.audio;
	  }
    /// <summary>
    /// Inits the sound.
    /// </summary>
    public void InitSound()
    {
	    cardynamics = this.GetComponent<CarDynamics>();
	    drivetrain	= this.GetComponent<Drivetrain>();

        // Create the child game objects to which AudioSources are attached. 
        engineThrottleSource= CreateAudioSource(engineThrottle	, true 	, true , Vector3.zero);
  
        // set level.
        SoundLevel = Configuration.Data.CurrentSoundsLevel*0.125f;
        
        Int32 Index = 0;
  	    if(drivetrain!=null && drivetrain.carcontroller!=null)
  	    {
            if (drivetrain.carcontroller.ai) // rival
            {
                if (StaticCarsController.RivalCurrentCar != null)
                    Index = StaticCarsController.RivalCurrentCar.Id;
            }
            else // user
            {
                if (StaticCarsController.UserCurrentCar != null)
                    Index = StaticCarsController.UserCurrentCar.Id;
            }
        }
        // Each car Id raises the base pitch by 0.025, so Id 8 gives 0.6. Index stays 0, giving
        // 0.4, when no controller or current car is found.
        BasePitch = 0.4f+(Index*0.025f);
    }
    /// <summary>
    /// Update sound at each frame.
    /// </summary>
	void Update()
	{

		// The source stays null until InitSound runs, so Update does nothing before then.
		if(engineThrottleSource!=null)
		{
			// if sound enabled?
			if(EnableSound==true && SoundLevel!=0f)
			{
				// update engine sound
				if(drivetrain)
				{
					// The engine counts as idle when throttle is within 0.001 of the idle
					// throttle.
					if(drivetrain.throttle <= drivetrain.idlethrottle+0.001f) // idle
					{
						// Throttle below 0.7 counts as 0.7. With a volume of 0.35 at half revs,
						// idle gives 0.35 - 0.4 + 0.5 * 0.7 = 0.3, against 0.7 off idle.
						engineThrottleSource.volume = engineThrottleVolume-0.4f+((drivetrain.rpm/drivetrain.maxRPM)*Mathf.Max(drivetrain.throttle,0.7f));
						engineThrottleSource.pitch = BasePitch+engineThrottlePitchFactor*drivetrain.rpm/drivetrain.maxRPM;
					}
					else // regular
					{
						engineThrottleSource.volume = engineThrottleVolume+(drivetrain.rpm/drivetrain.maxRPM)*Mathf.Max(drivetrain.throttle,0.7f);
						engineThrottleSource.pitch = BasePitch+engineThrottlePitchFactor*drivetrain.rpm/drivetrain.maxRPM;
					}
				}
				
				// set level.
				engineThrottleSource.volume *= SoundLevel;
			}
		      else
        {
               // Sound is muted by volume only, and the looped source keeps playing, so
               // re-enabling sound resumes without a restart.
               engineThrottleSource.volume=0;  
        }
	        
		}
	}
	/// <summary>
    /// Enables/Disables engine sound.
    /// </summary>
    /// <param name="_enable">Is enable.</param>
    public void EnableSoundFunc(Boolean _enable)
    {
        // The change takes effect on the next Update.
        EnableSound = _enable;
    }
}
