// Replacement for the absent vehicle physics package; written from its callers
using UnityEngine;

/// <summary>
/// Engine, clutch and gearbox of a car that drives straight along its own z axis. Each frame the
/// engine's torque goes through the gear and final drive to the tyres, which pass it up to their
/// grip, and the car's speed (velo, m/s) and the engine's revs (rpm) follow from it.
/// </summary>
public class Drivetrain : MonoBehaviour
{
	// Gear 0 is reverse, 1 neutral, 2 and up the forward gears, in the order of gearRatios.
	public float[] gearRatios = new float[] { -3.5f, 0f, 3.5f, 2.1f, 1.4f, 1.1f, 0.9f, 0.75f };
	public float finalDriveRatio = 4f;
	public int gear = 1;
	public bool automatic;
	public float shiftSpeed = 0.2f;
	public float shiftDownRPM = 3000f;
	// Horsepower at maxPowerRPM; maxRPM is the limiter.
	public float maxPower = 200f;
	public float maxPowerRPM = 6000f;
	public float maxRPM = 6500f;
	public float powerMultiplier = 1f;
	// Seconds that the free-running engine takes to close most of the gap to the revs its throttle asks for.
	public float engineInertiaMin = 0.2f;
	// Torque (Nm) that the clutch passes; 0 is no limit.
	public float clutchMaxTorque;
	public float idlethrottle = 0.1f;
	// Kilograms, used when the car has no Rigidbody.
	public float mass = 1200f;
	public float throttle;
	public float rpm = IDLE_RPM;
	public float velo;
	public CarController carcontroller;

	internal float brake;
	internal float handbrake;
	internal float clutch;

	private const float IDLE_RPM = 900f;
	private const float WHEEL_RADIUS = 0.34f;
	private const float AIR_DRAG = 0.28f;
	private const float ROLLING = 0.015f;
	private const float GRAVITY = 9.81f;
	// Grip of the driven tyres as a share of the car's weight, and what a spinning or locked tyre keeps.
	private const float DRIVEN_SHARE = 0.8f;
	private const float SLIDING = 0.8f;
	private const float FALLOFF = 3f;
	// Seconds that a slipping clutch takes to close most of the gap between engine and wheels.
	private const float CLUTCH_TIME = 0.15f;

	private float shiftTime;

	/// <summary>
	/// Changes gear at once; the clutch stays open for shiftSpeed seconds.
	/// </summary>
	internal void Shift(int _gear)
	{
		_gear = System.Math.Max(0, System.Math.Min(_gear, gearRatios.Length - 1));
		if (_gear != gear)
		{
			gear = _gear;
			shiftTime = shiftSpeed;
		}
	}

	private void Update()
	{
		float dt = Time.deltaTime;
		if (dt <= 0f)
		{
			return;
		}
		shiftTime -= dt;
		if (automatic && shiftTime <= 0f && gear >= 2)
		{
			if (rpm >= maxPowerRPM && gear < gearRatios.Length - 1)
			{
				Shift(gear + 1);
			}
			else if (rpm < shiftDownRPM && gear > 2)
			{
				Shift(gear - 1);
			}
		}
		Rigidbody body = GetComponent<Rigidbody>();
		float m = (body != null) ? body.mass : mass;
		CarDynamics dynamics = GetComponent<CarDynamics>();
		float tyreGrip = ((dynamics != null) ? dynamics.grip : 1f) * m * GRAVITY;
		float ratio = gearRatios[gear] * finalDriveRatio;
		float wheelRPM = Mathf.Abs(velo * ratio) / WHEEL_RADIUS * 30f / Mathf.PI;
		float brakes = Mathf.Max(brake, handbrake);
		float settle = Mathf.Min(1f, dt / Mathf.Max(engineInertiaMin, 0.01f));
		float drive = 0f;
		// Braking or shifting, the driver holds the clutch down.
		if (ratio != 0f && shiftTime <= 0f && clutch < 0.5f && brakes <= 0f)
		{
			// A slipping clutch pulls the revs down to the wheels' revs.
			rpm = Mathf.Max(Mathf.Max(wheelRPM, IDLE_RPM), rpm - (rpm - wheelRPM) * Mathf.Min(1f, dt / CLUTCH_TIME));
			if (rpm < maxRPM)
			{
				float torque = Torque(rpm) * throttle * powerMultiplier;
				if (clutchMaxTorque > 0f)
				{
					torque = Mathf.Min(torque, clutchMaxTorque);
				}
				// The driven tyres pass less and less of the force as it nears their grip. Past the
				// grip they spin and lose some more, unless traction control holds them.
				float demand = torque * Mathf.Abs(ratio) / WHEEL_RADIUS;
				float tyres = tyreGrip * DRIVEN_SHARE;
				drive = demand / Mathf.Sqrt(1f + (demand / tyres) * (demand / tyres));
				if (demand > tyres && carcontroller != null && !carcontroller.TCS)
				{
					drive *= SLIDING;
				}
				drive *= Mathf.Sign(ratio);
			}
		}
		else
		{
			float target = IDLE_RPM + (maxRPM - IDLE_RPM) * Mathf.Clamp01((throttle - idlethrottle) / (1f - idlethrottle));
			rpm += (target - rpm) * settle;
		}
		rpm = Mathf.Min(rpm, maxRPM);
		velo += drive / m * dt;
		float braking = brakes * tyreGrip * ((carcontroller != null && !carcontroller.ABS) ? SLIDING : 1f);
		float slowing = (AIR_DRAG * velo * velo + ROLLING * m * GRAVITY + braking) / m * dt;
		velo = (Mathf.Abs(velo) <= slowing) ? 0f : velo - Mathf.Sign(velo) * slowing;
		transform.Translate(0f, 0f, velo * dt);
	}

	/// <summary>
	/// Power rises as maxPower (x + x^2 - x^3), x = rpm / maxPowerRPM, to its peak at maxPowerRPM and
	/// beyond it falls 3 % for each 1 % of revs; the torque is that power over the engine's angular
	/// speed.
	/// </summary>
	private float Torque(float _rpm)
	{
		float x = _rpm / maxPowerRPM;
		float peak = maxPower * 745.7f / (maxPowerRPM * Mathf.PI / 30f);
		return (x <= 1f) ? peak * (1f + x - x * x) : peak * Mathf.Max(0f, 1f - FALLOFF * (x - 1f)) / x;
	}
}
