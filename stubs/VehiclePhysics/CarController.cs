// Replacement for the absent vehicle physics package; written from its callers
using UnityEngine;

/// <summary>
/// Driver of a car: each frame it takes the input of the subclass, applies the flags that the game
/// sets (full throttle, full brake, handbrake, one shift up or down) and hands the result to the
/// car's Drivetrain.
/// </summary>
public abstract class CarController : MonoBehaviour
{
	public bool ai;
	public bool autoThrottle;
	public bool autoBrake;
	public bool gearUp;
	public bool gearDown;
	// A car stands with its handbrake on until the race releases it (StartRace), as the engine's
	// physics holds the race cars at StartStoppedPlane, which the stand-in has no collider for.
	public bool handbrake = true;
	public float handbrakeInput;
	public bool ABS;
	public bool ESP;
	public bool TCS;

	protected Drivetrain drivetrain;

	protected abstract void GetInput(out float throttleInput, out float brakeInput, out float steerInput, out float handbrakeInput, out float clutchInput, out int targetGear);

	protected virtual void Start()
	{
		drivetrain = GetComponent<Drivetrain>();
		if (drivetrain != null)
		{
			drivetrain.carcontroller = this;
		}
	}

	protected virtual void Update()
	{
		if (drivetrain == null)
		{
			return;
		}
		float throttle, brake, steer, handbrakeIn, clutch;
		int targetGear;
		GetInput(out throttle, out brake, out steer, out handbrakeIn, out clutch, out targetGear);
		if (autoThrottle)
		{
			throttle = 1f;
		}
		if (autoBrake)
		{
			brake = 1f;
		}
		handbrakeInput = handbrake ? 1f : handbrakeIn;
		// Each flag is one shift; both are cleared once read.
		if (gearUp)
		{
			targetGear = drivetrain.gear + 1;
		}
		else if (gearDown)
		{
			targetGear = drivetrain.gear - 1;
		}
		gearUp = false;
		gearDown = false;
		drivetrain.Shift(targetGear);
		drivetrain.throttle = Mathf.Max(throttle, drivetrain.idlethrottle);
		drivetrain.brake = brake;
		drivetrain.handbrake = handbrakeInput;
		drivetrain.clutch = clutch;
	}
}
