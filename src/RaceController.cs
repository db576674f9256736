/*
 * Runs one two-car drag race scene, from setup to results. Start loads the race data from
 * StaticRaceController.BeforeRaceData, or a fixed Quick/Medium race when PowerLevel is 0 or less.
 * It then builds the static CarControllers pair (player at index 0, rival at index 1), links each
 * to the other and creates the pause and camera buttons. Update drives both controllers every
 * frame until RaceEnd is set. It also turns a mouse down/up pair into a button action and handles
 * N2O and Escape input. The static pause, restart, quit, N2O and camera methods all work on the
 * same CarControllers array, so they are only valid after Start has filled it. After the finish,
 * AfterRaceResultsWindow builds the three results pages and fills
 * StaticRaceController.AfterRaceData.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

//=============================//

public class SwitchsGearInfoStruct
{
	public GearStateE State;	//оценка переключения (хорошо/идеально/плохо/норма)

	/// <summary>
	/// A Time of 0 means the shift never happened: the results pages skip such entries and
	/// GenerateRewardsStrings leaves them out of the Shifts total.
	/// </summary>
	public float Time;	//время переключения
	public float Speed;	//скорость переключения
	public float RPM; //обороты перед переключением

	//-------------------//
}

//==================================//

public class DistanceIntervalInfoStruct
{
	public float Speed;	//скорость на определенной точке дистанции
	/// <summary>
	/// A Time of 0 means the checkpoint was not reached; the checkpoint page drops a row unless
	/// both cars have a nonzero Time there.
	/// </summary>
	public float Time;	//время достижения данного отрезка

	//-------------------//
}

//=================================//

public class SpeedIntervalInfoStruct
{
	/// <summary>
	/// Element 0 of SpeedIntervals is reported as the 0-60 acceleration and element 1 as the 0-100
	/// acceleration in AfterRaceData.
	/// </summary>
	public float Time;		//время разгона
	public float Distance;	//дистанция преодоления

	//-------------------//
}

//===============//
public class RaceController : MonoBehaviour
{
	/// <summary>
	/// Found by name in Start and then moved just past the front bumper that reaches farthest along
	/// z.
	/// </summary>
	[HideInInspector]
	public static GameObject StartStoppedPlane;
	
	[HideInInspector]
	public static RaceDistanceTypeE RaceType;

	/// <summary>
	/// Set in Start; its PowerLevel and PrizeCost later scale the reward sums in
	/// GenerateRewardsStrings.
	/// </summary>
	[HideInInspector]
	public static RaceData CalculatedRaceData;

	//-------------------//

	[HideInInspector]
	public static Camera CurrentCamera;

	/// <summary>
	/// Set by RestartAfterRace and read once by the next Start, which repaints the rival with
	/// SavedRivalColor and clears the flag, so a restart keeps the same rival colour.
	/// </summary>
	[HideInInspector]
	public static bool AfterRestart;	//перед стартом была нажата кнопка "Еще раз"

	[HideInInspector]
	public static Color SavedRivalColor;	//цвет машины соперника

	/// <summary>
	/// While true, Time.timeScale is 0 and car sounds are off, and both camera switching and N2O
	/// input are ignored.
	/// </summary>
	[HideInInspector]
	public static bool Pause;	//пауза во время заезда

	[HideInInspector]
	public static CarCameras CarCamerasComponent;	//вся информация о камерах на сцене

	//---------------------------//

	private static CarDragControllerClass[] CarControllers = new CarDragControllerClass[2];

	//-------------------//

	/*нажатые кнопки*/
	private Color[] ButtonsColors = {new Color(0.5f, 0.5f, 0.5f, 1f), new Color(0.3f, 0.3f, 0.3f, 1f)};
	
	/// <summary>
	/// Hold the pause (0) and camera (1) button areas, copied from their pixelInset in Start and
	/// hit-tested against Input.mousePosition in Update.
	/// </summary>
	private static Rect[] ButtonsRects = new Rect[2];

	[HideInInspector]
	public static GUITexture[] ButtonsGUITextures = new GUITexture[2];

	/// <summary>
	/// Index of the button pressed on mouse down, or -1 for none; the action fires only on the
	/// following mouse up.
	/// </summary>
	private int CurrentPush = -1;
	private Dictionary<string, string> Dict;

	//-------------------//

	/*NO2*/
	private static bool N2OEnable;
	/// <summary>
	/// Mouse clicks inside this rect trigger N2O only while N2OEnable is true.
	/// </summary>
	private static Rect N2OButtonRect;
	private static GUITexture N2OButtonGUITexture;

	//-------------------//

	[HideInInspector]
	public int CurCameraID;
	
	//-------------------//

	public GUIStyle GearLabelStyle;
	public GUIStyle SpeedLabelStyle;
	public GUIStyle RPMLabelStyle;

	//-------------------//

	private static bool RaceEnd = false;

	//======================//

	#region пре-инициализация
	// Use this for initialization
	void Start()
	{
		#region инициализируем статических контроллеров
		// Configuration and the static car state are set up first, because LangDictionary and
		// UserCurrentCar are read just below.
		Configuration.Init(GameModeE.Race);

		StaticCarsController.Init();
		#endregion

		//-------------------//

		RaceEnd = false;
		// Static fields keep their values between loads of the scene, so each Start resets these
		// flags; N2O becomes available only through CreateN2OButton.
		N2OEnable = false;
		Dict = Configuration.LangDictionary;

		GameObject CurUserCarGO = StaticCarsController.UserCurrentCar.CarGO;

		#region получаем информацию о камерах и подключаем их

		// The camera rig on the root object is retargeted to the player's car before anything else
		// uses it.
		CarCamerasComponent = transform.root.gameObject.GetComponent<CarCameras>();
		CarCamerasComponent.ChangeTarget(CurUserCarGO.transform);

		//текущая камера
		CurrentCamera = camera;

		#endregion

		#region слияние деревьев
		// Objects named Trees1 to Trees8 are looked up; GameObject.Find gives null for a missing
		// one, and batching runs only if Trees1 exists.
		int TreesCount = 8;	//количество объектов с деревьями

		GameObject[] TreesGO = new GameObject[TreesCount];
		for(int i=0; i<TreesCount; i++)
		{
			TreesGO[i] = GameObject.Find("Trees" + (i+1));
		}

		if(TreesGO[0] != null)
		{
			StaticBatchingUtility.Combine(TreesGO, new GameObject("TreesParent"));
		}
		#endregion

		#region разбираемся со статичными контроллерами
		CreateMenu.Destroy();
		#endregion

		//-------------------//

		#region инициализируем тахометр

		TachometerController.CurrentCamera = camera;

		#endregion

		//-------------------//

		#region инициализируем машины на сцене и контроллеры для них
		
		BeforeRaceInfoStruct BRInfo = StaticRaceController.BeforeRaceData;
		int RivalCtlID = 0;

		// A PowerLevel of 0 or less means the pre-race menus were bypassed, so fixed Quick/Medium
		// defaults are used. A Mode other than Career or Quick leaves CalculatedRaceData as it
		// was.
		if(BRInfo.PowerLevel > 0)
		{
			if(BRInfo.Mode == RaceModeTypeE.Career)
			{
				// In Career mode the rival car comes from the calculated race data, while in Quick
				// mode it is the rival chosen before the race.
				CalculatedRaceData = StaticRaceController.CalculateNextRaceInfo(BRInfo.Mode, BRInfo.Index, BRInfo.PowerLevel);
				RivalCtlID = CalculatedRaceData.RivalCarId;
			}
			else if(BRInfo.Mode == RaceModeTypeE.Quick)
			{
				CalculatedRaceData = StaticRaceController.CalculateNextRaceInfo(BRInfo.Mode, BRInfo.Index, BRInfo.PowerLevel, BRInfo.DifficultyType, BRInfo.RivalCarId);
				RivalCtlID = BRInfo.RivalCarId;
			}
		}
		else	//во время отладки (при запуске заезда без прохождения через предварительные меню)
		{
			CalculatedRaceData = StaticRaceController.CalculateNextRaceInfo(RaceModeTypeE.Quick, 1, 1, RaceDifficultyTypeE.Medium, 1);
			RivalCtlID = CalculatedRaceData.RivalCarId;
			// The result, a restart and the next race take this as the quick race it is.
			StaticRaceController.BeforeRaceData = new BeforeRaceInfoStruct() { Mode = RaceModeTypeE.Quick, Index = 1, PowerLevel = 1, DifficultyType = RaceDifficultyTypeE.Medium, RivalCarId = 1 };
		}

		RaceType = CalculatedRaceData.DistanceType;	//здесь как минимум закешируем тип дистанции

		//здесь и далее ведем работу непосредственно с автомобилями

		StaticCarsController.ChangeCar(RivalCtlID, "rival_car");

		//-------------------//

		CarControllers[0] = new CarDragControllerClass(this, StaticCarsController.UserCurrentCar, false);	//машина игрока (слева)
		CarControllers[1] = new CarDragControllerClass(this, StaticCarsController.RivalCurrentCar, true);	//машина соперника (справа, с инвертированной осью X)

		//-------------------//

		MenuController.UserCarController = CarControllers[0];

		// GUIStyle is a reference type, so the size changes made below on small screens also reach
		// CarDragControllerClass through these shared references.
		CarDragControllerClass.GearLabelStyle = GearLabelStyle;
		CarDragControllerClass.SpeedLabelStyle = SpeedLabelStyle;
		CarDragControllerClass.RPMLabelStyle = RPMLabelStyle;
		if(ScreenValues.SmallResolution)
		{
			GearLabelStyle.fontSize = 36;
			RPMLabelStyle.fontSize = 24;
			RPMLabelStyle.padding.left = 33;
			SpeedLabelStyle.fontSize = 24;
		}

		CarDragControllerClass.CurrentCamera = camera;

		// (n+1)%2 picks the other car, so controller 0 is linked to 1 and controller 1 to 0; each
		// controller then holds its rival's transform, controller and car data.
		CarDragControllerClass.CarsDragControllers = new CarDragControllerClass[]{CarControllers[0], CarControllers[1]};
		for(int n=0; n<2; n++)
		{
			CarDragControllerClass _curController = CarControllers[n];
			CarDragControllerClass _rivalController = CarControllers[(n+1)%2];

			_curController.Index = n;	//индекс контроллера
			_curController.RivalTF = _rivalController.TF;	//трансформа машины соперника
			_curController.RivalDragController = _rivalController;	//контроллер машины соперника
			_curController.RivalCarInformation = _rivalController.CarInformation;	//информация о машине соперника
		}

		//-------------------//

		if(AfterRestart)
		{
			// The saved colour is applied before it is read back below, so after a restart the
			// colour cached is the restored one, not a new one.
			CarControllers[1].CarInformation.SetBodyColor(SavedRivalColor);
			AfterRestart = false;
		}

		SavedRivalColor = CarControllers[1].CarInformation.BodyGO.renderer.material.color;	//кеширование цвета кузова соперника

		#endregion

		//-------------------//

		#region разворачиваем плашку для окна старта заезда

		StartStoppedPlane = GameObject.Find("StartStoppedPlane");	//плашка старта

		// The start plane sits 0.1 units past whichever car's front bumper reaches farther along
		// z.
		float MaxZ = Math.Max(CarControllers[0].CalculateFrontBumberZ(), CarControllers[1].CalculateFrontBumberZ());	//находим наиболее выступающую вглубь часть бампера
		Vector3 _pos = StartStoppedPlane.transform.position;
		_pos.z = MaxZ + 0.1f;
		StartStoppedPlane.transform.position = _pos;

		#endregion

		//-------------------//

		#region кнопки паузы и смены камеры (слева)
		string[] TexturesNameArray = {"pause", "change_camera"};
		// Both buttons have zero scale, so only pixelInset sets their size: pause at x 15 and
		// camera at x 70, each 64 pixels square against the top edge of the screen.
		string[] ButtonsNameArray = {"PauseButton", "ChangeCameraButton"};

		for(int i=0; i<2; i++)
		{
			GameObject _buttonGO = new GameObject(ButtonsNameArray[i]);
			_buttonGO.transform.position = new Vector3(0f, 0f, 1f);
			_buttonGO.transform.localScale = new Vector3(0f, 0f, 0f);

			ButtonsGUITextures[i] = _buttonGO.AddComponent<GUITexture>();
			ButtonsGUITextures[i].pixelInset = new Rect(15 + 55 * i, Screen.height - 64, 64, 64);
			ButtonsGUITextures[i].texture = (Texture)Resources.Load(TexturesNameArray[i], typeof(Texture));
			ButtonsGUITextures[i].color = ButtonsColors[0];

			//записываем информацию для меню по умолчанию
			ButtonsRects[i] = ButtonsGUITextures[i].pixelInset;
		}
		
		// The camera button starts hidden; HideAllRaceGUIElements(true) turns it on again, and
		// Update accepts it only after the start animation has stopped.
		ButtonsGUITextures[1].enabled = false;
		#endregion
	}
	#endregion

	//------------------//

	#region кнопки

	public static void CreateN2OButton()
	{
		// Arms N2O for one use and places the button on the left, 100 pixels square, or 70 pixels
		// on small screens.
		N2OEnable = true;

		N2OButtonRect = new Rect(15, Screen.height/2-70, 100, 100);

		if(ScreenValues.SmallResolution)
		{
			N2OButtonRect.width = 70;
			N2OButtonRect.height = 70;
		}

		N2OButtonGUITexture = StaticHelpFunctions.CreateGUITexture(0, "N2OButton", string.Empty, N2OButtonRect).guiTexture;
		// Shows the button in its raised state without firing N2O.
		ChangeN2OButtonState(false);
	}

	/// <summary>
	/// Swaps the texture to the down or up version; a push also starts N2O on the player's car and
	/// clears N2OEnable, so N2O can be fired only once per CreateN2OButton.
	/// </summary>
	public static void ChangeN2OButtonState(bool _push)
	{
		N2OButtonGUITexture.texture = (Texture)Resources.Load("N2O_button_" + (_push ? "down" : "up"));

		ChangeN2OButtonAlpha(_push ? 1f : 0.9f);

		if(_push)
		{
			CarControllers[0].N2OActivate(true);

			// The camera shake animation is skipped on the finish camera and on rig cameras 1 and
			// 2.
			if(!CarDragControllerClass.FinishCamera && CarCamerasComponent.gindex != 1 && CarCamerasComponent.gindex != 2)
			{
				CurrentCamera.transform.parent.animation.Play("ShiftNitro");
			}
			N2OEnable = false;
		}
	}

	/// <summary>
	/// The alpha passed in is halved, so the down state 1 shows as 0.5 and the up state 0.9 as
	/// 0.45.
	/// </summary>
	public static void ChangeN2OButtonAlpha(float _alpha)
	{
		Color _newColor = N2OButtonGUITexture.color;
		_newColor.a = _alpha / 2;
		N2OButtonGUITexture.color = _newColor;
	}

	/// <summary>
	/// Reverses PauseGame: shows the race GUI, removes the in-race menu, turns both car sounds back
	/// on and restores normal time.
	/// </summary>
	public static void ResumeGame()
	{
		HideAllRaceGUIElements(true);
		CreateMenu.Destroy();

		for(int n=0; n<2; n++) CarControllers[n].SoundControl.EnableSoundFunc(true);

		Pause = false;
		Time.timeScale = 1f;
	}
	#endregion

	//------------------//

	#region рестарты и выходы

	public static void RestartDuringRace()
	{
		// The race is paused while its menu is open, so time and Pause are restored before the
		// shared restart steps.
		Time.timeScale = 1f;
		Pause = false;
		RestartAfterRace();
	}

	/// <summary>
	/// Clears both controllers and sets AfterRestart so the next Start repaints the rival in its
	/// cached colour.
	/// </summary>
	public static void RestartAfterRace()
	{
		CreateMenu.Destroy();
		StaticWindowController.DestroyWindow();
		for(int n=0; n<2; n++) CarControllers[n].CleanData();
		AfterRestart = true;
	}

	//-------------------//

	public static void QuitDuringRace()
	{
		// Same as RestartDuringRace: time and Pause are restored before the shared quit steps.
		Time.timeScale = 1f;
		Pause = false;

		QuitAfterRace();
	}

	public static void QuitAfterRace()
	{
		StaticWindowController.DestroyWindow();
		for(int n=0; n<2; n++) CarControllers[n].CleanData();

		//-------------------//
	}
	#endregion

	//-------------------//

	#region результат заезда (появление)

	public static void HideAllRaceGUIElements(bool _show)
	{
		if(CarDragControllerClass.GasTutorial != null)
			CarDragControllerClass.GasTutorial.ShowRect(_show);
		if(CarDragControllerClass.ShiftTutorial != null)
			CarDragControllerClass.ShiftTutorial.ShowRect(_show);

		TachometerController.HideTachometer(_show);
		CarDragControllerClass.ShowGUIInformationState = _show;

		if(N2OButtonGUITexture != null)
			N2OButtonGUITexture.enabled = _show;

		if(CarControllers[0].PedalGasGUITexture != null)
			CarControllers[0].PedalGasGUITexture.enabled = _show;

		if(CarControllers[0].TachometerControl.LEDGUITexture != null)
			CarControllers[0].TachometerControl.LEDGUITexture.enabled = _show;

		ButtonsGUITextures[0].enabled = _show;
		ButtonsGUITextures[1].enabled = _show;
	}
	
	/// <summary>
	/// Setting RaceEnd stops Update from touching the controllers, whose car GameObjects are
	/// destroyed right after.
	/// </summary>
	public void AfterRaceResultsWindow()
	{
		RaceEnd = true;

		for(int i=0; i<2; i++)
		{
			ButtonsGUITextures[i].enabled = false;
			Destroy(CarControllers[i].CarInformation.CarGO);
		}

		// A failed race replaces the win/lose caption, with engine overheating reported as its own
		// cause.
		string RaceResultCaption = (CarControllers[0].Winner ? Dict["YouWin"] : Dict["YouLose"]);
		if(CarDragControllerClass.FailureRace)
		{
			//заезд был прерван из-за перегрева двигателя
			if(CarDragControllerClass.EngineOverheating)
				RaceResultCaption = Dict["EngineOverheating"];
			else
				RaceResultCaption = Dict["Failure"];
		}

		// Each page's three column widths add up to 1; building the rewards page also writes
		// AfterRaceData as a side effect.
		new ThumbedThroughWindow(new WindowListStruct[]
		{
			new WindowListStruct(RaceResultCaption, new float[]{0.50f, 0.25f, 0.25f}, GenerateRewardsStrings()),
			new WindowListStruct(Dict["CheckPoints"], new float[]{0.20f, 0.40f, 0.40f}, GenerateDistancesStatisticsStrings()),
			new WindowListStruct(Dict["SwitchGears"], new float[]{0.15f, 0.425f, 0.425f}, GenerateSwitchesStatisticsStrings())
		}).Build();

		new AfterRaceMenu().Build();
	}

	private string[] GenerateRewardsStrings()
	{
		//перводим на текущий язык
		string MCaption = Configuration.LangDictionary["AfterRaceRewardsTitles"];

		bool Winner = CarControllers[0].Winner;

		//разрыв между машинами на финише
		float _FinishSeparationTime = Math.Abs(CarControllers[0].FinishTime - CarControllers[1].FinishTime);

		//кол-во переключений
		int GearsCountAll = 0;
		int GearsCountGood = 0;
		int GearsCountPerfect = 0;
		foreach(SwitchsGearInfoStruct _switch in CarControllers[0].GearsIntervals)
		{
			if(_switch.State == GearStateE.Good)
				GearsCountGood++;
			else if(_switch.State == GearStateE.Perfect)
				GearsCountPerfect++;

			// The Shifts total counts only shifts with a positive Time, while Good and Perfect are
			// counted from their State alone.
			if(_switch.Time > 0)
				GearsCountAll++;
		}

		//вероятность получить некоторое количество денег в случае выигрыша
		int _PowerLevel = (CalculatedRaceData.PowerLevel - 1);

		// Only a winner gets the prize and the time-gap bonus; the shift bonuses are paid even on
		// a loss.
		float _PrizeCost = (Winner ? CalculatedRaceData.PrizeCost : 0f);
		float _MinPrizeTimeCost = (Winner ? (_FinishSeparationTime * (0.5f + 0.25f * _PowerLevel)) : 0f);
		float _GearsPrizeCost = GearsCountGood * (0.05f + 0.025f * _PowerLevel);
		float _GearsPerfectPrizeCost = GearsCountPerfect * (0.10f + 0.05f * _PowerLevel);
		float PrizeSumm = _PrizeCost + _MinPrizeTimeCost + _GearsPrizeCost + _GearsPerfectPrizeCost;

		// The translated title holds a {0} placeholder that receives the formatted total prize.
		MCaption = string.Format(MCaption, ReturnFormat.Money(PrizeSumm));

		string MValues = ReturnFormat.Time(CarControllers[0].FinishTime, FormatPostfixTypeE.Text) + "\n" +
						 ReturnFormat.Money(_PrizeCost) + "\n" +
						 ReturnFormat.Time(_FinishSeparationTime, FormatPostfixTypeE.Text) + "\n" +
						 GearsCountGood+ "\n" +
						 GearsCountPerfect + "\n" +
						 ReturnFormat.Time(CarControllers[0].SpeedIntervals[0].Time, FormatPostfixTypeE.Text) + "\n" +
						 ReturnFormat.Time(CarControllers[0].SpeedIntervals[1].Time, FormatPostfixTypeE.Text) + "\n" +
						 ReturnFormat.Speed(CarControllers[0].MaximumSpeed, FormatPostfixTypeE.Text) + "\n";

		// Two empty rows come first, so the three bonuses line up with the third to fifth rows of
		// MValues: gap time, good shifts and perfect shifts.
		string MAchieves = "\n\n" +
						  " +" + ReturnFormat.Money(_MinPrizeTimeCost) + "\n" + 
						  " +" + ReturnFormat.Money(_GearsPrizeCost) + "\n" + 
						  " +" + ReturnFormat.Money(_GearsPerfectPrizeCost) + "\n\n" +
						  "\n\n";

		//-------------------//

		DistanceIntervalInfoStruct[] DistancesIntervals = CarControllers[0].DistanceIntervals;

		//-------------------//

		StaticRaceController.AfterRace = true;
		// Mode, Index, Number, difficulty and PowerLevel are copied from BeforeRaceData, which is
		// why the default race path in Start fills it in too.
		StaticRaceController.AfterRaceData = new AfterRaceInfoStruct()
		{
			Mode = StaticRaceController.BeforeRaceData.Mode,
			Index = StaticRaceController.BeforeRaceData.Index,
			Number = StaticRaceController.BeforeRaceData.Number,

			Difficulty = StaticRaceController.BeforeRaceData.DifficultyType,
			PowerLevel = StaticRaceController.BeforeRaceData.PowerLevel,
			Win = Winner,

			PrizeCost = PrizeSumm,
			Shifts = GearsCountAll,
			GoodShifts = GearsCountGood,
			PerfectShifts = GearsCountPerfect,

			FinishSepartionTime = _FinishSeparationTime,
			Time = CarControllers[0].FinishTime,
			Time402m = DistancesIntervals[4].Time,
			Time804m = DistancesIntervals[6].Time,

			AccelTime0to60 = CarControllers[0].SpeedIntervals[0].Time,
			AccelTime0to100 = CarControllers[0].SpeedIntervals[1].Time,
			MaxSpeed = CarControllers[0].MaximumSpeed
		};

		return new string[]{MCaption, MValues, MAchieves};
	}

	private string[] GenerateDistancesStatisticsStrings()
	{
		string Captions = "\n0";

		string[] MValues = {Dict["Your"] + "\n", Dict["Rival"] + "\n"};
		// Entry i of this array is the distance of checkpoint i.
		float[] CheckpointDistances = CarDragControllerClass.IntervalDistanceMeter;

		for(int n=0; n<2; n++)	//по каждой из оценок
		{
			DistanceIntervalInfoStruct[] DistancesIntervals = CarControllers[n].DistanceIntervals;
			for(int i=0; i<DistancesIntervals.Length; i++)
			{
				//если нет рассчитанной оценки - не обрабатываем его
				if(n==0 && CarControllers[0].DistanceIntervals[i].Time!=0 && CarControllers[1].DistanceIntervals[i].Time!=0)
					Captions += ReturnFormat.Distance(CheckpointDistances[i], 0, FormatPostfixTypeE.Text) + "\n";

				if(CarControllers[0].DistanceIntervals[i].Time!=0 && CarControllers[1].DistanceIntervals[i].Time!=0)
					MValues[n] += ReturnFormat.Speed(DistancesIntervals[i].Speed, FormatPostfixTypeE.Text) + "|" + ReturnFormat.Time(DistancesIntervals[i].Time, FormatPostfixTypeE.Text) + "\n";
			}
		}

		return new string[]{Captions, MValues[0], MValues[1]};
	}

	private string[] GenerateSwitchesStatisticsStrings()
	{
		string Captions = "\n";

		string[] MValues = {Dict["Your"] + "\n", Dict["Rival"] + "\n"};
		// Uses the longer of the two shift lists, so a car that made fewer shifts gets blank rows
		// instead of an index error.
		int Length = Mathf.Max(CarControllers[0].GearsIntervals.Length, CarControllers[1].GearsIntervals.Length);
		for(int n=0; n<Length; n++)	//по каждой из передач
		{
			//если нет рассчитанной оценки - не обрабатываем его
			if((CarControllers[0].GearsIntervals.Length > n && CarControllers[0].GearsIntervals[n].Time != 0) ||
			   (CarControllers[1].GearsIntervals.Length > n && CarControllers[1].GearsIntervals[n].Time != 0))
			{
				// Index 0 is labelled "1 → 2", index 1 "2 → 3", and so on; the newline is added
				// even for rows that get no label, so all three columns keep the same row count.
				Captions += (n+1) + " → " + (n+2);
			}
			Captions += "\n";
		}

		// The N2O row is added as the last row if either car used N2O.
		if(CarControllers[0].N2OMoment.Time != 0 || CarControllers[1].N2OMoment.Time != 0)
		{
			Captions += "N2O\n";
		}

		for(int k=0; k<2; k++)
		{
			SwitchsGearInfoStruct _CurrentN2OMoment = CarControllers[k].N2OMoment;
			SwitchsGearInfoStruct[] SwitchesIntervals = CarControllers[k].GearsIntervals;
			for(int i=0; i<Length; i++)
			{
				// A leading "0" is added below 10 s to even out the column, so 7.5 s becomes
				// "07.50 s.".
				if(i < SwitchesIntervals.Length && SwitchesIntervals[i].Time != 0)
					MValues[k] += (SwitchesIntervals[i].Time < 10 ? "0" : "") +
								  ReturnFormat.Time(SwitchesIntervals[i].Time, FormatPostfixTypeE.Text) + "|" + 
								  ReturnFormat.Speed(SwitchesIntervals[i].Speed, FormatPostfixTypeE.Text) + "|" +
								  ReturnFormat.RPM(SwitchesIntervals[i].RPM, FormatPostfixTypeE.None);

				MValues[k] += "\n";
			}

			if(_CurrentN2OMoment.Time != 0)
			{
				MValues[k] += (_CurrentN2OMoment.Time < 10 ? "0" : "") +
							  ReturnFormat.Time(_CurrentN2OMoment.Time, FormatPostfixTypeE.Text) + "|" + 
							  ReturnFormat.Speed(_CurrentN2OMoment.Speed, FormatPostfixTypeE.Text) + "|" +
							  ReturnFormat.RPM(_CurrentN2OMoment.RPM, FormatPostfixTypeE.None) + "\n";
			}
		}

		return new string[]{Captions, MValues[0], MValues[1]};
	}
	#endregion

	//-------------------//

	#region меню в игре, паузы, камеры

	private static void PauseGame()
	{
		// The guard stops a second menu from being built; with timeScale 0 the game is frozen
		// until ResumeGame or a restart or quit path sets it back to 1.
		if(!Pause)
		{
			HideAllRaceGUIElements(false);
			new InRaceMenu().Build();
			Pause = true;
			for(int n=0; n<2; n++) CarControllers[n].SoundControl.EnableSoundFunc(false);
			Time.timeScale = 0;
		}
	}
	
	private void ChangeCamera()
	{
		if(!Pause)
		{
			// Cycles through the rig cameras and wraps to 0; with 4 cameras, 3 goes to 0.
			CurCameraID++;
			if(CurCameraID == CarCamerasComponent.CamerasCount)
				CurCameraID = 0;

			CarCamerasComponent.SetCamera(CurCameraID);
			// Refreshes the visible wheels and brakes for the camera just chosen.
			CameraPerfomance();
		}
	}

	public static void CameraPerfomance()
	{
		CameraPerfomance(false);
	}

	/// <summary>
	/// Shows or hides the four wheels and brakes and the front parts of each car based on the rig's
	/// gindex, not CurCameraID. Passing true forces index 6, which falls to the last branch, where
	/// every flag is true and the front parts are visible. Any index outside 0 to 5 also takes that
	/// branch.
	/// </summary>
	public static void CameraPerfomance(bool _all)
	{
		int _cameraIndex = CarCamerasComponent.gindex;

		#region отключаем колеса, в зависимости от камер (0..5 - игровые камеры)

		if(_all) _cameraIndex = 6;

		//финиширование

		if(_cameraIndex == 0)	//камера финиша правая'
		{
			CarControllers[0].CarInformation.HideWheels(new bool[] {true, false, true, false});
			CarControllers[0].CarInformation.HideBrakes(new bool[] {true, false, true, false});

			CarControllers[1].CarInformation.HideWheels(new bool[] {true, false, true, true});
			CarControllers[1].CarInformation.HideBrakes(new bool[] {true, false, true, true});

			CarControllers[0].CarInformation.VisibleFrontElems(false);
			CarControllers[1].CarInformation.VisibleFrontElems(false);
		}
		else if(_cameraIndex == 1)	//камера финиша левая
		{
			CarControllers[0].CarInformation.HideWheels(new bool[] {false, false, false, false});
			CarControllers[0].CarInformation.HideBrakes(new bool[] {false, false, false, false});

			CarControllers[1].CarInformation.HideWheels(new bool[] {true, false, true, true});
			CarControllers[1].CarInformation.HideBrakes(new bool[] {true, false, true, true});

			CarControllers[0].CarInformation.VisibleFrontElems(false);
			CarControllers[1].CarInformation.VisibleFrontElems(false);
		}
		else if(_cameraIndex == 2)	//камера финиша
		{
			CarControllers[0].CarInformation.HideWheels(new bool[] {false, false, false, false});
			CarControllers[0].CarInformation.HideBrakes(new bool[] {false, false, false, false});

			CarControllers[1].CarInformation.HideWheels(new bool[] {true, true, true, false});
			CarControllers[1].CarInformation.HideBrakes(new bool[] {true, true, true, false});

			CarControllers[0].CarInformation.VisibleFrontElems(false);
			CarControllers[1].CarInformation.VisibleFrontElems(true);
		}

		//обычные камеры

		else if(_cameraIndex == 3)	//камера игрока
		{
			CarControllers[0].CarInformation.HideWheels(new bool[] {false, false, true, true});
			CarControllers[0].CarInformation.HideBrakes(new bool[] {false, false, false, false});

			CarControllers[1].CarInformation.HideWheels(new bool[] {true, false, true, true});
			CarControllers[1].CarInformation.HideBrakes(new bool[] {true, false, true, true});

			CarControllers[0].CarInformation.VisibleFrontElems(false);
			CarControllers[1].CarInformation.VisibleFrontElems(false);
		}
		else if(_cameraIndex == 4)	//камера соперника
		{
			CarControllers[0].CarInformation.HideWheels(new bool[] {true, false, true, false});
			CarControllers[0].CarInformation.HideBrakes(new bool[] {true, false, true, false});

			CarControllers[1].CarInformation.HideWheels(new bool[] {true, false, true, false});
			CarControllers[1].CarInformation.HideBrakes(new bool[] {true, false, true, false});

			CarControllers[0].CarInformation.VisibleFrontElems(true);
			CarControllers[1].CarInformation.VisibleFrontElems(true);
		}
		else if(_cameraIndex == 5)	//камера за рулем соперника
		{
			CarControllers[0].CarInformation.HideWheels(new bool[] {false, false, false, false});
			CarControllers[0].CarInformation.HideBrakes(new bool[] {false, false, false, false});

			CarControllers[1].CarInformation.HideWheels(new bool[] {true, false, true, false});
			CarControllers[1].CarInformation.HideBrakes(new bool[] {true, false, true, false});

			CarControllers[0].CarInformation.VisibleFrontElems(true);
			CarControllers[1].CarInformation.VisibleFrontElems(true);
		}
		else	//все остальные случаи
		{
			CarControllers[0].CarInformation.HideWheels(new bool[] {true, true, true, true});
			CarControllers[0].CarInformation.HideBrakes(new bool[] {true, true, true, true});

			CarControllers[1].CarInformation.HideWheels(new bool[] {true, true, true, true});
			CarControllers[1].CarInformation.HideBrakes(new bool[] {true, true, true, true});

			CarControllers[0].CarInformation.VisibleFrontElems(true);
			CarControllers[1].CarInformation.VisibleFrontElems(true);
		}
		#endregion
	}
	#endregion

	void Update()
	{
		// Once RaceEnd is set, no input is read and the controllers stop updating.
		if(!RaceEnd)
		{
			//здесь работаем с контроллерами
			for(int k = 0; k < 2; k++)
			{
				CarControllers[k].Update();

				if(Input.GetMouseButtonDown(0))
				{
					// Button k is hit-tested inside the controller loop; the camera button (k 1)
					// counts only after the start animation has stopped.
					if((k == 0 || (k == 1 && CarDragControllerClass.StartAnimationStopped)) && ButtonsRects[k].Contains(Input.mousePosition))	//нажатие кнопки (смена камеры доступна только после окончания анимации)
					{
						ButtonsGUITextures[k].color = ButtonsColors[1];
						CurrentPush = k;
					}
				}
			}

			//-------------------//

			//NO2

			bool KeyForN2OActivation = Input.GetKeyUp(KeyCode.R);

			if(N2OEnable && !Pause)
			{
				if(Input.GetMouseButtonDown(0) || KeyForN2OActivation)
				{
					// When R was released, the rect test is skipped, so either a click on the
					// button or the key fires N2O.
					if (N2OButtonRect.Contains(Input.mousePosition) || KeyForN2OActivation) ChangeN2OButtonState(true);
				}
			}

			//-------------------//

			//пауза и камеры

			if(Input.GetMouseButtonUp(0))
			{
				// The press is acted on at mouse up no matter where the pointer is then; the
				// button colour is reset and the press cleared.
				if(CurrentPush != -1)
				{
					if(CurrentPush == 0)
					{
						PauseGame();
					}
					else if(CurrentPush == 1)
					{
						ChangeCamera();
					}

					ButtonsGUITextures[CurrentPush].color = ButtonsColors[0];
					CurrentPush = -1;
				}
			}

			//-------------------//

			//клавиша escape

			if(Input.GetKeyDown(KeyCode.Escape))
			{
				// Escape toggles pause in either direction.
				if(Pause)
					ResumeGame();
				else
					PauseGame();
			}
		}
	}
}
