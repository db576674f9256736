// Replacement for the absent vehicle physics package; written from its callers
using UnityEngine;

/// <summary>
/// The keyboard driver: arrows for throttle, brake and steering, space for the handbrake. A car
/// driven by the AI takes no keys.
/// </summary>
public class AxisCarController : CarController
{
	protected override void GetInput(out float throttleInput, out float brakeInput, out float steerInput, out float handbrakeInput, out float clutchInput, out int targetGear)
	{
		throttleInput = 0f;
		brakeInput = 0f;
		steerInput = 0f;
		handbrakeInput = 0f;
		clutchInput = 0f;
		targetGear = drivetrain.gear;
		if (!ai)
		{
			throttleInput = Input.GetKey(KeyCode.UpArrow) ? 1f : 0f;
			brakeInput = Input.GetKey(KeyCode.DownArrow) ? 1f : 0f;
			steerInput = (Input.GetKey(KeyCode.RightArrow) ? 1f : 0f) - (Input.GetKey(KeyCode.LeftArrow) ? 1f : 0f);
			handbrakeInput = Input.GetKey(KeyCode.Space) ? 1f : 0f;
		}
	}
}
