/*
 * Builds a studio scene: it starts the configuration in Studio mode, loads car _car_id as the
 * player car, and sets the body's _Cube texture to the HardStudio resource. It then adds
 * TestAddBlobs with front lights on and shadow and sound off.
 */
using UnityEngine;

public class WhiteSceneControl : MonoBehaviour
{
	
	public int _car_id;
	void Start ()
	{
		Configuration.Init(GameModeE.Studio);
		StaticCarsController.Init();
		StaticCarsController.ChangeCar(_car_id, "load_player_car");
		
		CurrentCarInfo _car = StaticCarsController.UserCurrentCar;
		_car.BodyGO.renderer.material.SetTexture("_Cube", (Texture) Resources.Load("HardStudio"));
		
		TestAddBlobs tAB = _car.CarGO.AddComponent<TestAddBlobs>();
		tAB.FrontLightsEnable = true;
		tAB.ShadowEnable = false;
		tAB.SoundEnable = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
