/*
 * Runs one car in a two-car drag race. The constructor reads the car's components, tunes its
 * drivetrain from race data and upgrades, then branches into player setup (tachometer, intro
 * camera clips, traffic light, finish camera, motion blur) or rival AI (random per-gear shift
 * margins and nitro time). Update runs each frame: it handles the player's pedal and countdown,
 * refreshes GUI strings, computes speed, RPM, covered distance and gap to the rival, detects the
 * finish, auto-shifts the rival, eases a body z offset after start and shifts, and records split
 * times. Many flags are static, so both instances share them, and CleanData resets them between
 * races.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CarDragControllerClass
{
	/// <summary>
	/// Call order matters here: InitializeController must run before CurrentController is used, and
	/// GearCounts must be set before SetupDrivetrainParameters, which reads it. RivalTF and
	/// RivalDragController are not set here but are read by Update and IntervalUpdate, so they must
	/// be assigned before the first frame.
	/// </summary>
	public CarDragControllerClass(RaceController _race_controller, CurrentCarInfo _car_information, bool _rival)
	{
		this.RaceControllerClass = _race_controller;
		this.CarInformation = _car_information;
		this.GO = this.CarInformation.CarGO;
		this.TF = this.GO.transform;
		this.RivalCarBool = _rival;
		// The start z is captured before the car moves, so every distance and split is measured
		// along z from this point.
		this.StartPosition = this.TF.position;
		this.StartPositionZ = this.StartPosition.z;
		this.DynamicsControl = this.GO.GetComponent<CarDynamics>();
		this.DrivetrainControl = this.GO.GetComponent<Drivetrain>();
		this.BlobsControl = this.GO.AddComponent<TestAddBlobs>();
		this.BlobsControl.RivalCar = this.RivalCarBool;
		this.BlobsControl.SoundEnable = true;
		CarDragControllerClass.CarCamerasComponent = RaceController.CarCamerasComponent;
		CarDragControllerClass.OverrideStandartCamera = (Configuration.Data.SavedCamera != 0);
		this.CheckFailureTime = CarDragControllerClass.CHECK_FAILURE_INTERVAL;
		this.SoundControl = this.GO.GetComponent<SoundController>();
		// Two slots, one per threshold in IntervalSpeedMH.
		this.SpeedIntervals = new SpeedIntervalInfoStruct[2];
		if (!this.RivalCarBool)
		{
			this.CarInformation.BodyGO.AddComponent<VeloReflection>();
		}
		for (int i = 0; i < 2; i++)
		{
			this.SpeedIntervals[i] = new SpeedIntervalInfoStruct();
		}
		// Seven slots, one per entry in IntervalDistanceMeter.
		this.DistanceIntervals = new DistanceIntervalInfoStruct[7];
		for (int j = 0; j < 7; j++)
		{
			this.DistanceIntervals[j] = new DistanceIntervalInfoStruct();
		}
		Transform[] finishLines = new Transform[2];
		for (int k = 0; k < 2; k++)
		{
			// FinishLine1 and FinishLine2 must both exist in the scene: Find returns null for a
			// missing object, and reading .transform on it throws.
			finishLines[k] = GameObject.Find("FinishLine" + (k + 1)).transform;
		}
		// This picks which distance split is timed at the real finish line instead of its table
		// value: index 6 (804 m) for HalfMile, index 4 (402 m) otherwise.
		if (RaceController.RaceType == RaceDistanceTypeE.HalfMile)
		{
			CarDragControllerClass.LastDistanceInterval = 6;
		}
		else
		{
			CarDragControllerClass.LastDistanceInterval = 4;
		}
		// The race type's integer value indexes the two finish lines, so it must be 0 or 1. Only
		// the z difference counts, so lateral position does not affect the race length.
		this.TotalDistance = finishLines[(int)RaceController.RaceType].position.z - this.StartPositionZ;
		this.InitializeController();
		// Drivetrain gear 0 is reverse, 1 is neutral and 2 is first. With GearsCount 5 this gives
		// 4, one GearsIntervals slot per upshift out of gears 1 to 4.
		this.GearCounts = this.CarInformation.Info.GearsCount - 1;
		this.GearsIntervals = new SwitchsGearInfoStruct[this.GearCounts];
		for (int i = 0; i < this.GearCounts; i++)
		{
			this.GearsIntervals[i] = new SwitchsGearInfoStruct();
		}
		// With automatic shifting off, gear changes come only from gearUp and the rival logic in
		// Update.
		this.DrivetrainControl.automatic = false;
		this.N2OTime = 0f;
		this.N2OMoment = new SwitchsGearInfoStruct();
		this.SetupDrivetrainParameters();
		if (!this.RivalCarBool)
		{
			CarDragControllerClass.CarCamerasComponent.enabled = false;
			this.TachometerControl = new TachometerController(this);
			this.TachometerControl.Build();
			// Gives the intro 9 seconds, which StartRaceAnimationHandler counts down.
			CarDragControllerClass.StartCameraAnim = 9f;
			// QueueMode.CompleteOthers makes the five intro clips play one after another, not all
			// at once.
			RaceController.CurrentCamera.transform.root.animation.PlayQueued("StartRaceSlideTop", QueueMode.CompleteOthers);
			RaceController.CurrentCamera.transform.root.animation.PlayQueued("StartRaceSlide", QueueMode.CompleteOthers);
			RaceController.CurrentCamera.transform.root.animation.PlayQueued("StartRaceSlideSide", QueueMode.CompleteOthers);
			RaceController.CurrentCamera.transform.root.animation.PlayQueued("StartRaceSlideSideRival", QueueMode.CompleteOthers);
			RaceController.CurrentCamera.transform.root.animation.PlayQueued("StartRaceSlideFront", QueueMode.CompleteOthers);
			this.CurrentController.autoBrake = true;
			// Removes the finish line that this race type does not use (index 1 minus the used
			// index).
			UnityEngine.Object.Destroy(finishLines[1 - (int)RaceController.RaceType].gameObject);
			this.TLController = new TrafficLightController(this);
			CarDragControllerClass.FinishCameraPositionGO = GameObject.Find("FinishCamera" + ((int)(RaceController.RaceType + 1)));
			this.StaticBatchingStreetLights();
			CarDragControllerClass.BlurControl = GameObject.Find("Main Camera").GetComponent<MotionBlur>();
		}
		else
		{
			this.CurrentController.ai = true;
			this.CurrentController.autoThrottle = true;
			this.RivalNecessaryRPM = new int[this.GearCounts];
			// Each gear's margin is 500 − 10×(1..9) − (1..9), between 401 and 489. The rival
			// upshifts once MaximumRPM − CurrentRPM is at or below it; with a margin of 450 and
			// maxRPM 7500, that happens at 7050 RPM or above.
			System.Random random = new System.Random();
			for (int i = 0; i < this.GearCounts; i++)
			{
				this.RivalNecessaryRPM[i] = 500 - random.Next(1, 10) * 10 - random.Next(1, 10);
			}
			// RivalN2OTime starts at 3, so the rival fires nitro at a race time between 3.11 and
			// 3.99 seconds.
			this.RivalN2OTime += random.Next(1, 10) * 0.1f + random.Next(1, 10) * 0.01f;
		}
		// Read after SetupDrivetrainParameters has overwritten maxRPM, so it holds the tuned
		// limit.
		this.MaximumRPM = this.DrivetrainControl.maxRPM;
		this.CurrentController.gearUp = true;
		CarDragControllerClass.ShowGUIInformationState = true;
		if (CarDragControllerClass.SkidMarksEnabled)
		{
			this.SetupSkidmarks();
		}
		this.SetupCameras();
		// Grip stays at 0.5 until StartRace applies CalculatedGripFactor.
		this.NulledGripFactor();
	}

	/// <summary>
	/// Places the gear, speed and RPM labels relative to TachometerRect, and the race time and gap
	/// labels at fixed offsets from the screen corner. Small resolutions replace the 64-pixel boxes
	/// with sizes scaled from the screen width and height.
	/// </summary>
	public void SetupGUIBoxes()
	{
		Rect tachometerRect = TachometerController.TachometerRect;
		float boxWidth = 64f;
		float boxHeight = 64f;
		this.GearBoxRect = new Rect(tachometerRect.xMin - 50f, tachometerRect.yMin + 70f, boxWidth, boxHeight);
		this.SpeedBoxRect = new Rect(tachometerRect.xMin - 105f, tachometerRect.yMin + 130f, boxWidth * 2f, boxHeight);
		this.RPMBoxRect = new Rect(tachometerRect.xMin - 105f, tachometerRect.yMin + 130f + 64f, boxWidth * 2f, boxHeight);
		this.RaceTimeBoxRect = new Rect(15f, 70f, boxWidth * 2f, boxHeight);
		this.OutrunningMeterBoxRect = new Rect(15f, 130f, boxWidth * 2f, boxHeight);
		if (ScreenValues.SmallResolution)
		{
			boxHeight = 0.08f * Screen.width;
			boxWidth = 0.133f * Screen.height;
			this.GearBoxRect = new Rect(tachometerRect.xMin - 30f, tachometerRect.yMin + 70f, boxWidth * 1.2f, boxHeight * 1.2f);
			this.SpeedBoxRect = new Rect(tachometerRect.xMin - 72f, tachometerRect.yMin + 110f, boxWidth * 2f, boxHeight);
			this.RPMBoxRect = new Rect(tachometerRect.xMin - 72f, tachometerRect.yMin + 110f + 40f, boxWidth * 2f, boxHeight);
			this.RaceTimeBoxRect = new Rect(15f, 60f, boxWidth * 2f, boxHeight);
			this.OutrunningMeterBoxRect = new Rect(15f, 100f, boxWidth * 2f, boxHeight);
		}
	}

	/// <summary>
	/// HalfMile scenes have four street-light groups and other race types have two. A missing group
	/// is skipped.
	/// </summary>
	private void StaticBatchingStreetLights()
	{
		int groupCount = (RaceController.RaceType != RaceDistanceTypeE.HalfMile) ? 2 : 4;
		List<GameObject> streetLights = new List<GameObject>();
		List<GameObject> lightBlobs = new List<GameObject>();
		for (int i = 0; i < groupCount; i++)
		{
			GameObject lightsGroup = GameObject.Find("StreetLightsGroup" + (i + 1));
			if (lightsGroup != null)
			{
				// childCount is read once, before the loop. Each reparented blob is appended to
				// the group's child list, so indices below this count still point at the original
				// lights.
				int childCount = lightsGroup.transform.childCount;
				for (int j = 0; j < childCount; j++)
				{
					Transform child = lightsGroup.transform.GetChild(j);
					// Every light must have at least one child, because GetChild(0) throws
					// otherwise.
					Transform blob = child.GetChild(0);
					blob.parent = child.parent;
					streetLights.Add(child.gameObject);
					lightBlobs.Add(blob.gameObject);
				}
			}
		}
		// The light meshes and their blobs are combined under two separate roots, so each set
		// batches on its own.
		if (streetLights.Count != 0)
		{
			StaticBatchingUtility.Combine(streetLights.ToArray(), new GameObject("StreetLightsParent"));
			StaticBatchingUtility.Combine(lightBlobs.ToArray(), new GameObject("StreetLightBlobsParent"));
		}
	}

	/// <summary>
	/// On Android the mobile controller is used and the axis controller is disabled. On other
	/// platforms the existing AxisCarController is used. ABS, ESP and TCS are then switched on for
	/// whichever controller was chosen.
	/// </summary>
	private void InitializeController()
	{
		AxisCarController axisCarController = this.GO.GetComponent<AxisCarController>();
		MobileCarController mobileCarController = this.GO.GetComponent<MobileCarController>();
		if (Application.platform == RuntimePlatform.Android)
		{
			if (mobileCarController == null)
			{
				this.CurrentController = this.GO.AddComponent<MobileCarController>();
			}
			axisCarController.enabled = false;
		}
		else
		{
			this.CurrentController = axisCarController;
		}
		this.CurrentController.ABS = true;
		this.CurrentController.ESP = true;
		this.CurrentController.TCS = true;
	}

	private void SetupDrivetrainParameters()
	{
		RaceData raceData = RaceController.CalculatedRaceData;
		// Peak power RPM rises 500 per power level. Level 3 gives 7000, so maxRPM becomes 7500 and
		// engineInertiaMin becomes 0.19 + 2×0.07 = 0.33.
		float peakPowerRPM = 5500 + raceData.PowerLevel * 500;
		if (this.RivalCarBool)
		{
			this.CalculatedGripFactor = 1f;
			this.DrivetrainControl.maxPower = raceData.RivalCarPower;
			// The rival's nitro boost is 0.075 per level of upgrade slot 4; level 2 gives 0.15.
			this.N2OPowerMultiply = raceData.RivalUpgradesLevels[4] * 0.075f;
		}
		else
		{
			// Upgrade slot 5 adds 0.1 grip per level and slot 4 removes 0.03 per level. Levels 2
			// and 3 give 1 + 0.2 − 0.09 = 1.11.
			this.CalculatedGripFactor = 1f + this.CarInformation.UpgradesLevels[5] * 0.1f - this.CarInformation.UpgradesLevels[4] * 0.03f;
			// Slot 4 also adds 4% power per level, so a base of 200 at level 3 becomes 224.
			this.DrivetrainControl.maxPower = this.CarInformation.WithUpgradeParameters[0] + this.CarInformation.WithUpgradeParameters[0] * this.CarInformation.UpgradesLevels[4] * 0.04f;
			this.N2OPowerMultiply = this.CarInformation.WithUpgradeParameters[3] - 1f;
		}
		// More power gives a deeper start offset: 224 moves StartZLocalMax from −0.7 to −0.924,
		// which Update then eases back to zero after the launch.
		this.StartZLocalMax -= this.DrivetrainControl.maxPower / 1000f;
		Debug.Log(this.StartZLocalMax);
		int gearsCount = this.GearCounts + 1;
		// Only 5- and 6-gear cars get new ratio tables; any other count keeps the Drivetrain's
		// existing ratios. Each table lists reverse, neutral, then the forward gears, matching the
		// gear numbering used elsewhere.
		if (gearsCount == 5)
		{
			this.DrivetrainControl.gearRatios = new float[]
			{
				-2.66f,
				0f,
				2.66f,
				1.91f,
				1.39f,
				1f,
				0.71f
			};
			this.DrivetrainControl.finalDriveRatio = 5.5f;
		}
		else if (gearsCount == 6)
		{
			this.DrivetrainControl.gearRatios = new float[]
			{
				-3.5f,
				0f,
				3.5f,
				2.1f,
				1.4f,
				1.1f,
				0.9f,
				0.75f
			};
			this.DrivetrainControl.finalDriveRatio = 5f;
		}
		this.DrivetrainControl.maxRPM = peakPowerRPM + 500f;
		this.DrivetrainControl.maxPowerRPM = peakPowerRPM;
		this.DrivetrainControl.engineInertiaMin = 0.19f + (raceData.PowerLevel - 1) * 0.07f;
		this.DrivetrainControl.shiftDownRPM = 3000f;
		this.DrivetrainControl.shiftSpeed = 0.05f;
		this.DrivetrainControl.clutchMaxTorque = 0f;
	}

	/// <summary>
	/// The object's scale is zero, so pixelInset alone sets the pedal's size in screen pixels. That
	/// rectangle is copied into PedalGasRect, which Update hit-tests against Input.mousePosition.
	/// </summary>
	private void SetupPedals()
	{
		GameObject pedalGasGO = new GameObject("PedalGasGO");
		pedalGasGO.transform.position = new Vector3(0f, 0f, 1f);
		pedalGasGO.transform.localScale = new Vector3(0f, 0f, 0f);
		this.PedalGasGUITexture = pedalGasGO.AddComponent<GUITexture>();
		this.PedalGasGUITexture.pixelInset = new Rect(15f, 60f, 0.1f * Screen.width, 0.2f * Screen.width);
		this.PedalGasGUITexture.texture = (Texture)Resources.Load("pedal_gas", typeof(Texture));
		this.PedalGasGUITexture.color = new Color(0.2f, 0.2f, 0.2f, 0.3f);
		this.PedalGasRect = this.PedalGasGUITexture.pixelInset;
	}

	private void SetupSkidmarks()
	{
		// Loads the prefab, then places an instantiated copy at the origin and hands it to
		// CarDynamics.
		Skidmarks skidmarksPrefab = ((GameObject)Resources.Load("SkidMarks", typeof(GameObject))).GetComponent<Skidmarks>();
		this.DynamicsControl.skidmarks = (Skidmarks)UnityEngine.Object.Instantiate(skidmarksPrefab, Vector3.zero, Quaternion.identity);
	}

	private void DestructSkidmarks()
	{
		this.DynamicsControl.skidmarks.skidEnabled = false;
	}

	private void NulledGripFactor()
	{
		this.DynamicsControl.gripFactor = 0.5f;
	}

	public float CalculateFrontBumberZ()
	{
		// The world-space front edge of the body renderer's bounds.
		return this.CarInformation.BodyGO.renderer.bounds.max.z;
	}

	/// <summary>
	/// Only empty anchor objects parented to the car are created here, with no Camera component.
	/// The bumper and external anchors scale with the body bounds; the rest use fixed offsets and
	/// angles.
	/// </summary>
	private void SetupCameras()
	{
		Bounds bounds = this.CarInformation.BodyGO.renderer.bounds;
		this.CreateCamera("Front_Bumper", new Vector3(0f, bounds.size.y * 0.7f, bounds.size.z / 2f), new Vector3(0f, 0f, 0f));
		this.CreateCamera("External", new Vector3(0f, bounds.size.y * 1.5f, -bounds.size.z * 0.85f), new Vector3(20f, 0f, 0f));
		this.CreateCamera("Left_Front", new Vector3(-2.139665f, 1.205682f, 3.82474f), new Vector3(15.38181f, 150.7744f, 0.9389631f));
		this.CreateCamera("Left_Rear", new Vector3(-1.7791979f, 1.332942f, -3.573364f), new Vector3(18.57757f, 39.57095f, 1.239652f));
		this.CreateCamera("Top_Center", new Vector3(0f, 7.009172f, -5f), new Vector3(54.25217f, 0f, 0f));
		this.CreateCamera("Rear_Bumper", new Vector3(0f, bounds.size.y * 0.7f, -bounds.size.z / 2f), new Vector3(0f, 180f, 0f));
	}

	public void StartRaceAnimationEndHandle()
	{
		// The flag makes this run once per race, whether a tap or the timer ends the intro.
		// CleanData clears it again.
		if (!CarDragControllerClass.StartAnimationStopped)
		{
			CarDragControllerClass.StartAnimationStopped = true;
			RaceController.ButtonsGUITextures[1].enabled = true;
			CarDragControllerClass.CurrentCamera.transform.root.animation.Stop();
			// The pedal is created before BuildTutorials because the gas tutorial is anchored to
			// PedalGasRect.
			this.SetupPedals();
			// Camera 0 is used unless the settings ask for the saved camera.
			int camera = 0;
			if (Configuration.Data.ChangeDefaultCamera)
			{
				camera = Configuration.Data.SavedCamera;
			}
			CarDragControllerClass.CarCamerasComponent.SetCamera(camera);
			TachometerController.HideTachometer(true);
			this.BuildTutorials();
			RaceController.CameraPerfomance();
		}
	}

	private void BuildTutorials()
	{
		// The first race ever always turns the tutorials on.
		if (!Configuration.Data.NotFirstRace)
		{
			Configuration.Data.NotFirstRace = true;
			StaticRaceController.BeforeRaceData.Tutorial = true;
		}
		if (StaticRaceController.BeforeRaceData.Tutorial)
		{
			CarDragControllerClass.GasTutorial = new TutorialZone(Configuration.LangDictionary["TutorialGas"], this.PedalGasRect, new Rect(-1f, 0.5f, 0.2f, 2.2f));
			CarDragControllerClass.GasTutorial.Build();
			// The shift tutorial points at the first tachometer button and stays hidden until
			// StartRace shows its rectangle.
			CarDragControllerClass.ShiftTutorial = new TutorialZone(Configuration.LangDictionary["TutorialShift"], this.TachometerControl.TachometerButtons[0], new Rect(1f, 0.4f, 0.25f, 2.2f));
			CarDragControllerClass.ShiftTutorial.Build();
			CarDragControllerClass.ShiftTutorial.ShowRect(false);
		}
	}

	private void CreateCamera(string _name, Vector3 _position, Vector3 _rotation)
	{
		GameObject cameraPositionGO = new GameObject("Main_Camera_" + _name);
		cameraPositionGO.transform.parent = this.TF;
		cameraPositionGO.transform.localPosition = _position;
		cameraPositionGO.transform.localEulerAngles = _rotation;
	}

	private void IntervalUpdate()
	{
		// Runs every UPDATE_GUI_INTERVAL seconds, not every frame, and builds the strings that
		// OnGUI draws. Until this car finishes, the clock shows the live race time.
		this.CurrentRPMString = this.CurrentRPM.ToString();
		this.CurrentSpeedString = ReturnFormat.Speed(this.CurrentSpeed, FormatPostfixTypeE.LCD);
		this.CurrentRaceTimeString = ReturnFormat.Time((this.FinishTime == 0f) ? CarDragControllerClass.RaceTime : this.FinishTime, FormatPostfixTypeE.None);
		int gear = this.DrivetrainControl.gear;
		// Gear 0 shows "R", gear 1 shows "H", and gear 2 and up show gear − 1, so first gear
		// displays as "1".
		switch (gear)
		{
		case 0:
			this.CurrentGearString = "R";
			break;
		case 1:
			this.CurrentGearString = "H";
			break;
		default:
			this.CurrentGearString = (gear - 1).ToString();
			break;
		}
		// The gap text stops updating once either car finishes. A "+" prefix appears only when
		// this car is ahead.
		if (!this.RaceEndBool && !this.RivalDragController.RaceEndBool)
		{
			this.CurrentSeparationDistance = ((this.SeparationDistance <= 0f) ? string.Empty : "+") + ReturnFormat.Distance(this.SeparationDistance, FormatPostfixTypeE.LCD);
		}
		// The flare fades as the gap grows: a 20 m gap gives 0.6 × 0.5 = 0.3. Any gap of 30 m or
		// more is held at 0.15.
		float flareAlpha = 0.6f * (1f - Mathf.Abs(this.SeparationDistance) / 40f);
		if (flareAlpha <= 0.15f)
		{
			flareAlpha = 0.15f;
		}
		CarDragControllerClass.RivalFlareAlpha = flareAlpha;
	}

	public void N2OActivate(bool _activate)
	{
		// Activation adds N2OPowerMultiply to the power multiplier and deactivation subtracts it.
		// This line runs before the multiplier is zeroed below, so the same amount is removed as
		// was added.
		this.DrivetrainControl.powerMultiplier += this.N2OPowerMultiply * ((!_activate) ? -1 : 1);
		this.CarInformation.EnableNitro(_activate);
		if (_activate)
		{
			this.N2OTime = 3f;
			this.N2OMoment.Time = CarDragControllerClass.RaceTime;
			this.N2OMoment.Speed = this.CurrentSpeed;
			this.N2OMoment.RPM = this.CurrentRPM;
		}
		else
		{
			// Zeroing the boost makes nitro single-use: the rival check in Update and the player's
			// N2O button both need it to be above zero.
			this.N2OPowerMultiply = 0f;
		}
	}

	/// <summary>
	/// Sets the shared start flags, so it affects both cars. CarsDragControllers must hold two
	/// controllers.
	/// </summary>
	public void StartRace()
	{
		CarDragControllerClass.RaceStartBool = true;
		// A nonzero RaceStartTime is what the rival's shift and nitro checks in Update treat as
		// "race started".
		CarDragControllerClass.RaceStartTime = Time.time;
		this.TLController = null;
		RaceController.StartStoppedPlane.active = false;
		CarDragControllerClass.PedalGasControlsEnabled = false;
		UnityEngine.Object.Destroy(this.PedalGasGUITexture.gameObject);
		if (this.N2OPowerMultiply > 0f)
		{
			RaceController.CreateN2OButton();
		}
		for (int i = 0; i < 2; i++)
		{
			CarDragControllerClass carDragControllerClass = CarDragControllerClass.CarsDragControllers[i];
			carDragControllerClass.CurrentController.autoThrottle = true;
			carDragControllerClass.CurrentController.handbrake = false;
			// Both cars get the grip factor of the instance StartRace is called on.
			carDragControllerClass.DynamicsControl.gripFactor = this.CalculatedGripFactor;
			carDragControllerClass.DynamicsControl.UpdateCarParameters();
			carDragControllerClass.AfterStartZOffset = true;
			// Starts the launch offset at this car's negative StartZLocalMax, which Update eases
			// back to zero.
			carDragControllerClass.ZLocalPosition = carDragControllerClass.StartZLocalMax;
		}
		if (CarDragControllerClass.GasTutorial != null)
		{
			CarDragControllerClass.GasTutorial.ReplaceText(Configuration.LangDictionary["TutorialGasAfterStart"]);
		}
		if (CarDragControllerClass.ShiftTutorial != null)
		{
			CarDragControllerClass.ShiftTutorial.ShowRect(true);
		}
	}

	/// <summary>
	/// Shows the results window and clears the menu's user car reference.
	/// </summary>
	public void RaceEnd()
	{
		if (!Configuration.Data.NotFirstRace)
		{
			Configuration.Data.NotFirstRace = true;
		}
		RaceController.HideAllRaceGUIElements(false);
		this.RaceControllerClass.AfterRaceResultsWindow();
		MenuController.UserCarController = null;
	}

	public void StartRaceAnimationHandler()
	{
		// Counts down only while positive, so CleanData's −1 leaves it inert until the constructor
		// sets 9 again.
		if (CarDragControllerClass.StartCameraAnim > 0f)
		{
			CarDragControllerClass.StartCameraAnim -= Time.deltaTime;
			if (Input.GetMouseButtonDown(0) || CarDragControllerClass.StartCameraAnim <= 0f)
			{
				CarDragControllerClass.CarCamerasComponent.enabled = true;
				this.StartRaceAnimationEndHandle();
			}
		}
	}

	public void Update()
	{
		if (!this.RivalCarBool)
		{
			this.TachometerControl.Update();
			if (this.TLController != null && !CarDragControllerClass.RaceStartBool)
			{
				this.TLController.Update();
			}
			if (CarDragControllerClass.GasTutorial != null)
			{
				// Edge detection: the tutorial rectangle is toggled only on frames where the
				// pressed state changes.
				CarDragControllerClass.PressGasPedal = false;
				if (this.PedalGasRect.Contains(Input.mousePosition) && Input.GetMouseButton(0))
				{
					CarDragControllerClass.PressGasPedal = true;
				}
				if (CarDragControllerClass.PressGasPedal != CarDragControllerClass.PrePressGasPedal)
				{
					CarDragControllerClass.GasTutorial.ShowRect(CarDragControllerClass.PressGasPedal);
				}
				CarDragControllerClass.PrePressGasPedal = CarDragControllerClass.PressGasPedal;
			}
			// Touches count only inside the pedal rectangle. The first press starts the countdown
			// and releases the auto-brake, each press throttles, and a release inside the
			// rectangle lets go.
			if (CarDragControllerClass.PedalGasControlsEnabled && this.PedalGasRect.Contains(Input.mousePosition))
			{
				if (Input.GetMouseButtonDown(0))
				{
					if (!this.TLController.StartTheCountDownState)
					{
						this.TLController.StartTheCountDown();
						this.CurrentController.autoBrake = false;
					}
					this.CurrentController.autoThrottle = true;
					this.ChangePedalGasColorAlpha(0.6f);
				}
				if (Input.GetMouseButtonUp(0))
				{
					this.CurrentController.autoThrottle = false;
					this.ChangePedalGasColorAlpha(0.3f);
				}
			}
			this.StartRaceAnimationHandler();
		}
		if (this.RivalCarBool && this.SwitchTime > 0f)
		{
			// Rival shift cooldown.
			this.SwitchTime -= Time.deltaTime;
		}
		if (this.N2OTime > 0f)
		{
			this.N2OTime -= Time.deltaTime;
			if (!this.RivalCarBool)
			{
				// The N2O button fades from 1 to 0 over the 3-second boost, and is held at 0 if
				// the timer overshoots.
				float buttonAlpha = this.N2OTime / 3f;
				RaceController.ChangeN2OButtonAlpha((buttonAlpha < 0f) ? 0f : buttonAlpha);
			}
			if (this.N2OTime <= 0f)
			{
				this.N2OActivate(false);
			}
		}
		if (!this.RivalCarBool)
		{
			if (this.UpdateGUITime > 0f)
			{
				this.UpdateGUITime -= Time.deltaTime;
			}
			else
			{
				this.IntervalUpdate();
				this.UpdateGUITime = CarDragControllerClass.UPDATE_GUI_INTERVAL;
			}
			// Only the player instance writes the shared clock. Before the start, RaceStartTime is
			// 0, so this value equals Time.time.
			CarDragControllerClass.RaceTime = Time.time - CarDragControllerClass.RaceStartTime;
		}
		// velo is in m/s; ×3.6 gives km/h, so 25 m/s shows 90.
		this.CurrentSpeed = Mathf.Round(this.DrivetrainControl.velo * 3.6f);
		this.CurrentRPM = Mathf.Round(this.DrivetrainControl.rpm);
		if (!this.RivalCarBool)
		{
			// Blur is off below 100 km/h. Above that it is speed/300, so 150 km/h gives 0.5, and
			// it is capped at 0.9. Once the finish camera is active, blur is no longer changed
			// here.
			float blurAmount = this.CurrentSpeed / 300f;
			if (this.CurrentSpeed < 100f)
			{
				CarDragControllerClass.BlurControl.enabled = false;
			}
			else if (!CarDragControllerClass.FinishCamera)
			{
				CarDragControllerClass.BlurControl.enabled = true;
				if (blurAmount > 0.9f)
				{
					blurAmount = 0.9f;
				}
				CarDragControllerClass.BlurControl.blurAmount = blurAmount;
			}
		}
		// Rival nitro fires once after the start, when the race time passes RivalN2OTime, no boost
		// is running and a boost amount remains.
		if (CarDragControllerClass.RaceStartTime > 0f && this.RivalCarBool && CarDragControllerClass.RaceTime > this.RivalN2OTime && this.N2OTime == 0f && this.N2OPowerMultiply > 0f)
		{
			this.N2OActivate(true);
		}
		if (this.CurrentSpeed > this.MaximumSpeed)
		{
			this.MaximumSpeed = this.CurrentSpeed;
		}
		this.CoveredDistance = this.TF.position.z - this.StartPositionZ;
		// Rounded to 0.1 m; positive means this car is ahead.
		this.SeparationDistance = (float)Math.Round(this.TF.position.z - this.RivalTF.position.z, 1);
		float distancePastFinish = this.CoveredDistance - this.TotalDistance;
		// Within 30 m of the finish, the player's view switches once to the fixed finish camera.
		// The CarCamerasComponent.enabled check stops it from repeating.
		if (distancePastFinish >= -30f)
		{
			if (!this.RivalCarBool && CarDragControllerClass.CarCamerasComponent.enabled)
			{
				CarDragControllerClass.CarCamerasComponent.enabled = false;
				RaceController.CameraPerfomance(true);
				CarDragControllerClass.CurrentCamera.transform.parent.animation.Stop();
				CarDragControllerClass.CurrentCamera.transform.root.animation.Stop();
				CarDragControllerClass.FinishCamera = true;
				CarDragControllerClass.CurrentCamera.transform.position = CarDragControllerClass.FinishCameraPositionGO.transform.position;
				CarDragControllerClass.CurrentCamera.transform.rotation = CarDragControllerClass.FinishCameraPositionGO.transform.rotation;
				CarDragControllerClass.BlurControl.enabled = false;
			}
			// Finishing counts only after the start and only once. The first car across sets
			// Winner; the second sets OfficialRaceEndBool.
			if (CarDragControllerClass.RaceStartBool && distancePastFinish > 0f && !this.RaceEndBool)
			{
				this.CurrentController.autoThrottle = false;
				this.CurrentController.autoBrake = true;
				this.FinishTime = CarDragControllerClass.RaceTime;
				this.RaceEndBool = true;
				if (this.RivalDragController.RaceEndBool)
				{
					CarDragControllerClass.OfficialRaceEndBool = true;
				}
				else
				{
					this.Winner = true;
				}
			}
		}
		if (this.RivalCarBool)
		{
			// gear − 2 maps first gear to index 0. Outside the per-gear table the margin stays at
			// 500.
			int gearIndex = this.DrivetrainControl.gear - 2;
			int shiftRPMMargin = 500;
			if (gearIndex >= 0 && gearIndex < this.GearCounts)
			{
				shiftRPMMargin = this.RivalNecessaryRPM[gearIndex];
			}
			// SWITCH_TIME_DELAY is both the minimum race time before the first rival shift and the
			// cooldown between shifts.
			if (this.SwitchTime <= 0f && CarDragControllerClass.RaceStartTime != 0f && CarDragControllerClass.RaceTime > CarDragControllerClass.SWITCH_TIME_DELAY && this.MaximumRPM - this.CurrentRPM <= shiftRPMMargin)
			{
				this.SwitchGearUser(GearStateE.Good);
				this.CurrentController.gearUp = true;
				this.SwitchTime = CarDragControllerClass.SWITCH_TIME_DELAY;
				// A shift sets a +1 body offset, which eases back to zero below.
				this.ZLocalPosition = CarDragControllerClass.ShiftZLocalMax;
				this.AfterShiftZOffset = true;
			}
		}
		if (this.ZLocalPosition != 0f)
		{
			this.RecoveryZTime += Time.deltaTime;
			if (this.AfterShiftZOffset)
			{
				// After a shift, the offset falls linearly from 1 to 0 over RecoveryZTimeMax; with
				// 0.2 it is 0.5 at 0.1 s.
				this.ZLocalPosition = CarDragControllerClass.ShiftZLocalMax - CarDragControllerClass.ShiftZLocalMax * (this.RecoveryZTime / this.RecoveryZTimeMax);
			}
			else if (this.AfterStartZOffset)
			{
				// After the start, the offset rises from StartZLocalMax to 0 over three times
				// RecoveryZTimeMax. From −0.924 over 0.6 s, it is −0.462 at 0.3 s.
				this.ZLocalPosition = this.StartZLocalMax + -this.StartZLocalMax * (this.RecoveryZTime / (this.RecoveryZTimeMax * 3f));
			}
			// Once the offset crosses zero in its recovery direction, it is clamped to 0 and the
			// timer and both flags are cleared.
			if ((this.AfterShiftZOffset && this.ZLocalPosition <= 0f) || (this.AfterStartZOffset && this.ZLocalPosition >= 0f))
			{
				this.ZLocalPosition = 0f;
				this.RecoveryZTime = 0f;
				this.AfterShiftZOffset = false;
				this.AfterStartZOffset = false;
			}
			this.DynamicsControl.zlocalPosition = this.ZLocalPosition;
			this.DynamicsControl.UpdateCarParameters();
		}
		for (int i = 0; i < 2; i++)
		{
			SpeedIntervalInfoStruct speedIntervalInfoStruct = this.SpeedIntervals[i];
			if (speedIntervalInfoStruct.Time == 0f)
			{
				// Speed is compared in mph (km/h × 0.62), so the 60 mph threshold is reached at 97
				// km/h.
				if (this.CurrentSpeed * CarDragControllerClass.KMH_TO_MPH >= CarDragControllerClass.IntervalSpeedMH[i])
				{
					speedIntervalInfoStruct.Time = CarDragControllerClass.RaceTime;
					speedIntervalInfoStruct.Distance = this.CoveredDistance;
				}
				// The loop stops at the first entry whose Time is still 0, so thresholds are
				// checked in table order, one per frame.
				break;
			}
		}
		for (int j = 0; j < 7; j++)
		{
			DistanceIntervalInfoStruct distanceIntervalInfoStruct = this.DistanceIntervals[j];
			if (distanceIntervalInfoStruct.Time == 0f)
			{
				// The entry at LastDistanceInterval uses the measured TotalDistance instead of its
				// table distance, so the final split lines up with the real finish line.
				if (this.CoveredDistance >= ((j != CarDragControllerClass.LastDistanceInterval) ? CarDragControllerClass.IntervalDistanceMeter[j] : this.TotalDistance))
				{
					distanceIntervalInfoStruct.Time = CarDragControllerClass.RaceTime;
					distanceIntervalInfoStruct.Speed = this.CurrentSpeed;
				}
				break;
			}
		}
		// The results appear on a race failure, or 1 second after the player finished once both
		// cars are done.
		if (CarDragControllerClass.FailureRace || (CarDragControllerClass.OfficialRaceEndBool && !this.RivalCarBool && this.FinishTime != 0f && CarDragControllerClass.RaceTime - this.FinishTime >= 1f))
		{
			if (CarDragControllerClass.ShowGUIInformationState)
			{
				this.RaceEnd();
			}
		}
	}

	/// <summary>
	/// Called before the gear changes, so it records the gear being left. Nothing is recorded after
	/// this car finishes, or when shifting out of the top gear, which has no slot.
	/// </summary>
	public void SwitchGearUser(GearStateE _state)
	{
		if (!this.RaceEndBool)
		{
			int gear = this.DrivetrainControl.gear;
			if (gear >= 2 && gear - 2 < this.GearsIntervals.Length)
			{
				int gearIndex = gear - 2;
				this.GearsIntervals[gearIndex].Time = CarDragControllerClass.RaceTime;
				this.GearsIntervals[gearIndex].Speed = this.CurrentSpeed;
				this.GearsIntervals[gearIndex].RPM = this.CurrentRPM;
				this.GearsIntervals[gearIndex].State = _state;
				if (_state == GearStateE.Perfect)
				{
					// Each perfect shift adds 0.02 to the power multiplier, and the bonuses
					// accumulate.
					this.DrivetrainControl.powerMultiplier += 0.02f;
				}
			}
		}
	}

	private void ChangePedalGasColorAlpha(float _alpha)
	{
		// Color is a struct, so it is copied, changed and assigned back.
		Color color = this.PedalGasGUITexture.color;
		color.a = _alpha;
		this.PedalGasGUITexture.color = color;
	}

	public void OnGUI()
	{
		// Gear, speed and RPM appear after the intro ends. The time and gap appear after the
		// start. Tutorials draw while this car is still racing and the intro timer has run out.
		if (CarDragControllerClass.ShowGUIInformationState)
		{
			if (CarDragControllerClass.StartAnimationStopped)
			{
				GUI.Label(this.GearBoxRect, this.CurrentGearString, CarDragControllerClass.GearLabelStyle);
				GUI.Label(this.SpeedBoxRect, this.CurrentSpeedString, CarDragControllerClass.SpeedLabelStyle);
				GUI.Label(this.RPMBoxRect, this.CurrentRPMString, CarDragControllerClass.RPMLabelStyle);
			}
			if (CarDragControllerClass.RaceStartBool)
			{
				GUI.Label(this.RaceTimeBoxRect, this.CurrentRaceTimeString, CarDragControllerClass.SpeedLabelStyle);
				GUI.Label(this.OutrunningMeterBoxRect, this.CurrentSeparationDistance, CarDragControllerClass.SpeedLabelStyle);
			}
			if (!this.RaceEndBool && CarDragControllerClass.StartCameraAnim <= 0f)
			{
				// If PressGasPedal is true, GasTutorial is non-null, because Update sets that flag
				// only while the tutorial exists and CleanData clears both.
				if ((CarDragControllerClass.GasTutorial != null && !CarDragControllerClass.RaceStartBool) || CarDragControllerClass.PressGasPedal)
				{
					CarDragControllerClass.GasTutorial.OnGUI();
				}
				if (CarDragControllerClass.ShiftTutorial != null)
				{
					CarDragControllerClass.ShiftTutorial.OnGUI();
				}
			}
		}
	}

	/// <summary>
	/// Clears the shared static flags and this car's results for a new race. Since the flags are
	/// static, calling it on either car resets state for both.
	/// </summary>
	public void CleanData()
	{
		CarDragControllerClass.FailureRace = false;
		CarDragControllerClass.EngineOverheating = false;
		this.CheckFailureTime = CarDragControllerClass.CHECK_FAILURE_INTERVAL;
		this.CheckFailureDistance = 0f;
		CarDragControllerClass.PedalGasControlsEnabled = true;
		CarDragControllerClass.RaceStartBool = false;
		CarDragControllerClass.OfficialRaceEndBool = false;
		CarDragControllerClass.StartAnimationStopped = false;
		CarDragControllerClass.ShowGUIInformationState = true;
		CarDragControllerClass.RaceTime = 0f;
		CarDragControllerClass.RaceStartTime = 0f;
		CarDragControllerClass.StartCameraAnim = -1f;
		CarDragControllerClass.FinishCamera = false;
		CarDragControllerClass.ForceWheelVisibleRot = false;
		CarDragControllerClass.ForceWheelVisibleLine = false;
		for (int i = 0; i < this.SpeedIntervals.Length; i++)
		{
			this.SpeedIntervals[i] = new SpeedIntervalInfoStruct();
		}
		for (int j = 0; j < this.DistanceIntervals.Length; j++)
		{
			this.DistanceIntervals[j] = new DistanceIntervalInfoStruct();
		}
		CarDragControllerClass.ShiftTutorial = null;
		CarDragControllerClass.GasTutorial = null;
		CarDragControllerClass.PressGasPedal = false;
		this.Winner = false;
		this.RaceEndBool = false;
		this.MaximumSpeed = 0f;
		this.FinishTime = 0f;
		this.SeparationDistance = 0f;
		this.CoveredDistance = 0f;
	}

	/// <summary>
	/// Body offset applied just after a rival upshift.
	/// </summary>
	public const float ShiftZLocalMax = 1f;

	/// <summary>
	/// Used to compare km/h against the mph thresholds in IntervalSpeedMH.
	/// </summary>
	private static readonly float KMH_TO_MPH = 0.62f;

	private static readonly float METER_TO_FOOT = 3.33f;

	private static readonly float UPDATE_GUI_INTERVAL = 0.08f;

	/// <summary>
	/// Shared race clock, written by the player instance and read by both cars.
	/// </summary>
	public static float RaceTime = 0f;

	private float UpdateGUITime = CarDragControllerClass.UPDATE_GUI_INTERVAL;

	private string CurrentSpeedString = string.Empty;

	private string CurrentGearString = "H";

	private string CurrentRPMString = string.Empty;

	private string CurrentRaceTimeString = "0.0";

	/// <summary>
	/// Per-car launch offset, made more negative by maxPower in SetupDrivetrainParameters.
	/// </summary>
	public float StartZLocalMax = -0.7f;

	/// <summary>
	/// Duration in seconds of the shift-offset recovery; the start recovery takes three times as
	/// long.
	/// </summary>
	public float RecoveryZTimeMax = 0.2f;

	private static readonly float SWITCH_TIME_DELAY = 1f;

	private static readonly float CHECK_FAILURE_INTERVAL = 2.5f;

	public static GUIStyle GearLabelStyle;

	public static GUIStyle SpeedLabelStyle;

	public static GUIStyle RPMLabelStyle;

	public static Camera CurrentCamera;

	public static bool ShowGUIInformationState;

	public readonly int GearCounts;

	public float FinishTime;

	public int Index;

	public Drivetrain DrivetrainControl;

	public CarController CurrentController;

	private string CurrentSeparationDistance = "0m";

	public static float RivalFlareAlpha = 0.6f;

	public static bool FailureRace = false;

	public static bool EngineOverheating = false;

	/// <summary>
	/// Speed-split thresholds in mph.
	/// </summary>
	public static float[] IntervalSpeedMH = new float[]
	{
		60f,
		100f
	};

	/// <summary>
	/// Distance-split marks in meters; 402 and 804 are the quarter- and half-mile marks.
	/// </summary>
	public static float[] IntervalDistanceMeter = new float[]
	{
		20f,
		100f,
		200f,
		300f,
		402f,
		600f,
		804f
	};

	private static bool PedalGasControlsEnabled = true;

	private static bool SkidMarksEnabled = false;

	public static bool ForceWheelVisibleRot = false;

	public static bool ForceWheelVisibleLine = false;

	/// <summary>
	/// StartRace reads indices 0 and 1.
	/// </summary>
	public static CarDragControllerClass[] CarsDragControllers;

	public static bool FinishCamera = false;

	private static GameObject FinishCameraPositionGO;

	public static bool OverrideStandartCamera = false;

	public Transform TF;

	public CurrentCarInfo CarInformation;

	private GameObject GO;

	private RaceController RaceControllerClass;

	public CarDynamics DynamicsControl;

	public SoundController SoundControl;

	public TachometerController TachometerControl;

	private TrafficLightController TLController;

	public Transform RivalTF;

	public CurrentCarInfo RivalCarInformation;

	public CarDragControllerClass RivalDragController;

	public static CarCameras CarCamerasComponent;

	private Vector3 StartPosition;

	private float StartPositionZ;

	public GUITexture PedalGasGUITexture;

	/// <summary>
	/// Seconds left in the intro; −1 means inactive.
	/// </summary>
	public static float StartCameraAnim = -1f;

	public static bool StartAnimationStopped = false;

	public static TutorialZone GasTutorial = null;

	public static TutorialZone ShiftTutorial = null;

	private Rect GearBoxRect;

	private Rect SpeedBoxRect;

	private Rect RPMBoxRect;

	private Rect RaceTimeBoxRect;

	private Rect OutrunningMeterBoxRect;

	private Rect PedalGasRect;

	public static bool PrePressGasPedal = false;

	public static bool PressGasPedal = false;

	public static float BuildTachTime = 0f;

	/// <summary>
	/// Seconds until the rival may shift again.
	/// </summary>
	private float SwitchTime;

	/// <summary>
	/// Seconds of nitro left; when it reaches zero, the boost is removed.
	/// </summary>
	private float N2OTime;

	/// <summary>
	/// Amount added to the power multiplier while nitro runs; it is zeroed after use.
	/// </summary>
	private float N2OPowerMultiply;

	public float SeparationDistance;

	private float CoveredDistance;

	private float TotalDistance;

	private TestAddBlobs BlobsControl;

	private Vector3 FLVector3;

	public float MaximumSpeed;

	/// <summary>
	/// Rounded km/h.
	/// </summary>
	private float CurrentSpeed;

	public static bool RaceStartBool;

	private float CurrentRPM;

	private float MaximumRPM;

	private float CalculatedGripFactor;

	private static bool OfficialRaceEndBool;

	/// <summary>
	/// Zero until StartRace runs.
	/// </summary>
	private static float RaceStartTime = 0f;

	private float CheckFailureTime;

	private float CheckFailureDistance;

	public SwitchsGearInfoStruct N2OMoment;

	public SwitchsGearInfoStruct[] GearsIntervals;

	public SpeedIntervalInfoStruct[] SpeedIntervals;

	public DistanceIntervalInfoStruct[] DistanceIntervals;

	/// <summary>
	/// Per-gear RPM margins below MaximumRPM at which the rival upshifts.
	/// </summary>
	private int[] RivalNecessaryRPM;

	public bool Winner;

	private bool RivalCarBool;

	/// <summary>
	/// Base rival nitro time, plus the random extra added in the constructor.
	/// </summary>
	private float RivalN2OTime = 3f;

	private bool RaceEndBool;

	public static MotionBlur BlurControl;

	/// <summary>
	/// Index into DistanceIntervals of the split timed at the real finish line.
	/// </summary>
	private static int LastDistanceInterval;

	/// <summary>
	/// Current body z offset passed to CarDynamics; 0 means no recovery is running.
	/// </summary>
	public float ZLocalPosition;

	public float RecoveryZTime;

	public bool AfterShiftZOffset;

	public bool AfterStartZOffset;
}
