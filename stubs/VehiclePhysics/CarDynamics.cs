// Replacement for the absent vehicle physics package; written from its callers
using UnityEngine;

/// <summary>
/// Chassis settings of a car. The tyre grip that the Drivetrain uses changes only when
/// UpdateCarParameters applies gripFactor and zlocalPosition.
/// </summary>
public class CarDynamics : MonoBehaviour
{
	public float gripFactor = 1f;
	// Load offset along the car: negative while it squats at the start, positive as it dips after a shift.
	public float zlocalPosition;
	public Skidmarks skidmarks;
	public float suspensionTravelFront = 0.2f;
	public float suspensionTravelRear = 0.2f;
	// 0 drives the car with AxisCarController, any other value with MobileCarController.
	public int controller;

	internal float grip = 1f;

	private void Start()
	{
		UpdateCarParameters();
	}

	public void UpdateCarParameters()
	{
		// Squatting back presses the tyres down a little; dipping forward lifts them a little.
		grip = gripFactor * (1f - 0.05f * zlocalPosition);
	}
}
