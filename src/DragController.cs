/*
 * Records drag-race milestone times. CarDragInformator compares a car's speed and travelled z
 * distance with thresholds and copies the shared race clock into CarDragStatistics. DragController
 * has no members.
 */
using UnityEngine;

class CarDragStatistics{

	public float mph_60_time;
	public float mph_100_time;
	public float ft_60_time;
	public float ft_330_time;
	public float ft_660_time;
	public float ft_990_time;
	public float ft_1320_time;
	


}

class CarDragInformator{

	private const float SPEED_KMH_FACTOR = 3.6f;
	/// <summary>
	/// A velo of 27 gives 27 × 2.25 = 60.75, which passes CheckSpeed(60).
	/// </summary>
	private const float SPEED_MPH_FACTOR = 2.25f;
	/// <summary>
	/// Feet become distance units: CheckPath(60) needs z to be 60 × 0.3 = 18 past pathDefault.
	/// </summary>
	private const float FOOT_FACTOR = 0.3f;

	public int index;
	public Transform _transform;
	public CarDynamics dynamics;
	public Drivetrain drivetrain;
	public CarController controller;

	public CarDragStatistics statistics;

	/// <summary>
	/// Because this is static, all informators read one clock.
	/// </summary>
	public static float raceTime;
	public float pathDefault;



	public void CheckSpeed(int speed){

	

		// Every call above the threshold overwrites the stored time, and speeds other than 60 and
		// 100 are only logged.
		if (drivetrain.velo * SPEED_MPH_FACTOR >= speed) {
		
			if (speed == 60)
			{
				statistics.mph_60_time = raceTime;
			}
			if (speed == 100)
			{
				statistics.mph_100_time = raceTime;
			}
			Debug.Log(index + " "+ speed + " mph "+ raceTime);

		}

	}

	public void CheckPath(int distance){


	
				
		// As with speed, every call past the mark overwrites the time, and other distances are
		// only logged.
		if (_transform.position.z - pathDefault >= distance * FOOT_FACTOR){
			
					if (distance == 60)
					{
						statistics.ft_60_time = raceTime;
					}
					if (distance == 330)
					{
						statistics.ft_330_time = raceTime;
					}
					if (distance == 660)
					{
						statistics.ft_660_time = raceTime;
					}
					if (distance == 990)
					{
						statistics.ft_990_time = raceTime;
					}
					if (distance == 1320)
					{
						statistics.ft_1320_time = raceTime;
					}
				Debug.Log (index + " " + distance + " ft " + raceTime);
				}
		}
}


public class DragController : MonoBehaviour {
	



}
