/*
 * Overrides input with tilt steering only: throttle, brake, handbrake and clutch stay zero, and
 * the current gear is kept.
 */
using UnityEngine;

public class MobileCarController : CarController {

	protected override void GetInput(out float throttleInput, out float brakeInput, out float steerInput, out float handbrakeInput, out float clutchInput, out int targetGear)
    {
    	clutchInput = 0;
        // A y reading of -0.6 gives steer 0.1; clamping only applies beyond ±6.
        steerInput = Mathf.Clamp(-Input.acceleration.y/6, -1, 1) ;
        throttleInput = 0;
        brakeInput = 0;
        handbrakeInput = 0;
        
        targetGear = drivetrain.gear;   
    }
}
