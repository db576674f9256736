/*
 * Runs the start-light countdown. Once StartTheCountDown is called, Update counts frame time down
 * and every two seconds swaps the light's material, first to yellow and then to green. The switch
 * to green starts the race.
 */
using UnityEngine;
public class TrafficLightController
{
		// 0 - Switch time
		private float SwitchTime = SWITCH_TIME;
		// 0 - Switch time length
		private const float SWITCH_TIME = 2f;
		// 0 - Switch count
		private int SwitchCount = 0;
		// 0 - Materials
		private string[] Colors = new string[]{"yellow", "green"};
		private  CarDragControllerClass DragControl;
		// 0 - Light renderer
		private  Renderer TrafficLightRender;
		// 0 - Start countdown
		public  bool StartTheCountDownState;
	
		public TrafficLightController (CarDragControllerClass _drag_controller)
		{
				DragControl = _drag_controller;
				GameObject _traffic_light = GameObject.Find ("TrafficLight");
				TrafficLightRender = _traffic_light.transform.FindChild ("Light").renderer;
		}

  		// 0 - Start countdown
		public void StartTheCountDown ()
		{
				StartTheCountDownState = true;
				// Updates the FPSRace history value from FPSCounter.Fps and saves it only when the
				// camera index is 0.
				if (RaceController.CarCamerasComponent.gindex == 0) {
						HistoryController.Data.FPSRace &= FPSCounter.Fps;
						HistoryController.Save ();
				}
		}

  		// 0 - Update
		public void Update ()
		{
				if (StartTheCountDownState) {
						// Yellow appears after about 2 seconds, then green and StartRace after
						// about 4. SwitchCount stops at 2, so later frames do nothing.
						if (SwitchTime <= 0f) {
								if (SwitchCount < 2) {
										TrafficLightRender.material = (Material)(Resources.Load ("TL_" + Colors [SwitchCount], typeof(Material)));
										SwitchCount++;
										if (SwitchCount == 2) {
												DragControl.StartRace ();
										} else {
												SwitchTime = SWITCH_TIME;
										}
								}
						} else {
								SwitchTime -= Time.deltaTime;
						}
				}
		}
}
