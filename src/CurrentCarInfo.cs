using System;
using System.Collections.Generic;
using UnityEngine;

public class CurrentCarInfo
{
    public int Id;
    public int PowerLevel;
    public string Name;
    public float Price;
	
	public CarInfo Info;
	
	public GameObject CarGO;
	public GameObject BodyGO;
	public GameObject WindowGO;
	public GameObject DriverGO;
	public BodyKitsController KitsControl;
	
	public bool PhysicsEnabled;
	public bool Rival;
	
	public int[] UpgradesLevels = new int[6];
	public float[] BaseParameters = new float[4];
	public float[] WithUpgradeParameters = new float[4];
	
	public GameObject[] WheelsGO = new GameObject[4];
	public GameObject[] DisksGO = new GameObject[4];
	public GameObject[] BrakesGO = new GameObject[4];
	public GameObject[] BodyKitsGO = new GameObject[4];
	
	public int CurrentKit = -1;
	public int MaxKit = 2;
	
	Transform FrontElems;
	
	int ExhaustsCount;
	Vector3[] ExhaustsPositions;
	GameObject[] ExhaustsNitros;
	
	public List<ReflectionObject> ReflectionObjects;
	
	string[] WheelsString = new[] { "FL", "FR", "RL", "RR" };

	public CurrentCarInfo(GameObject car_temp)
	{
        CarGO = car_temp;
        
        Id = StaticCarsController.CurrentCarID;
        Info = StaticCarsController.Cars[Id];
        
        Name = Info.Name;
        Price = Info.Price;
			
        MaxKit = Info.KitsCount;
		if (Name == "Bullet")
			MaxKit++;
		
        Rival = CarGO.name.Contains("Rival");
        PhysicsEnabled = true;
         
        BodyGO = RecursiveFindTransform("body").gameObject;
        WindowGO = RecursiveFindTransform("window").gameObject;
        
        CarGO.AddComponent<FlareController>();
        
		Transform lens_lights = RecursiveFindTransform("LensLights");
	
		FrontElems = RecursiveFindTransform("FrontElements");
	
		for (int i = 0; i < MaxKit; i++) 
		{
			BodyKitsGO[i] = RecursiveFindTransform("kit0" + (i + 1) + "_body").gameObject;	
		}
		
		if (!(Configuration.Mode == GameModeE.Race))
		{
			InitializeBodyKitsAndExhausts();
		}
		else if (Configuration.Mode == GameModeE.Race)
		{
			VisibleDriver(true);

			if (!Rival)
				InitializeBodyKitsAndExhausts();
			
			if (!Rival)
			{
				var coll = RecursiveFindTransform("Collider");
				coll.gameObject.layer = 4;
				coll.GetChild(0).gameObject.layer = 4;	
			}
			
			WindowGO.renderer.material.SetColor("_ReflectColor", new Color(0.45f, 0.45f, 0.45f, 1.0f));
		
			if (QualitySettings.GetQualityLevel() == 0)
			{
				WindowGO.renderer.material.shader = Shader.Find("VertexLit");

#if !UNITY_FLASH && !UNITY_ANDROID && !UNITY_IPHONE
				VisibleDriver(false);
#endif
			}
		}
		

        for (int i = 0; i < 4; i++) // note: wheels
        {
            WheelsGO[i] = RecursiveFindTransform("Tire" + WheelsString[i]).gameObject;	

            Transform wheel = WheelsGO[i].transform;
			
			if (!(Name.Contains("Sabre")) && !(Name.Contains("Torino")))
			{
				DisksGO[i] = null;	
			}
			else
			{
				Transform disk = RecursiveFindTransform("Disk" + WheelsString[i]);
	
				if (disk != null)
				{
					DisksGO[i] = disk.gameObject;	
				}
				else
				{
					DisksGO[i] = null;	
				}
			}
	
	        if (wheel.childCount > 0)
	        {
	            BrakesGO[i] = wheel.GetChild(0).gameObject;
				
				if (!BrakesGO[i].name.Contains("Brake"))
					BrakesGO[i] = null;
	        }  
        }
	}



	static public int[] LevelsPowers =
	{
		140, 180, // 1
		180, 220, // 2
		220, 280, // 3
		280, 320, // 4
		320, 380, // 5
		380, 460, // 6
		460, 530, // 7
		530, 600, // 8
		600, 680, // 9
		680, 770, // 10
		770, 850, // 11
		850, 930, // 12
		930, 1010, // 13
		1010, 1090, // 14
		1090, 1200, // 15
		1200, 1350, // 16
	};
	
	public void InitializeBodyKitsAndExhausts()
	{
        int kit_id = -1;
		
		if (!Rival)
		{
			kit_id = Configuration.CheckKit(StaticCarsController.CarModelString);
	
			if (kit_id != -1)
			{
				kit_id = Configuration.GetKit(kit_id);
				CurrentKit = kit_id - 1;
			}			
		}
		

		if (Configuration.Mode == GameModeE.Race || 
		    Configuration.Mode == GameModeE.Studio)
		{			
			if (Rival)
			{
				int max = Info.KitsCount;
				System.Random rnd = new System.Random();
				kit_id = rnd.Next(0, max + 1);
				CurrentKit = kit_id - 1;
				
				if (kit_id != 0)
				{
					StaticCarsController.InstallRivalKit(kit_id);
				}
			}
	 
			Transform exhausts = RecursiveFindTransform("exhausts");
			
			for (int i = 0; i < MaxKit; i++)
			{
	            Transform kit_exhausts = RecursiveFindTransform("exhausts_kit0" + (i + 1));
				
				if (kit_exhausts != null)
				{
					if (i + 1 == kit_id)
					{
						GameObject.Destroy(exhausts.gameObject);
						exhausts = kit_exhausts;
					}
					else
					{	
						GameObject.Destroy(kit_exhausts.gameObject);
					}
				}

#if !UNITY_FLASH && !UNITY_ANDROID && !UNITY_IPHONE
				
				if (CurrentKit == -1 || (CurrentKit != -1 && i != CurrentKit))
				{
					GameObject kit = BodyKitsGO[i].transform.parent.gameObject;
					
					kit.active = false;
					
					GameObject.Destroy(kit);
				}
#endif
						
			}

#if !UNITY_FLASH && !UNITY_ANDROID && !UNITY_IPHONE
			if (CurrentKit != -1)
			{
				GameObject body = BodyGO.transform.parent.gameObject;
				
				body.active = false;	
				
				GameObject.Destroy(body);
				
				BodyGO = BodyKitsGO[CurrentKit];
			}		
#endif
			
			
	        ExhaustsCount = exhausts.childCount;
	
	        ExhaustsPositions = new Vector3[ExhaustsCount];
	        ExhaustsNitros = new GameObject[ExhaustsCount];

	        GameObject exhaust_nitro = (GameObject)Resources.Load("ExhaustNitro", typeof(GameObject));
	
	        for (int i = 0; i < ExhaustsPositions.Length; i++)
	        {
	            Transform exhaust = exhausts.GetChild(i);
	
	            ExhaustsPositions[i] = exhaust.localPosition;
	
	            GameObject nitro = (GameObject)GameObject.Instantiate(exhaust_nitro);
	
	            nitro.transform.parent = exhausts;
	            nitro.transform.localPosition = ExhaustsPositions[i];
	            nitro.transform.localRotation = exhaust.localRotation;
	
	            ExhaustsNitros[i] = nitro;
	        }
	
	        EnableNitro(false);
			
			if (Configuration.Mode == GameModeE.Race)
			{
#if !UNITY_FLASH && !UNITY_ANDROID && !UNITY_IPHONE
				ReflectionObjects = new List<ReflectionObject>();
				
				FindReflectionObjects(CarGO.transform);
#endif
			}
		}
		else
		{
			if (Configuration.Mode != GameModeE.Race)
			{
				for (int i = 0; i < MaxKit+1; i++)
				{
					Transform exhausts;
					
					if (i == 0)
						exhausts = RecursiveFindTransform("exhausts");
					else
						exhausts = RecursiveFindTransform("exhausts_kit0" + (i));
					
					if (exhausts != null)
					{
						exhausts.gameObject.active = false;	
						GameObject.Destroy(exhausts.gameObject);
					}				
				}
			}
		}
	}
	
	public void FindReflectionObjects(Transform _root)
	{  
		if (!_root.active)
			return; 
		
		if (_root.renderer != null)
		{
			string name = _root.name;
			
			int count = _root.renderer.materials.Length;
			
			for (int i = 0; i < count; i++)
			{
				Material mat = _root.renderer.materials[i];
				
				if (mat.HasProperty("_Cube") || mat.HasProperty("_SpecCubeIBL"))
				{
					ReflectionObject ro = new ReflectionObject();
					
					ro.GO = _root.gameObject;	
					ro.MaterialID = i;
					
					if (mat.HasProperty("_Cube"))
						ro.PropertyName = "_Cube";
					else
						ro.PropertyName = "_SpecCubeIBL";
					
					if (Rival)
						if (!name.Contains("body") && !name.Contains("window"))
							ro.MinorObject = true;
					
					ReflectionObjects.Add(ro);
				}
			}
		}
		
		int child_count = _root.childCount;
		
		if (child_count > 0)
		{
			for (int i = 0; i < child_count; i++)
			{
				FindReflectionObjects(_root.GetChild(i));
			}
		}
	}
	
	public void EnableNitro(bool _enable)
	{
		for (int i = 0; i < ExhaustsCount; i++)
			ExhaustsNitros[i].particleEmitter.emit = _enable;
	}
	
	private void VisibleCar(Transform _tf, bool _visible)
	{
		int count = _tf.childCount;
		
		for (int i = 0; i < count; i++)
		{
			GameObject child = _tf.GetChild(i).gameObject;	
			
			if (child.renderer != null)
			{
				child.renderer.enabled = _visible;
			}
			
			if (child.transform.childCount > 0)
				VisibleCar(child.transform, _visible);
		}
	}
	
    public Transform RecursiveFindTransform(string name)
    {
        return RecursiveFindTransform(name, CarGO.transform);
    }

    public Transform RecursiveFindTransform(string name, Transform ParentTransform)
    {
        int count = ParentTransform.GetChildCount();

        for (int i = 0; i < count; i++)
        {
            Transform child = ParentTransform.GetChild(i);

            if (child.name == name)
            {
                return child;
            }

            if (child.GetChildCount() != 0)
            {
                Transform my_child = RecursiveFindTransform(name, child);

                if (my_child != child)
                {
                    return my_child;
                }
            }
        }

        // NOTE: если мы зашли в глубину, то дальше возвращаемся только со значением которое было
		if (ParentTransform != CarGO.transform)
			return ParentTransform;

        return null;
    }	
	
	public void DisableKits()
	{
        for (int i = 0; i < MaxKit; i++)
        {
            Transform kit = RecursiveFindTransform("kit0" + (i + 1));

            if (kit != null)
				StaticHelpFunctions.VisibleMultiChildren(kit, false);
				
            Transform kit_wheel = RecursiveFindTransform("wheels_kit0" + (i + 1));

            if (kit_wheel != null)
				StaticHelpFunctions.VisibleMultiChildren(kit_wheel, false);
		}		
	}

	public int CalculateLevel()
	{
		return CalculateLevel(WithUpgradeParameters[0], -1, true, 0);
	}
	
	public int CalculateLevel(float _power)
	{
		return CalculateLevel(_power, -1);
	}
	
	public int CalculateLevel(float _power, int _upgrade_number)
	{
		return CalculateLevel(_power, _upgrade_number, false, 0);
	}
	
	public int CalculateLevel(float _power, int _upgrade_number, bool _save, int _sign)
	{
		int level = 0;
		int max_level = LevelsPowers.Length / 2;
		
		int[] CurUpgradesLevels = new int[6];
		Array.Copy(UpgradesLevels, CurUpgradesLevels, UpgradesLevels.Length);
		
		if (_upgrade_number > 2)
		{
			if (_sign == 0)
				_sign += 1;

			CurUpgradesLevels[_upgrade_number] += _sign;
		}
		
		_power += _power * CurUpgradesLevels[3] * 0.04f;
		_power += _power * CurUpgradesLevels[4] * 0.03f;
		_power += _power * CurUpgradesLevels[5] * 0.02f;
		
		for (int i = 0; i < max_level; i++)
		{
			if (_power > LevelsPowers[i * 2] && _power <= LevelsPowers[i * 2 + 1]) 
			{
				level = i+1;
			}
		}
		
		if (_save)
		{
			PowerLevel = level;
		}
		
		return level;
	}
	
	public int CheckLevelChange(float _power, int _upgrade_number, int _sign)
	{
		int level = CalculateLevel(_power, _upgrade_number, false, _sign);
		
		if (level != PowerLevel)
			return level;
		else
			return -1;
		
	}
	
	public void SetBodyCube()
	{
		if (Configuration.Mode == GameModeE.Race && QualitySettings.GetQualityLevel() == 0)
		{
			BodyGO.renderer.material.shader = Shader.Find("Specular");
			
			GameObject low_light = GameObject.Find("Directional light low");
			
			if (low_light != null)
				low_light.active = false;
		}
	}
	
	public void SetBodyColor(Color _color)
	{
		Renderer body = BodyGO.renderer;

		_color.a = 1.0f;
		body.material.color = _color;
		
		// Race and studio keep only the fitted kit (the body itself); the others are destroyed.
		if (Configuration.Mode != GameModeE.Race && Configuration.Mode != GameModeE.Studio)
		{
		    for (int i = 0; i < MaxKit; i++)
		        BodyKitsGO[i].renderer.material.color = _color;
		}
		
		SetBodyCube();
	}

	public void SetDiskColor(Color _color)
	{
		GameObject[] wheels = WheelsGO;

		if (DisksGO[0] != null)
			wheels = DisksGO;
		
		Material mat_copy = (Material)GameObject.Instantiate(wheels[0].renderer.material);
		
		_color.a = 1.0f;
		mat_copy.color = _color;
		
		for (int i = 0; i < 4; i++)
		{
			wheels[i].renderer.material = mat_copy;
		}	
	}
	
	public void CheckGraphicsDevice()
	{
#if UNITY_FLASH                       
		DriverGO.renderer.enabled = false;
#endif
	}

	public void VisibleDriver(bool _visible)
	{
		if (DriverGO == null)
		{
			Transform driver = RecursiveFindTransform("driver");
		
			if (driver != null)
				DriverGO = driver.gameObject;
		}
		
		DriverGO.renderer.enabled = _visible;	
		
		DriverGO.layer = 2;

	}
	
	public void VisibleFrontElems(bool _visible)
	{
		int count = FrontElems.childCount;
	
		for (int i = 0; i < count; i++)
		{
			FrontElems.GetChild(i).gameObject.active = _visible;	
		}
	}
	
	public void DisabledUnityCarPhysics(bool _enable)
	{
        CarController car_controller = CarGO.GetComponent<AxisCarController>();

        if (CarGO.GetComponent<CarDynamics>().controller != 0)
		{
            car_controller = CarGO.GetComponent<MobileCarController>();
		}

        PhysicsEnabled = _enable;
        CarGO.GetComponent<SoundController>().enabled = _enable;
        car_controller.enabled = _enable;
        CarGO.GetComponent<CarDynamics>().enabled = _enable;
        CarGO.GetComponent<Drivetrain>().enabled = _enable;
        CarGO.GetComponent<Wheels>().enabled = _enable;

        if (RecursiveFindTransform("NotBatching") == null)
        {
            for (int i = 0; i < 4; i++)
            {
                WheelsGO[i].transform.parent.GetComponent<Wheel>().enabled = _enable;

                if (BrakesGO[i] != null)
					BrakesGO[i].isStatic = true;
            }

            if (BrakesGO[0] != null)
            {
                GameObject.Destroy(CarGO.GetComponent<Rigidbody>());
            }
        }
	}
	
	public void HideWheels(bool[] _wheels)
	{
		for (int i = 0; i < 4; i++)
		{
			WheelsGO[i].renderer.enabled = _wheels[i];
			
			if (BrakesGO[i] != null)
				BrakesGO[i].renderer.enabled = _wheels[i];
			
			if (DisksGO[i] != null)
				DisksGO[i].renderer.enabled = _wheels[i];	
		}
	}
	
	public void HideBrakes(bool[] _wheels)
	{
		if (BrakesGO[0] != null)
			for (int i = 0; i < 4; i++)
				BrakesGO[i].renderer.enabled = _wheels[i];
	}
}
