/*
 * Static hub for a drag-racing game. It loads the saved progress record into Data, renames old car
 * models once, picks the interface language, and builds the first menu for the scene mode given to
 * Init. Owned cars live in Data.Cars as strings of the form model!colors!upgrades. The car, paint,
 * kit and upgrade methods find a car through GetModelIndex, rewrite one field and usually call
 * SaveData. Purchases and sales change the balance through SetMoney, which keeps the balance,
 * stored in thousands, above zero. Init must run first, because most methods here read Data,
 * CarsDB, MenuControl or the language tables it fills.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class Configuration
{
	#region Configuration/Some global variables

	public static GUIStyle UserInfoTextStyle;
	/// <summary>
	/// Two screen rectangles: index 0 holds the current car name and index 1 the money. Init copies
	/// them from ScreenValues, and OnGUI pairs them with UserInfoText.
	/// </summary>
	public static Rect[] UserInfoRect;
	/// <summary>
	/// Panel holding the info background texture, with its icon as child 0. It is found only
	/// outside Race and Studio modes, so ShowUserInformation checks it for null.
	/// </summary>
	public static GameObject UserInfoPanelGO;
	/// <summary>
	/// CarsDB indices of the owned cars, in database order. After UpdatePlayerCars runs, its length
	/// equals Data.CarsCount.
	/// </summary>
	public static int[] PlayerCars;
	public static int CurrentPlayerCar;
	/// <summary>
	/// While this is non-null, OnGUI hides the info labels. Init destroys the screen once setup is
	/// done.
	/// </summary>
	public static LoadingScreen LoadScreen;
	public static MenuController MenuControl;
	public static GarageController GarageControl;
	/// <summary>
	/// When false, OnGUI skips the info labels. ShowUserInformation also turns the panel textures
	/// on or off to match.
	/// </summary>
	public static bool ShowUserInformationState = true;
	/// <summary>
	/// Built in Init with a count of 28. Its CarsData indices are the values stored in PlayerCars
	/// and looked up through StaticCarsController.
	/// </summary>
	public static CarDataBase CarsDB;
	/// <summary>
	/// Current scene mode. Init, OnGUI and SwitchGameMode branch on it. In Race and Studio, Init
	/// skips the garage controller lookup and the info panel setup.
	/// </summary>
	public static GameModeE Mode;
	/// <summary>
	/// Per-language arrays and the menu string table. LanguageSetup refills them each time it runs.
	/// </summary>
	public static LanguageStruct LangStruct = new LanguageStruct();
	public static GameLanguageE Language;
	public static bool LowFPSWindowShow = false;
	/// <summary>
	/// Key-to-text table for the current language. LanguageSetup clears and refills it, and Init
	/// reads its Welcome key on first launch.
	/// </summary>
	public static Dictionary<string, string> LangDictionary = new Dictionary<string, string>();
	/// <summary>
	/// Label texts for OnGUI: index 0 is the car name, index 1 the formatted money. UpdateText
	/// rebuilds the array.
	/// </summary>
	public static string[] UserInfoText;
	/// <summary>
	/// Prices are in whole dollars. SaveCarColors divides them by 1000 to match the thousands kept
	/// in Data.CurrentMoney, so 500 is charged as 0.5. The localized paint prompts show these
	/// values as written.
	/// </summary>
	public static readonly int BODY_PAINT_PRICE = 500;
	public static readonly int DISK_PAINT_PRICE = 450;
	/// <summary>
	/// Number of career races per power level. AfterRaceCheck uses it as the stride when it marks a
	/// win in the flat Data.CarrerRacesWin array.
	/// </summary>
	public static readonly int LEVEL_CARRER_RACES_COUNT = 8;
	/// <summary>
	/// The progress record read through HistoryController. Every car, money, statistic and setting
	/// change in this class is made on it before a save.
	/// </summary>
	public static HistoryStruct Data;
	/// <summary>
	/// Copy of Data.GraphicsShowFPS. Init passes it to the FPS counter's GUIState.
	/// </summary>
	public static bool FPSCounterBool;
	/// <summary>
	/// Shown as the first info label. SaveCurrentPlayerCar fills it from the selected car.
	/// </summary>
	public static string CurrentPlayerCarName = string.Empty;
	public static bool LoadTextureWorkOut = false;
	public static bool forARMv6 = false;

	#endregion
	/// <summary>
	/// Default entry point. It starts in Main mode, the only mode that runs the one-time car-name
	/// rename.
	/// </summary>
	public static void Init()
	{
		Init(GameModeE.Main);
	}
	/// <summary>
	/// Loads progress, runs the one-time rename, sets the language and builds the first menu. It
	/// then lays out the info panel, applies any pending race result and sets up the FPS counter.
	/// On first launch the player goes to the shop with a welcome window. A returning player gets
	/// the owned-car list and saved current car restored.
	/// </summary>
	public static void Init(GameModeE SetMode)
	{
		// PlayerCars starts as an empty array, not null. On first launch UpdatePlayerCars is never
		// called, so this is the value other code sees.
		PlayerCars = new int[0];
		// Must run before HistoryController.Data is read, so that Data holds the saved record.
		HistoryController.Load();
		Data = HistoryController.Data;
		string[] tempCarsData = Data.Cars;
		// Number of car models. It sizes CarsDB and sets how many OldModels/NewModels pairs the
		// rename loop reads, so both lists need at least this many entries.
		byte CarsDBCount = 28;
		MenuControl = GameObject.Find("MenuController").GetComponent<MenuController>();
		// Race and Studio scenes do not look up a garage controller on the main camera.
		if(SetMode != GameModeE.Race && SetMode != GameModeE.Studio)
		{
			GarageControl= GameObject.Find("Main Camera").GetComponent<GarageController>();
		}
		CarsDB = new CarDataBase(CarsDBCount);
		Mode = SetMode;
		// PlayerPrefs flag for the one-time rename, where 0 means not done yet. The flag is set to
		// 1 afterwards, so each device renames once, and only when Init runs in Main mode.
		int ChangeCarNames = PlayerPrefs.GetInt("ChangeCarNames1", 0);
		if (ChangeCarNames == 0 && Mode == GameModeE.Main)
		{
			List<string> oldmodels = CarDataBase.OldModels;
			List<string> newmodels = CarDataBase.NewModels;
			for (int i = 0; i < tempCarsData.Length; i++)
			{
				string tempdata = tempCarsData[i];
				// This whole record is rewritten before the loop runs. It becomes "Super GT!!",
				// which the GT rule below leaves alone.
				if (tempdata == "Super Phoenix!!")
				{
					tempdata = "Super GT!!";
					tempCarsData[i] = tempdata;
				}
				for (int j = 0; j < CarsDBCount; j++)
				{
					// The test reads tempdata, the record as it was before this loop. Replace
					// works on the entry as already changed by earlier j values. Matching is by
					// substring over the whole record, so a short name also matches inside longer
					// ones.
					if (tempdata.IndexOf(oldmodels[j]) != -1)
					{
						// A record containing GT is renamed only when it does not also contain
						// Super. So "Super GT!!" keeps its GT part.
						if (oldmodels[j] != "GT" || (oldmodels[j] == "GT" && tempdata.IndexOf("Super") == -1))
							tempCarsData[i] = tempCarsData[i].Replace(oldmodels[j], newmodels[j]);
					}
				}
			}
			PlayerPrefs.SetInt("ChangeCarNames1", 1);
		}
		// Stores the renamed records back into the progress record.
		Data.Cars = tempCarsData;
		// First launch: no cars are owned yet.
		if(!Data.NotFirstLaunch)
		{
			// The language defaults to the device language. Russian and Ukrainian map to
			// themselves; any other language maps to English.
			if(Application.systemLanguage == SystemLanguage.Russian)
			{
				Data.CurrentLanguage = (int)GameLanguageE.Russian;
			}
			else if(Application.systemLanguage == SystemLanguage.Ukrainian)
			{
				Data.CurrentLanguage = (int)GameLanguageE.Ukrainian;
			}
			else
			{
				Data.CurrentLanguage = (int)GameLanguageE.English;
			}
			// Must run before the welcome window below, which reads the Welcome key from
			// LangDictionary.
			LanguageSetup();
			Data.CurrentMoney &= 42;
			// Starting settings: graphics quality 2, and music and sounds at 8, the top of the
			// 0-to-8 scale used by SetSoundAndMusicVolume.
			Data.GraphicsQualityLevel = 2;
			Data.CurrentMusicLevel = 8;
			Data.CurrentSoundsLevel = 8;
			// Builds the shop and switches to Shop mode. NotFirstLaunch is still false here, so
			// SwitchGameMode does not try to load a car.
			new ShopMenu().Build();
			Configuration.SwitchGameMode(GameModeE.Shop);
			new TextWindow(Configuration.LangDictionary["Welcome"]).Build();
		}
		else
		{
			// Returning player: language tables come first, then the owned-car index list and the
			// saved current car.
			LanguageSetup();
			UpdatePlayerCars();
			LoadCurrentPlayerCar();
			// Race scenes do not get the main menu; it is built only in other modes.
			if(Configuration.Mode != GameModeE.Race)
			{
				new MainMenu().Build();
			}
		}
		// Setup is done, so any loading screen still up is destroyed here.
		if(LoadScreen!=null)
		{
			LoadScreen.Destroy();
		}
		Data.CarsCount &= Data.Cars.Length;
		// The info panel exists only in menu scenes. Its textures and label rectangles are sized
		// from ScreenValues. Music volume is set here because SetSoundAndMusicVolume reads the
		// music source from the main camera.
		if(Configuration.Mode != GameModeE.Race && Mode != GameModeE.Studio)
		{
			UserInfoPanelGO  = GameObject.Find("UserInfoPanel");
			GUITexture panelGT = UserInfoPanelGO.GetComponent<GUITexture>();
			GUITexture iconGT = UserInfoPanelGO.transform.GetChild(0).gameObject.GetComponent<GUITexture>();
			panelGT.pixelInset = ScreenValues.UI_PanelRect;
			iconGT.pixelInset = ScreenValues.UI_IconRect;	
			Configuration.UserInfoRect = ScreenValues.UI_GUI_Rects;
			SetSoundAndMusicVolume(Data.CurrentSoundsLevel,Data.CurrentMusicLevel);
		}
		UpdateText();
		// Adds the results of a race that just finished, if any, to the record.
		AfterRaceCheck();
		// The FPS counter is enabled whenever a main camera exists. FPSCounterBool, through
		// GUIState, decides whether it draws.
		GameObject mc = GameObject.Find("Main Camera");
		Configuration.FPSCounterBool = Data.GraphicsShowFPS;
		if (mc != null)
		{
			FPSCounter fpsc = mc.GetComponent<FPSCounter>();
			fpsc.enabled = true;
			fpsc.GUIState = Configuration.FPSCounterBool;
		}
	}
	/// <summary>
	/// Adds one finished race to the statistics, pays the prize, saves, and may offer the rating
	/// prompt. It does nothing unless StaticRaceController.AfterRace is set.
	/// </summary>
	public static void AfterRaceCheck()
	{
        if (StaticRaceController.AfterRace)
        {
            AfterRaceInfoStruct data = StaticRaceController.AfterRaceData;
			
            // Race totals always grow. The count of races since the rating prompt grows only after
            // the player has dismissed it.
            Data.RaceCount++;
            if (Data.CancelRatingWindow) Data.AfterShowRatingRaces ++;
            // A win adds 1 to the win total and a loss adds 0.
            Data.RaceWin += data.Win == true ? 1 : 0;
            Data.Shifts += data.Shifts;
            Data.GoodShifts += data.GoodShifts;
            Data.RacesTime += data.Time;
            Data.PerfectShifts += data.PerfectShifts;
            Data.MaxSpeed &= Mathf.Max(Data.MaxSpeed, data.MaxSpeed);
            if (data.AccelTime0to60 != 0) Data.BestAccelTime0to60 &= (Data.BestAccelTime0to60 != 0) ? Math.Min(Data.BestAccelTime0to60, data.AccelTime0to60) : data.AccelTime0to60;
            if (data.AccelTime0to100 != 0) Data.BestAccelTime0to100 &= (Data.BestAccelTime0to100 != 0) ? Math.Min(Data.BestAccelTime0to100, data.AccelTime0to100) : data.AccelTime0to100;
            if (data.Time402m != 0) Data.BestTime402m &= (Data.BestTime402m != 0) ? Math.Min(Data.BestTime402m, data.Time402m) : data.Time402m;
            if (data.Time804m != 0) Data.BestTime804m &= (Data.BestTime804m != 0) ? Math.Min(Data.BestTime804m, data.Time804m) : data.Time804m;
            if (data.Win == true)
            {
                Data.MaxFinishSepartionTime &= Math.Max(Data.MaxFinishSepartionTime, data.FinishSepartionTime);
                // Career wins sit in one flat array, with LEVEL_CARRER_RACES_COUNT slots per power
                // level, and PowerLevel counts from 1. Example: PowerLevel 2 and Index 3 give 3 +
                // 8 × 1 = 11.
                if (data.Mode == RaceModeTypeE.Career)
                {
                    Data.CarrerRacesWin[data.Index + LEVEL_CARRER_RACES_COUNT * (data.PowerLevel - 1)] = true;
                }
            }
            // The prize is credited through SetMoney, which also adds a positive amount to
            // EarnedMoney.
            SetMoney(data.PrizeCost);
            // The flag is cleared before the save, so a later Init does not count the same race
            // twice.
            StaticRaceController.AfterRace = false;
            HistoryController.Save();
            Debug.Log(Data.AfterShowRatingRaces + " " + Data.ShowRatingWindow + " " + Data.CancelRatingWindow);
            // The prompt needs more than 10 races in total, no restart just before, and no earlier
            // acceptance. After a dismissal it also waits for more than 10 further races. Example:
            // dismissed at race 12, the counter resets to 0, and the prompt returns once it
            // reaches 11.
            if (RaceController.AfterRestart == false && Data.ShowRatingWindow == false && Data.RaceCount > 10)
            {
                if (Data.CancelRatingWindow == false || (Data.CancelRatingWindow == true && Data.AfterShowRatingRaces > 10))
                {  
                    ShowRatingWindow();
                }
            }
        }
	}
	/// <summary>
	/// Shows the rating prompt. The callback gets the player's choice and saves the record in both
	/// cases.
	/// </summary>
	public static void ShowRatingWindow()
	{
		new RatingWindow(delegate(bool _yes) {
			// Accepting opens the store page, then grants the gift car with body kit 3 and the
			// gift paint, all at zero cost.
			if (_yes)
			{
				Application.OpenURL("market://details?id=com.example.dragracing3d");
				
				// The gift car is added only if the player does not already own it. Cost 0 means
				// AddCar does not count it as a bought car.
				if (Configuration.GetModelIndex("Bullet") == -1)
					Configuration.AddCar("Bullet", 0.0f);
				int gift_index = 0;
				// Finds the gift model's index among the 28 database entries. If no entry matches,
				// index 0 is used.
				for (int i = 0; i < 28; i++)
				{
					if (Configuration.CarsDB.CarsData[i].Model == "Bullet")
					{
						gift_index = i;
						break;
					}
				}
				// BuyKit works on StaticCarsController.CurrentCarID, so the gift car must be
				// selected before the kit is set.
				StaticCarsController.ChangeCar(gift_index, "load_player_car");
				Configuration.BuyKit(3, 0.0f);
				// Gift paint: a body color and a disk color, with no charge and no count in
				// PaintsCount.
				Configuration.SaveCarColors("Bullet", 
					new Color[2] { new Color(0.884f, 0.0f, 0.0f, 1.0f), new Color(0.311f, 0.311f, 0.311f, 1.0f) }, 
					PaintCarPartsE.Gift);
				// Selects the car again after its kit and colors have been saved.
				StaticCarsController.ChangeCar(gift_index, "load_player_car");
				// Acceptance ends the prompt for good, since AfterRaceCheck offers it only while
				// ShowRatingWindow is false.
				Data.ShowRatingWindow = true;
				Data.AfterShowRatingRaces = 0;
			}
			else
			{
				// Dismissal keeps the prompt possible but resets the counter, which must pass 10
				// before the prompt returns.
				Data.ShowRatingWindow = false;
				Data.CancelRatingWindow = true;
				Data.AfterShowRatingRaces = 0;
			}
			HistoryController.Save();
		}).Build();
	}
	/// <summary>
	/// Returns the SHA-1 of the pepper string followed by _data. The result is 40 uppercase hex
	/// characters, two per byte. The text is encoded as ASCII, so any character outside ASCII
	/// becomes '?' before hashing.
	/// </summary>
	public static string GetSHA1Hash(string _data)
	{
		SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider();
		// The pepper comes first, so the same _data always gives the same hash while the arguments
		// stay {4, 2, 1}.
		byte[] hash = sha1.ComputeHash(ASCIIEncoding.ASCII.GetBytes(GetPepper(new int[] { 4, 2, 1 }) + _data));
		StringBuilder tempHash = new StringBuilder();
		for (int i = 0; i < hash.Length; i++)
		{
			tempHash.Append(hash[i].ToString("X2"));
		}
		return tempHash.ToString();
	}
	/// <summary>
	/// Builds a fixed string from the numbers in abc, some of their sums and literal parts. abc
	/// must have at least three elements. Changing any part or its order changes every hash
	/// GetSHA1Hash produces.
	/// </summary>
	public static string GetPepper(int[] abc)
	{
		string strpepper1 = string.Format("{0}{1}{2}{3}",
		                           "PEPPER_PART_1",
		                           abc[0].ToString(),
		                           abc[1].ToString(),
		                           "PEPPER_PART_2");
		string strpepper2 = string.Format("{0}{1}{2}{3}{4}{5}{6}{7}",
		                           abc[2].ToString(),
		                           (abc[0] + abc[1] + abc[2]).ToString(),
		                           "d",
		                           (abc[2] - abc[2]).ToString(),
		                           (abc[1] + abc[2]).ToString(),
		                           "m",
		                           1995,
		                           "y");
		// strpepper1 and strpepper2 become part of the format string itself, so a brace in them
		// would be read as a placeholder. The five arguments fill only the trailing {0} to {4}.
		return string.Format(strpepper1 + strpepper2 +
		                           "{0}{1}{2}{3}{4}",
		                           abc[2].ToString(),
		                           (abc[0] + abc[1] + abc[2]).ToString(),
		                           "PEPPER_PART_3",
		                           "PEPPER_PART_4",
		                           (abc[0] + abc[1]).ToString());
	}
	#region Sound&MusicVoidman
	/// <summary>
	/// Music levels run from 0 to 8 and map to volume in steps of 1/8, so 4 gives 0.5 and 8 gives
	/// 1.0. Level 0 disables the audio source rather than setting its volume to 0.
	/// </summary>
	public static void SetSoundAndMusicVolume(int _sound_l, int _music_l)
	{
		float levels = 1F/8F;
		AudioSource music_player = GameObject.Find("Main Camera").GetComponent<AudioSource>();
		
		if(_music_l != 0)
		{
			music_player.enabled =true;
			music_player.volume = levels * _music_l;
		}
		else
		{
			music_player.enabled = false;
		}
	}
	#endregion
	#region Money methods
	/// <summary>
	/// Applies a signed change to the balance, in thousands, only if the result stays strictly
	/// above zero, and returns whether it did. Example: a balance of 1.0 with difference -1.0 gives
	/// 0, which is refused, so the balance can never be spent down to exactly zero. Spending is
	/// added to SpentMoney and income to EarnedMoney, both as positive totals.
	/// </summary>
	public static bool SetMoney(float difference)
	{
		if (Data.CurrentMoney + difference > 0)
		{
			Data.CurrentMoney += difference;
			if (difference < 0)
				Data.SpentMoney -= difference;
			else
				Data.EarnedMoney += difference;
			return true;
		}
		return false;
	}
	#endregion
	#region Cars methods
	/// <summary>
	/// Copies the saved current car into CurrentPlayerCar. It does not change the car selected in
	/// StaticCarsController.
	/// </summary>
	public static void LoadCurrentPlayerCar()
	{
		CurrentPlayerCar = Data.CurrentCar;
	}
	/// <summary>
	/// Stores the selected car's ID and saves. It then refreshes the first info label with that
	/// car's name.
	/// </summary>
	public static void SaveCurrentPlayerCar()
	{
		Data.CurrentCar = StaticCarsController.CurrentCarID;
		Configuration.SaveData();
		CurrentPlayerCarName = StaticCarsController.UserCurrentCar.Name;
		UpdateText();
	}
	/// <summary>
	/// Returns the index of the first record in Data.Cars that contains model anywhere in its text,
	/// or -1. Matching is by substring over the whole model!colors!upgrades string, so a name
	/// contained in a longer name matches that record if it comes first. Only the first
	/// Data.CarsCount records are searched.
	/// </summary>
	public static int GetModelIndex(string model)
	{
		int carsCount = Data.CarsCount;
		for (int i = 0; i < carsCount; i++)
		{
			if (Data.Cars[i].IndexOf(model) != -1)
			{
				return i;
			}
		}
		return -1;
	}
	/// <summary>
	/// Joins the fields with '!', so the record keeps the model!colors!upgrades layout that
	/// Split('!') reads.
	/// </summary>
	public static void SaveModelData(int _index, string[] _data)
	{
		Data.Cars[_index] = string.Join("!", _data);
	}
	/// <summary>
	/// Returns the Data.CarsBodyKits slot whose model:kit entry contains _model, or -1. Null slots
	/// are skipped, and matching is by substring, as in GetModelIndex.
	/// </summary>
	public static int CheckKit(string _model)
	{
		int carsCount = Data.CarsCount;
		string[] tempcarsbodykits = Data.CarsBodyKits;
		for (int i = 0; i < carsCount; i++)
		{
			if (tempcarsbodykits[i] != null && tempcarsbodykits[i].Contains(_model))
			{
				return i;
			}
		}
		return -1;
	}
	/// <summary>
	/// Reads the kit number after the colon in a model:kit entry, so "Bullet:3" gives 3. An index
	/// of -1, an index out of range, or an empty or null slot gives 0, the factory body.
	/// </summary>
	public static int GetKit(int _index)
	{
		string tempdata = string.Empty;
		if(_index != -1 && _index < Data.CarsBodyKits.Length)
			tempdata = Data.CarsBodyKits[_index];
		if (tempdata != string.Empty && tempdata != null)
		{
			return Convert.ToInt32(tempdata.Split(':')[1]);
		}
		else
			return 0;
	}
	/// <summary>
	/// Sets the body kit of the car selected in StaticCarsController and charges _cost. Returns 3
	/// if that kit is already fitted, 0 if the money was refused, and -1 on success. A car with no
	/// kit entry yet takes the first empty or null slot.
	/// </summary>
	public static int BuyKit(int _kit, float _cost)
	{
		int carsCount = Data.CarsCount;
		int index = StaticCarsController.CurrentCarID;
		string model = Configuration.CarsDB.CarsData[index].Model;
		int kitIndex = CheckKit(model);
		if(kitIndex != -1)
			Debug.Log(Data.CarsBodyKits[kitIndex]);
		// The model has no entry yet, so the first free slot among the first CarsCount slots is
		// taken.
		if (kitIndex == -1)
		{
			for (int i = 0; i < carsCount; i++)
			{
				if (Data.CarsBodyKits[i] == string.Empty || Data.CarsBodyKits[i] == null)
				{
					kitIndex = i;
					break;
				}
			}
			Debug.Log("FindIndex " + kitIndex + " " + carsCount);
		}
		// The fitted kit is checked first, so buying the same kit again neither charges money nor
		// rewrites the entry.
		if (GetKit(kitIndex) != _kit)
		{
			// The money must be taken before the kit is stored. A refused payment leaves the entry
			// unchanged.
			if (Configuration.SetMoney(-_cost))
			{
				Configuration.SaveKit(kitIndex, model, _kit);
			}
			else
				return 0;
		}
		else
			return 3;
		return -1;
	}
	/// <summary>
	/// Overwrites one slot with "model:kit" and saves. GetKit and CheckKit parse this same form.
	/// </summary>
	public static void SaveKit(int _index, string _model, int _kit)
	{
		Data.CarsBodyKits[_index] = _model + ":" + _kit;
		Configuration.SaveData();
	}
	/// <summary>
	/// Adds a model the player does not own and charges cost. Returns 0 on success, 1 if the money
	/// was refused, and 2 if the model is already owned.
	/// </summary>
	public static int AddCar(string model, float cost)
	{
		if (Configuration.GetModelIndex(model) == -1)
		{
			if (Configuration.SetMoney(-cost))
			{
				// A free car, such as the rating gift, does not count as a bought car in the
				// statistics.
				if(cost != 0.0f)
					Data.BuyCars ++;
				// CarsCount is raised before UpdatePlayerCars runs, because that method sizes
				// PlayerCars from it.
				Data.CarsCount++;
				List<string> tempcars = new List<string>(Data.Cars);
				// The trailing "!!" leaves the color and upgrade fields empty, so CheckCarColors
				// and GetCarUpgrade report no saved data for the new car.
				tempcars.Add(model + "!!");
				Data.Cars = tempcars.ToArray();
				Configuration.UpdatePlayerCars();
				Configuration.SaveData();
				return 0;
			}
			else
				return 1;
		}
		else
			return 2;
	}
	/// <summary>
	/// Sells a car unless it is the last one, and credits cost. The record is removed, the selected
	/// car's kit is reset to the factory body for free, the count and index list are updated, and
	/// the view switches to car 1. With only one car left it returns false and changes nothing.
	/// </summary>
	public static bool DeleteCar(string model, float cost)
	{
		if (Data.Cars.Length > 1)
		{
			List<string> tempcars = new List<string>(Data.Cars);
			tempcars.RemoveAt(GetModelIndex(model));
			Data.Cars = tempcars.ToArray();
			// Resets the kit of the car selected in StaticCarsController to 0 at no charge. If
			// that kit is already 0, BuyKit changes nothing.
			Configuration.BuyKit(0, 0.0f);
			// CarsCount is lowered before UpdatePlayerCars rebuilds PlayerCars at the new size.
			Data.CarsCount--;
			Configuration.SetMoney(cost);
			Configuration.UpdatePlayerCars();
			Configuration.SaveData();
			StaticCarsController.ChangeCar(1);
			return true;
		}
		else
			return false;
	}
	#endregion
	#region Paints methods
	/// <summary>
	/// True when the model is owned and its color field, the second '!' field, is not empty.
	/// </summary>
	public static bool CheckCarColors(string model)
	{
		int index = Configuration.GetModelIndex(model);
		if (index != -1)
		{
			string temp = Data.Cars[index].Split('!')[1];
			if (temp != string.Empty)
			{
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// Parses the color field "r,g,b,r,g,b," into two opaque colors, body first and disks second.
	/// Precondition: the model is owned and CheckCarColors returns true for it.
	/// </summary>
	public static Color[] GetCarColors(string model)
	{
		int n;
		Color[] result = new Color[2] { new Color(), new Color() };
		int index = GetModelIndex(model);
		string temp = Data.Cars[index].Split('!')[1];
		string[] codes = temp.Split(',');
		for (n = 0; n < 2; n++)
		{
			for (int i = 0; i < 3; i++)
			{
				// For a Color, index 0, 1 and 2 are r, g and b. The codes are read in groups of
				// three, one group per color.
				result[n][i] = (float)Convert.ToDouble(codes[n * 3 + i]);
			}
			// Alpha is not stored, so it is set to fully opaque.
			result[n].a = 1.0f;
		}
		return result;
	}
	/// <summary>
	/// Charges for a paint job and writes the colors into the car's record. Returns false, with
	/// nothing written, if the money was refused.
	/// </summary>
	public static bool SaveCarColors(string model, Color[] CarsColors, PaintCarPartsE part)
	{
		float cost = 0;
		switch (part)
		{
			case PaintCarPartsE.Body:
				cost = BODY_PAINT_PRICE;
				break;
			case PaintCarPartsE.Disk:
				cost = DISK_PAINT_PRICE;
				break;
			case PaintCarPartsE.Gift:
				cost = 0;
				break;
		}
		// Converts dollars to the thousands used for money: Body 500 becomes 0.5, Disk 450 becomes
		// 0.45, and Gift stays 0.
		cost /= 1000;
		if (Configuration.SetMoney(-cost))
		{
			// PaintsCount is indexed by the part's numeric value, and only paid parts are counted.
			if (part != PaintCarPartsE.Gift) Data.PaintsCount[(int)part]++;
			int index = GetModelIndex(model);
			string data = string.Empty;
			string[] temp = Data.Cars[index].Split('!');
			// Each color adds "r,g,b," with a trailing comma. Two colors give six numbers, which
			// GetCarColors reads back by position, so callers pass body then disks.
			for (int i = 0; i < CarsColors.Length; i++)
			{
				for (int n = 0; n < 3; n++)
					data += CarsColors[i][n].ToString() + ',';

			}
			// Only the color field is replaced. The model name and the upgrade field stay as they
			// were.
			temp[1] = data;
			Configuration.SaveModelData(index, temp);
			Configuration.SaveData();
			return true;
		}
		else
			return false;
	}
	#endregion
	#region Upgrades methods
	/// <summary>
	/// Loads an owned model's six upgrade levels into StaticCarsController.UpgradesLevels and
	/// returns true. For an unowned model or an empty upgrade field it returns false and leaves the
	/// levels untouched.
	/// </summary>
	public static bool GetCarUpgrade(string model)
	{
		int index = Configuration.GetModelIndex(model);
		if (index != -1)
		{
			// The upgrade list is the third '!' field of the record.
			string temp = Data.Cars[index].Split('!')[2];
			if (temp != string.Empty)
			{
				int[] tempUpgradeLevels = new int[6];
				string[] data = temp.Split(',');
				// A saved field "a,b,c,d,e,f," splits into seven pieces, the last one empty. A
				// field with no comma counts as no data.
				if(data.Length > 1)
				{
					for (int i = 0; i < tempUpgradeLevels.Length; i++)
					{
						tempUpgradeLevels[i] = Convert.ToInt32(data[i]);
					}
						StaticCarsController.UpgradesLevels = tempUpgradeLevels;
					return true;
				}
			}
		}
		return false;
	}
	/// <summary>
	/// Moves one upgrade part up or down by _difference, meaning 1 to buy or -1 to sell; any other
	/// value costs nothing. Buying from level L costs CalculatePrice(L). Selling from level L
	/// refunds half of CalculatePrice(L - 1). Example: buying level 2 to 3 costs CalculatePrice(2),
	/// and selling it back refunds half that.
	/// </summary>
	public static bool SaveCarUpgrade(string model, UpgradeCarPartsE part, int _difference)
	{
		int temppart = (int)part;
		int templevel = StaticCarsController.UpgradesLevels[temppart] + _difference;
		float cost = 0;
		if (_difference == 1)
			cost = -1 * StaticCarsController.UpgradeParts[temppart].CalculatePrice(templevel - 1);
		else if (_difference == -1)
			cost = StaticCarsController.UpgradeParts[temppart].CalculatePrice(templevel) / 2;
		// The level, the statistics and the record change only after the money change succeeds.
		if (Configuration.SetMoney(cost))
		{
			// Only purchases count in UpgradesCount, indexed by part number.
			if (_difference == 1) Data.UpgradesCount[temppart]++;
			StaticCarsController.UpgradesLevels[temppart] += _difference;
			int[] tempArray = StaticCarsController.UpgradesLevels;
			string data = string.Empty;
			// Writes all six levels as "a,b,c,d,e,f,", the form GetCarUpgrade parses.
			for (int i = 0; i < 6; i++)
			{
				data += tempArray[i].ToString() + ",";
			}
			int index = Configuration.GetModelIndex(model);
			string[] temp = Data.Cars[index].Split('!');
			// Only the upgrade field is replaced. The model name and colors stay as they were.
			temp[2] = data;
			Configuration.SaveModelData(index, temp);
			return true;
		}
		else
			return false;
	}
	#endregion
	#region Updates
	/// <summary>
	/// Rebuilds PlayerCars as the CarsDB indices of owned cars. It walks the database in order and
	/// compares each model name exactly with the model field of every owned record. Example: owning
	/// database models 5 and 2 gives {2, 5}, whatever the order of purchase. If a record matches no
	/// database model, the last slot keeps the value 0.
	/// </summary>
	public static void UpdatePlayerCars()
	{
		int tottalCars = CarsDB.CarsData.Length;
		int playerCars = Data.CarsCount;
		int playerCarIndex = 0;
		PlayerCars = new int[playerCars];
		for (int i = 0; i < tottalCars; i++)
		{
			string temp = CarsDB.CarsData[i].Model;
			for (int n = 0; n < playerCars; n++)
			{
				if (temp == Data.Cars[n].Split('!')[0])
				{
					PlayerCars[playerCarIndex] = i;
					playerCarIndex++;
				}
			}
		}
	}
	/// <summary>
	/// Stores the flag for OnGUI. When the panel exists, it also shows or hides the panel's
	/// background and icon textures.
	/// </summary>
	public static void ShowUserInformation(bool _visible)
	{
		Configuration.ShowUserInformationState = _visible;
		if(Configuration.UserInfoPanelGO != null)
		{
			Configuration.UserInfoPanelGO.guiTexture.enabled = _visible;
			Configuration.UserInfoPanelGO.transform.GetChild(0).gameObject.guiTexture.enabled = _visible;
		}
	}
	#endregion
	/// <summary>
	/// Draws the car name and money labels while information is visible, no loading screen is up
	/// and the mode is not Race. It relies on being called during a Unity OnGUI pass, the only
	/// place GUI.Label works.
	/// </summary>
	public static void OnGUI()
	{
		if(Configuration.ShowUserInformationState && Configuration.LoadScreen == null && Configuration.Mode != GameModeE.Race)
		{
			for( int i = 0 ; i < 2 ; i++ )
			{
				// No label is drawn until Init has copied the rectangles and a text style has been
				// set.
				if(Configuration.UserInfoRect != null && Configuration.UserInfoTextStyle != null)
				{
					GUI.Label(Configuration.UserInfoRect[i], Configuration.UserInfoText[i], Configuration.UserInfoTextStyle);
				}
			}
		}
	}
	/// <summary>
	/// Applies one settings page. General stores unit, language, FPS display and camera, rebuilds
	/// the language tables, then loads scene 1 behind a loading screen. Sounds only stores the two
	/// levels, which the SaveData at the end writes. Graphics stores the quality level and closes
	/// the application.
	/// </summary>
	public static void ApplySettings(SettingsCategories _category, ChangedSettingsPoints _points)
	{
		switch(_category)
		{
			case SettingsCategories.General:
				Data.CurrentUnit = _points.Unit;
				Data.CurrentLanguage = _points.Language;
				// The FPS option arrives as a number, and only 1 means on.
				Data.GraphicsShowFPS = _points.ShowFPS == 1;
				Data.SavedCamera = _points.StandartCamera;
				// Any camera choice other than 3 marks the default camera as changed. Choosing 3
				// leaves the flag as it was.
				if(_points.StandartCamera != 3) Data.ChangeDefaultCamera = true;
				Configuration.LanguageSetup();
				Configuration.SaveData();
				StaticWindowController.DestroyWindow();
				new LoadingScreen().Build();
				Configuration.LoadLevel(1);
				break;
			case SettingsCategories.Sounds:
				Data.CurrentMusicLevel = _points.MusicLevel;
				Data.CurrentSoundsLevel = _points.SoundsLevel;
				break;
			case SettingsCategories.Graphics:
				Data.GraphicsQualityLevel = _points.GraphicsQualityLevel;
				Configuration.SaveData();
				// Camera, GUI layer, FPS counter, menu GUI, lights and GUI textures are all
				// switched off before the quality change.
				GameObject MainCamera = GameObject.Find("Main Camera");
				MainCamera.GetComponent<Camera>().enabled = false;
				MainCamera.GetComponent<GUILayer>().enabled = false;
				MainCamera.GetComponent<FPSCounter>().enabled = false;
				MenuController.GUIEnabled = false;
				GameObject[] objs = (GameObject[]) UnityEngine.Object.FindSceneObjectsOfType(typeof(GameObject));
				foreach (GameObject temp in objs)
				{
					Light light = temp.GetComponent<Light>();
					GUITexture texture = temp.GetComponent<GUITexture>();
					if (texture != null) texture.enabled = false;
					if (light != null) light.enabled = false;
				}
			    // The application quits after this step, whether or not SetQualityLevel throws.
			    // The saved GraphicsQualityLevel remains for the next start. Passing false skips
			    // applying expensive changes at this point.
			    try
			    {
			        QualitySettings.SetQualityLevel(Data.GraphicsQualityLevel, false);
			    }
			    catch
			    {
			        Application.Quit();
			    }
			    Application.Quit();
				break;
		}
		// A final save, so changes on every page, including Sounds, reach the saved record.
		Configuration.SaveData();
	}
	/// <summary>
	/// Rebuilds UserInfoText from the car name and the money. Money is stored in thousands, so it
	/// is multiplied by 1000 first: 12.5 becomes 12500, then it is grouped with spaces and given a
	/// trailing dollar sign.
	/// </summary>
	public static  void UpdateText()
	{
		Configuration.UserInfoText = new string[2] {
			Configuration.CurrentPlayerCarName,
	        string.Format("{0:### ### ###}", Configuration.Data.CurrentMoney * 1000) + "$"}; 
	}
	/// <summary>
	/// Sets Mode and adjusts the car view. Main hides the car info and feature panels and turns
	/// look-around on. Garage and Shop show the panels and turn look-around off. Other modes only
	/// set Mode.
	/// </summary>
	public static void SwitchGameMode(GameModeE _mode)
	{
		Configuration.Mode = _mode;
		switch (_mode)
		{
			case GameModeE.Main:
				StaticCarsController.ShowCarInfoRects(false);
				StaticCarsController.ShowCarFeatures(false);
				StaticCarsController.LookAround(true);
				break;
			case GameModeE.Garage:
				StaticCarsController.ShowCarInfoRects(true);
				StaticCarsController.ShowCarFeatures(true);
				StaticCarsController.LookAround(false);
				break;
			case GameModeE.Shop:
				StaticCarsController.ShowCarInfoRects(true);
				StaticCarsController.ShowCarFeatures(true);
				StaticCarsController.LookAround(false);
				// Shop always starts at the first database car.
				StaticCarsController.CurrentCarID = 0;
				// On first launch Init calls this before any car is owned, so the car load is
				// skipped then.
				if (Data.NotFirstLaunch) StaticCarsController.ChangeCar(0);
				break;
		}
	}
	#region Language
	/// <summary>
	/// Fills LangStruct and LangDictionary for the language in Data.CurrentLanguage. Both are
	/// cleared first, because Add throws on a duplicate key and a second call would otherwise fail.
	/// A value matching none of the three cases leaves the tables empty. A key missing in the
	/// chosen language throws when looked up, as Init's Welcome lookup would.
	/// </summary>
	public static void LanguageSetup()
	{
		Configuration.Language = (GameLanguageE)Data.CurrentLanguage;
		// ReturnFormat gets the same dictionary instance, so it sees the entries added below
		// without being assigned again.
		ReturnFormat.Dict = LangDictionary;
		Configuration.LangDictionary.Clear();
		LangStruct.MenuDictionary.Clear();
		switch (Configuration.Language)
		{
			// Russian texts. Every array has the same declared size in all three branches.
			case GameLanguageE.Russian:
				LangStruct.UpgradePartsName = new string[6] { "двигатель", "турбонаддув", "трансмиссия", "оксид азота", "снижение массы", "шины" };
				LangStruct.CarFeatures = new string[5] { "уровень", "мощность", "масса", "сцепление", "оксид азота" };
				LangStruct.CarFeaturesPostfix = new string[5] { string.Empty, " л.с.", " кг", string.Empty, "x" };
				LangStruct.PaintPartsName = new string[2] { "кузов", "диски" };
				LangStruct.DifficultyLevels = new string[3] { "новичок", "опытный", "профи" };
				LangStruct.GraphicsLevels = new string[5] { "ужасный", "низкий", "нормальный", "отличный", "превосходный" };
				LangStruct.DistanceType = new string[3] { "четверть мили", "половина мили", "миля" };
				LangStruct.RaceModeTypes = new string[3] { "карьера", "быстрая гонка", "обучение" };
				// The language names are the same in every branch, each written in its own
				// language.
				LangStruct.Languages = new string[3] { "русский", "english", "українська" };
				LangStruct.RaceCameras = new string[7] { "слева сзади", "от переднего бампера", "от заднего бампера", "сзади", "слева спереди", "сверху", "свободный обзор" };
				LangStruct.SpeedUnitsFull = new string[2] {"километры в час","милли в час"};
				LangStruct.SpeedUnitsShort = new string[2] {"км/ч","миль/ч"};
				// The LCD unit labels are the same in every language.
				LangStruct.SpeedUnitsLCD = new string[2] {"KMH","MPH"};
				
				// Menu entries are keyed by menu name. Some take a title, a heading and button
				// labels; others take only a title and button labels.
				LangStruct.MenuDictionary.Add
					("MainMenu",new MenuStrings("главное меню",new string[] {"гонка","гараж","магазин","статистика","настройки","выход"}));
				LangStruct.MenuDictionary.Add
					("ShopMenu",new MenuStrings("магазин","Характеристики",new string[] {"предыдущая","осмотреть","купить","следующая"}));
				LangStruct.MenuDictionary.Add
					("GarageMenu",new MenuStrings("гараж","Характеристики",new string[] {"предыдущая","тюнинг","визуальный тюнинг","осмотреть","продать","следующая"}));
				LangStruct.MenuDictionary.Add
					("StatisticsMenu",new MenuStrings("статистика",new string[] {"сброс игрового прогресса"}));
				LangStruct.MenuDictionary.Add
					("SettingsMenu",new MenuStrings("настройки",new string[] {"общие","звук","графика","об игре","оценить игру"}));
				LangStruct.MenuDictionary.Add
					("VisualTuningMenu",new MenuStrings("визуальный тюнинг",new string[] {"боди-киты","перекрасить"}));
				LangStruct.MenuDictionary.Add
					("BodyKitChangeMenu",new MenuStrings("выберите боди-кит",new string[] {"осмотреть","купить"}));
				LangStruct.MenuDictionary.Add
					("PaintMenu",new MenuStrings("покрасочные работы","Характеристики",new string[] {"кузов","диски"}));
				LangStruct.MenuDictionary.Add
					("PaintPatternMenu",new MenuStrings(string.Empty,"Выберите цвет",new string[] {"осмотреть","покрасить"}));
				// UpgradeMenu's buttons reuse UpgradePartsName, so that array must be assigned
				// earlier in the branch. RaceMenu likewise reuses RaceModeTypes.
				LangStruct.MenuDictionary.Add
					("UpgradeMenu",new MenuStrings("апгрейд","Характеристики",LangStruct.UpgradePartsName));
				LangStruct.MenuDictionary.Add
					("UpgradePatternMenu",new MenuStrings(string.Empty,new string[] {"продать","купить"}));
				LangStruct.MenuDictionary.Add
					("RaceMenu",new MenuStrings(string.Empty,LangStruct.RaceModeTypes));
				LangStruct.MenuDictionary.Add
					("CareerMenu",new MenuStrings("нажмите на нужную ячейку в окне выше",new string[0]));
				LangStruct.MenuDictionary.Add
					("QuickRaceMenu",new MenuStrings("нажмите на нужную ячейку в окне выше",new string[0]));
				LangStruct.MenuDictionary.Add
					("InRaceMenu",new MenuStrings(string.Empty,new string[] {"вернуться в игру","рестарт","выход"}));
				LangStruct.MenuDictionary.Add
					("AfterRaceMenu",new MenuStrings(string.Empty,new string[] {"рестарт","следующая гонка","выход"}));
				
				LangStruct.NumericalString = new string[6]{"первый","второй","третий","четвёртый","пятый","шестой"};
				
				// Six descriptions, in the same order as UpgradePartsName.
				LangStruct.UpgradePartsInformation = new string[6]{
					"Увеличение мощности двигателя позволяет уменьшить время разгона и увеличить максимальную скорость автомобиля.",
					"Турбонаддув увеличивает КПД двигателя, тем самым увеличивая его мощность.",
					"Улучшенная коробка передач уменьшает потери мощности и снижает время переключения передач.",
					"Баллон с оксидом азота даёт огромное увеличение мощности двигателя на короткое время.",
					"Уменьшение веса позволяет уменьшить время разгона и увеличить максимальную скорость автомобиля.",
					"Новые шины обеспечивают лучшее сцепление с дорогой, в следствии чего, уменьшается время разгона автомобиля."};
				// Buy prompts in the same part order. Each has one {0} placeholder for the stage.
				LangStruct.UpgradeConfirmationBuyParts = new string[6]{
					"Вы действительно хотите приобрести более мощный двигатель {0} стадии?",
					"Вы действительно хотите усовершенствовать турбонаддув до {0} стадии?",
					"Вы действительно хотите улучшить трансмиссию до {0} стадии?",
					"Вы действительно хотите приобрести более мощную систему прямого впрыска топлива {0} стадии?",
					"Вы действительно хотите снизить вес автомобиля до {0} стадии?",
					"Вы действительно хотите приобрести шины с улучшенным сцеплением {0} стадии?"};
				
				Configuration.LangDictionary.Add("TutorialGas",
"Для начала гонки нажмите на педаль газа.");
				Configuration.LangDictionary.Add("TutorialGasAfterStart",
"Отпустите педаль газа!");
				Configuration.LangDictionary.Add("TutorialShift",
"Для переключения передач нажимайте на верхнюю половину тахометра. Переключайте как только появится синий или зелённый индикатор.");
				Configuration.LangDictionary.Add("TutorialShiftLast",
"Индикатор не загорается на последней передаче, ничего переключать уже не нужно.");
				Configuration.LangDictionary.Add("AboutGame",
"Об игре");
				Configuration.LangDictionary.Add("ResourcesInGame",
"Ресурсы используемые в игре");
				Configuration.LangDictionary.Add("AboutGameTextPart1",
"Программисты:\nИван Петров\n\nХудожники:\nИван Петров\nОлег Сидоров\n\nМузыка:\nDesert Coyote - Love Mashine");
				Configuration.LangDictionary.Add("AboutGameTextPart2",
"Локализация:\nИван Петров\n\nТестеры:\nИван Петров\nПавел Орлов\nРоман Белов\nОлег Сидоров\nИгорь Смирнов\nАртём Волков");
				Configuration.LangDictionary.Add("ResourcesInGameText",
"В элементах меню игры используется набор иконок \"Reflection\" от Webdesigner Depot. Ссылка на источник: \n\nhttp://www.webdesignerdepot.com/2010/07/200-exclusive-free-icons-reflection/");
				Configuration.LangDictionary.Add("Welcome",
"Добро пожаловать в Drag Racing 3D!\nВ данный момент у вас нет ни одной машины, но у вас есть немного денег на покупку первой машины. Сейчас Вы находитесь в магазине и должны сделать свою первую покупку.");
				Configuration.LangDictionary.Add("BuyFirstCar",
"Вы должны купить свой первый автомобиль!");
				Configuration.LangDictionary.Add("ConfirmBuyCar",
"Вы действительно хотите купить {0} за {1}$?");
				Configuration.LangDictionary.Add("ConfirmSellCar",
"Вы действительно хотите продать {0} за {1}$?");
				// The prompt shows BODY_PAINT_PRICE in dollars. SaveCarColors charges that amount
				// divided by 1000 against money kept in thousands.
				Configuration.LangDictionary.Add("ConfirmBuyBodyPaint",
"Вы действительно хотите покрасить кузов автомобиля выбранным цветом? Покраска обойдётся Вам в " + BODY_PAINT_PRICE + "$");
				Configuration.LangDictionary.Add("ConfirmBuyDiskPaint",
"Вы действительно хотите покрасить диски автомобиля выбранным цветом? Покраска обойдётся Вам в " + DISK_PAINT_PRICE + "$");
				// Only placeholder {1} appears, so the caller's format call must supply at least
				// two arguments.
				Configuration.LangDictionary.Add("ConfirmBuyUpgrade",
" Апгрейд обойдётся Вам в {1:### ###}$.");
				Configuration.LangDictionary.Add("ConfirmSellUpgrade",
"Вы действительно хотите продать этот апгрейд за {0:### ###}$ и вернуть его к {1} стадии?");
				Configuration.LangDictionary.Add("WarningUpLevelBuyUpgrade",
"Этот апгрейд повысит класс мощности Вашего автомобиля до {0} уровня!\n");
				Configuration.LangDictionary.Add("WarningDownLevelSellUpgrade",
"Продажа этого апгрейда понизит класс мощности Вашего автомобиля до {0} уровня.\n");
				Configuration.LangDictionary.Add("SuccessfulBuy",
"Спасибо за покупку! Автомобиль приобретён и привезён к Вам в гараж.");
				Configuration.LangDictionary.Add("FailedBuy",
"У Вас недостаточно средств для покупки автомобиля.");
				Configuration.LangDictionary.Add("FailedBuyUpgrade",
"У Вас недостаточно средств для покупки этого апгрейда.");
				Configuration.LangDictionary.Add("AlreadyHaveCar",
"У Вас уже есть такая машина.");
				Configuration.LangDictionary.Add("FailedSell",
"Вы не можете продать единственный автомобиль в гараже.");
				// "{2} 000$" prints the price in thousands followed by three literal zeros, which
				// matches money kept in thousands.
				Configuration.LangDictionary.Add("ShopCarInformation",
"Двигатель: {0} л.с.\nВес: {1} кг\n{2} 000$");
				Configuration.LangDictionary.Add("AfterRaceRewardsTitles",
"Время гонки: \nПриз за гонку: \nОтрыв на финише: \nХорошие переключения: \nОтличные переключения: \nРазгон от 0 до 60 миль/ч: \nРазгон от 0 до 100 миль/ч: \nМаксимальная скорость: \n\nИтого: {0}");
				Configuration.LangDictionary.Add("m",
"м");
				Configuration.LangDictionary.Add("h",
"ч");
				Configuration.LangDictionary.Add("s",
"с");
				Configuration.LangDictionary.Add("rpm",
"об/мин");
				Configuration.LangDictionary.Add("LSLoadingText",
"Загрузка... Пожалуйста, ждите...");
				Configuration.LangDictionary.Add("GeneralStatistics",
"Общая статистика");
				Configuration.LangDictionary.Add("RacesStatistics",
"Статистика по гонкам");
				Configuration.LangDictionary.Add("GeneralStatisticsStrings",
"Заработано денег: \nПотрачено денег: \nКуплено машин: \nОбщее время игры: \nОбщее время гонок: \nВсего гонок: \nВыиграно гонок: \nПроиграно гонок: \n");
				Configuration.LangDictionary.Add("RacesStatisticsStrings",
"Переключено передач: \nОтличные переключения: \nХорошие переключения: \nЛучшее время на 1/4 мили: \nЛучшее время на 1/2 мили: \nЛучшее время разгона от 0 до 60: \nЛучшее время разгона от 0 до 100: \nМаксимальная скорость: \nМаксимальный отрыв на финише: \n");
				Configuration.LangDictionary.Add("RemarkGraphicsAttention", "\nВНИМАНИЕ! После изменения уровня графики произойдёт закрытие игры, а графические изменения вступят в силу при следующем запуске."); 
				Configuration.LangDictionary.Add("DoYouWantSave?", "Вы желаете сохранить внесённые изменения? ");
				Configuration.LangDictionary.Add("SaveGraphicsAttention", "ВНИМАНИЕ! Игра будет закрыта, при следующем запуске графические изменения вступят в силу."); 
				Configuration.LangDictionary.Add("LowFPSAttention", "ВНИМАНИЕ! На Вашем устройстве замечена низкая производительность, рекомендуется понизить уровень графики в настройках. Хотите перейти в панель настроек сейчас?");
				Configuration.LangDictionary.Add("RatingWindowTitle", "Оцените игру!");
			Configuration.LangDictionary.Add("RatingWindowText", "Если Вам понравилась игра, оцените её, пожалуйста! Нам очень важно ваше мнение. \n\nВ качестве поощрения, вы получите автомобиль AUDl TT (Bullet) в уникальном кузове, который невозможно купить в игре! Вам всего лишь нужно нажать на кнопку \"Перейти в Google Play\" и там поставить объективную оценку игре. После этого подарок будет ждать Вас в гараже. =)\n\nУБЕДИТЕСЬ ЧТО ПОДКЛЮЧЕНИЕ К ИНТЕРНЕТУ АКТИВНО!");
				Configuration.LangDictionary.Add("RatingWindowButtonOK", "Перейти в Google Play");
				Configuration.LangDictionary.Add("RatingWindowButtonCancel", "Оценить позже");		
				Configuration.LangDictionary.Add("ClearStatsConfirmation", "Вы действительно хотите сбросить весь игровой прогресс? Вся набранная статистика будет удалена, машины и деньги потеряны, игра будет перезапущена.");
				Configuration.LangDictionary.Add("BaseKit", "Заводской кузов\n{0}");
				Configuration.LangDictionary.Add("BodyKit", "Тюнинг-комплект, \n{0} стадия - {1}");
				Configuration.LangDictionary.Add("DoYouBaseKit", "Вы действительно хотите вернуться к заводскому кузову? Купленные ранее тюнинг-комплекты будут утеряны!");
				Configuration.LangDictionary.Add("DoYouBodyKit", "Вы действительно хотите приобрести тюнинг-комплект {0} стадии за {1}?");
				Configuration.LangDictionary.Add("AlreadyBodyKit", "У вас уже установлен этот кузов!");
				Configuration.LangDictionary.Add("SuccessBodyKit", "Кузов успешно установлен!");
				Configuration.LangDictionary.Add("NotMoneyBodyKit", "У Вас недостаточно денег для покупки этого тюнинг-комплекта!");
				Configuration.LangDictionary.Add("GeneralSettings", "Общие настройки");
				Configuration.LangDictionary.Add("Language", "Язык");
				Configuration.LangDictionary.Add("Units", "Единицы измерения скорости");
				Configuration.LangDictionary.Add("SoundsSetings", "Настройки звука");
				Configuration.LangDictionary.Add("SoundsVolumeLevel", "Автомобильные звуки");
				Configuration.LangDictionary.Add("MusicVolumeLevel", "Музыка в меню");
				Configuration.LangDictionary.Add("GraphicsSetings", "Настройки графики");
				Configuration.LangDictionary.Add("GraphicsLevel", "Уровень графики");
				Configuration.LangDictionary.Add("CheckPoints", "Контрольные точки");
				Configuration.LangDictionary.Add("SwitchGears", "Переключения передач");
				Configuration.LangDictionary.Add("Your", "Вы");
				Configuration.LangDictionary.Add("Rival", "Противник");
				Configuration.LangDictionary.Add("Defeated", "побеждён");
				Configuration.LangDictionary.Add("Failure", "Авария...");
				Configuration.LangDictionary.Add("EngineOverheating", "Перегрев двигателя...");
				Configuration.LangDictionary.Add("YouWin", "Ты выиграл!");
				Configuration.LangDictionary.Add("YouLose", "Ты проиграл . . .");
				Configuration.LangDictionary.Add("LookAroundCancel", "отмена");
				Configuration.LangDictionary.Add("UpgradeLevel", "{0} стадия");
				Configuration.LangDictionary.Add("CareerLevel", "Карьера - {0} уровень");
				Configuration.LangDictionary.Add("QuickRaceLevel", "Быстрая гонка - {0} уровень");
				Configuration.LangDictionary.Add("Maximum", "максимум");
				Configuration.LangDictionary.Add("Disabled", "выключен");
				Configuration.LangDictionary.Add("ShowFPS", "Показывать FPS");
				Configuration.LangDictionary.Add("StandartCamera", "Стандартное положение камеры");
				Configuration.LangDictionary.Add("True", "да");
				Configuration.LangDictionary.Add("False", "нет");
				break;

			// English texts, with the same array sizes and part order as the Russian branch.
			case GameLanguageE.English:
				LangStruct.UpgradePartsName = new string[6] { "engine", "turbo", "transmission", "nitro", "weight loss", "tires" };
				LangStruct.CarFeatures = new string[5] { "level", "power", "weight", "grip", "nitro" };
				LangStruct.CarFeaturesPostfix = new string[5] { string.Empty, " hp", " kg", string.Empty, "x" };
				LangStruct.PaintPartsName = new string[2] { "body", "disks" };
				LangStruct.DifficultyLevels = new string[3] { "beginner", "experienced", "professional" };
				LangStruct.GraphicsLevels = new string[5] { "terrible", "low", "normal", "good", "excellent" };
				LangStruct.DistanceType = new string[3] { "quarter mile", "half mile", "mile" };
				LangStruct.RaceModeTypes = new string[3] { "career", "quick race", "tutorial" };
				LangStruct.Languages = new string[3] { "русский", "english", "українська" };
				LangStruct.RaceCameras = new string[7] { "left rear", "front bumper", "rear bumper", "rear", "left front", "top", "free rotation" };
				LangStruct.SpeedUnitsFull = new string[2] {"kilometres per hour","miles per hour"};
				LangStruct.SpeedUnitsShort = new string[2] {"kmh","mph"};
				LangStruct.SpeedUnitsLCD = new string[2] {"KMH","MPH"};
				
				LangStruct.MenuDictionary.Add
					("MainMenu",new MenuStrings("main menu",new string[] {"race","garage","shop","statistics","settings","quit"}));
				LangStruct.MenuDictionary.Add
					("ShopMenu",new MenuStrings("shop","Informations",new string[] {"previous","view","buy","next"}));
				LangStruct.MenuDictionary.Add
					("GarageMenu",new MenuStrings("garage","Informations",new string[] {"previous","upgrade","visual tuning","view","sell","next"}));
				LangStruct.MenuDictionary.Add
					("StatisticsMenu",new MenuStrings("statistics",new string[] {"reset game data"}));
				LangStruct.MenuDictionary.Add
					("SettingsMenu",new MenuStrings("settings",new string[] {"general","sounds","graphics","about game","rate game"}));
				LangStruct.MenuDictionary.Add
					("VisualTuningMenu",new MenuStrings("visual tuning",new string[] {"body kits","paints job"}));
				LangStruct.MenuDictionary.Add
					("BodyKitChangeMenu",new MenuStrings("choose tuning kit",new string[] {"view","buy"}));
				LangStruct.MenuDictionary.Add
					("PaintMenu",new MenuStrings("paint job","Informations",new string[] {"body","disks"}));
				LangStruct.MenuDictionary.Add
					("PaintPatternMenu",new MenuStrings(string.Empty,"Choose color:",new string[] {"view","paint"}));
				// Reuses the English UpgradePartsName assigned at the top of this branch.
				LangStruct.MenuDictionary.Add
					("UpgradeMenu",new MenuStrings("upgrade","Informations",LangStruct.UpgradePartsName));
				LangStruct.MenuDictionary.Add
					("UpgradePatternMenu",new MenuStrings(string.Empty,new string[] {"sell","buy"}));
				LangStruct.MenuDictionary.Add
					("RaceMenu",new MenuStrings(string.Empty,LangStruct.RaceModeTypes));
				LangStruct.MenuDictionary.Add
					("CareerMenu",new MenuStrings("press on the desired sell in the window above",new string[0]));
				LangStruct.MenuDictionary.Add
					("QuickRaceMenu",new MenuStrings("press on the desired sell in the window above",new string[0]));
				LangStruct.MenuDictionary.Add
					("InRaceMenu",new MenuStrings(string.Empty,new string[] {"back to game","restart","quit to menu"}));
				LangStruct.MenuDictionary.Add
					("AfterRaceMenu",new MenuStrings(string.Empty,new string[] {"restart","next race","quit"}));
				
				LangStruct.NumericalString = new string[6]{"first","second","third","fourth","fifth","sixth"};
				
				LangStruct.UpgradePartsInformation = new string[6]{
					"The increase in engine output to reduce the acceleration and increase the maximum speed of the car.",
					"Turbo increase engine efficiency, thus increasing its capacity.",
					"Improved transmission reduces power losses and reduces the time shift.",
					"Balloon with nitric oxide is a huge increase in engine power for a short time.",
					"Weight reduction helps improve acceleration and increase the maximum speed of the car.",
					"New tires provide better traction, in consequence of which is reduced during acceleration."};
				LangStruct.UpgradeConfirmationBuyParts = new string[6]{
					"Do you really want to buy a more powerful engine {0} stage?",
					"Do you really want to improve turbocharger to {0} stage?",
					"Do you really want to improve the transmission to {0} stage?",
					"Do you really want to buy a more powerful system of direct fuel injection stage {0}?",
					"Do you really want to reduce the weight of the car to {0} stage?",
					"Do you really want to purchase tires with more grip {0} stage?"};
				
				
				Configuration.LangDictionary.Add("AboutGame",
"About game");
				Configuration.LangDictionary.Add("ResourcesInGame",
"Resources used in the game");
				Configuration.LangDictionary.Add("AboutGameTextPart1",
"Programmers:\nIvan Petrov\n\nArtists:\nIvan Petrov\nOleg Sidorov\n\nMusic:\nDesert Coyote - Love Mashine");
				Configuration.LangDictionary.Add("AboutGameTextPart2",
"Localization:\nIvan Petrov\n\nTesters:\nIvan Petrov\nPavel Orlov\nRoman Belov\nOleg Sidorov\nIgor Smirnov\nArtem Volkov");	
				
				Configuration.LangDictionary.Add("ResourcesInGameText",
"In the elements of the game menu, used a set of icons \"Reflection\" from Webdesigner Depot. Link to the source: \n\nhttp://www.webdesignerdepot.com/2010/07/200-exclusive-free-icons-reflection/");
			Configuration.LangDictionary.Add("RatingWindowTitle", "Rate the game!");
			Configuration.LangDictionary.Add("RatingWindowText", "If you like the game, please rate it! Your opinion is very important for us. \n\nIf you do it, you'll get AUDl TT (Bullet) with the body-kit that you can't buy in the game! Just press \"Rate now on Google play\" and rate us honestly. After you do it, you will find your present in the garage. =)\n\nMAKE SURE THAT THE INTERNET CONNECTION IS ACTIVE!");
			Configuration.LangDictionary.Add("RatingWindowButtonOK", "Rate now on Google Play");
			Configuration.LangDictionary.Add("RatingWindowButtonCancel", "Rate later");	
				Configuration.LangDictionary.Add("Welcome",
"Welcome to Drag Racing 3D!\n Now you do not have a car, but you have a little money to buy a first car. You are now in the shop and have to make your first purchase.");
				Configuration.LangDictionary.Add("BuyFirstCar",
"You have to buy first car!");
				Configuration.LangDictionary.Add("ConfirmBuyCar",
"Do you really want to buy {0} for {1} $?");
				Configuration.LangDictionary.Add("ConfirmSellCar",
"Do you really want to sell {0} for {1} $?");
				Configuration.LangDictionary.Add("ConfirmBuyBodyPaint",
"Do you really want to paint the car body color selected? Painting will cost you " + BODY_PAINT_PRICE + "$");
				Configuration.LangDictionary.Add("ConfirmBuyDiskPaint",
"Do you really want to paint the car drives in the selected color? Painting will cost you " + DISK_PAINT_PRICE + "$");
				// As in the other languages, only {1} is used, so two arguments are needed.
				Configuration.LangDictionary.Add("ConfirmBuyUpgrade",
" Upgrade will cost you {1:### ###}$.");
				Configuration.LangDictionary.Add("ConfirmSellUpgrade",
"Do you really want to sell this upgrade for {0:### ###}$, and return it to {1} the stage?");
				Configuration.LangDictionary.Add("WarningUpLevelBuyUpgrade",
"This upgrade will increase the power level of your vehicle class to {0} level! \n");
				Configuration.LangDictionary.Add("WarningDownLevelSellUpgrade",
"The sale of this upgrade will reduce your car's power class to {0} level.\n");
				Configuration.LangDictionary.Add("SuccessfulBuy",
"Thank you for your purchase! Vehicle purchased and brought to you in the garage.");
				Configuration.LangDictionary.Add("FailedBuy",
"Do you have enough money to buy a car.");
				Configuration.LangDictionary.Add("FailedBuyUpgrade",
"Do you have enough money to buy this upgrade.");
				Configuration.LangDictionary.Add("AlreadyHaveCar",
"Do you already have a car.");
				Configuration.LangDictionary.Add("FailedSell",
"You can not sell a single car in the garage.");
				// The price is in thousands, followed by three literal zeros.
				Configuration.LangDictionary.Add("ShopCarInformation",
"Engine: {0} hp\nWeight: {1} kg\n{2} 000$");
				Configuration.LangDictionary.Add("AfterRaceRewardsTitles",
"Race time: \nRace prize: \nFinish gap: \nGood shifts: \nPerfect shifts: \nAcceleration from 0 to 60 mph: \nAcceleration from 0 to 100 mph: \nMaximum speed: \n\nTotal: {0}");
				Configuration.LangDictionary.Add("m",
"m");
				Configuration.LangDictionary.Add("h",
"h");
				Configuration.LangDictionary.Add("s",
"s");
				Configuration.LangDictionary.Add("rpm",
"rpm");
				Configuration.LangDictionary.Add("LSLoadingText",
"Loading... Please wait...");
				Configuration.LangDictionary.Add("GeneralStatistics",
"General statistics");
				Configuration.LangDictionary.Add("RacesStatistics",
"Races statistics");
				Configuration.LangDictionary.Add("GeneralStatisticsStrings",
"Earned money: \nSpent money: \nBuy cars: \nTotal game time: \nTotal race time: \nRaces count: \nRaces win: \nRaces lost: \n");
				Configuration.LangDictionary.Add("RacesStatisticsStrings",
"Shifts count: \nPerfect shfts: \nGood shifts: \nBest time to 1/4 mile: \nBest time to 1/2 mile: \nBest acceleration time from 0 to 60: \nBest acceleration time from 0 to 100: \nMaximum speed: \nMaximum finish gap: \n");
				Configuration.LangDictionary.Add("TutorialGas",
"If you are ready to start the race press this gas pedal.");
				Configuration.LangDictionary.Add("TutorialGasAfterStart",
"You shouldn't press this pedal now!");
				Configuration.LangDictionary.Add("TutorialShift",
"For shifting up press the top of the tachometer. Press only when blue or green indicator glows.");
				Configuration.LangDictionary.Add("TutorialShiftLast",
"When you reach the last gear, indicator wouldn't glow. You needn't to shift up now.");
				Configuration.LangDictionary.Add("RemarkGraphicsAttention", "\nWARNING! After changes graphics level game will close, and visual changes will take effect the next time."); 
				Configuration.LangDictionary.Add("DoYouWantSave?", "You want to save your changes?");
				Configuration.LangDictionary.Add("SaveGraphicsAttention", "WARNING! The game will be closed, the next time the visual changes will take effect."); 
				Configuration.LangDictionary.Add("LowFPSAttention", "WARNING! On your device, seen poor performance, it is recommended to lower the graphics settings. Do you want to go to the settings panel now?");
				Configuration.LangDictionary.Add("ClearStatsConfirmation", "Do you really want to lose the whole game progress? All collect statistics will be removed, the car and the money lost, the game will be restarted.");
				Configuration.LangDictionary.Add("BaseKit", "Factory body\n{0}");
				Configuration.LangDictionary.Add("BodyKit", "Tuning-body, \n{0} stage - {1}");
				Configuration.LangDictionary.Add("DoYouBaseKit", "Do you really want to set the factory body? Previously purchased tuning kits will be lost!");
				Configuration.LangDictionary.Add("DoYouBodyKit", "Do you really want to buy a tuning kit {0} stages of {1}?");
				Configuration.LangDictionary.Add("AlreadyBodyKit", "Do you already have this body!");
				Configuration.LangDictionary.Add("SuccessBodyKit", "Body successfully installed!");
				Configuration.LangDictionary.Add("NotMoneyBodyKit", "You do not have the money to buy this tuning kit!");
				Configuration.LangDictionary.Add("GeneralSettings", "General settings");
				Configuration.LangDictionary.Add("Language", "Language");
				Configuration.LangDictionary.Add("Units", "Speed units");
				Configuration.LangDictionary.Add("SoundsSetings", "Sound settings");
				Configuration.LangDictionary.Add("SoundsVolumeLevel", "Volume level of the car sounds");
				Configuration.LangDictionary.Add("MusicVolumeLevel", "Volume level of the music in menu");
				Configuration.LangDictionary.Add("GraphicsSetings", "Graphics settings");
				Configuration.LangDictionary.Add("GraphicsLevel", "Graphics level");
				Configuration.LangDictionary.Add("CheckPoints", "Checkpoints");
				Configuration.LangDictionary.Add("SwitchGears", "Shifts");
				Configuration.LangDictionary.Add("EngineOverheating", "Engine overheating...");
				Configuration.LangDictionary.Add("Failure", "Crashed...");
				Configuration.LangDictionary.Add("Your", "Your");
				Configuration.LangDictionary.Add("Rival", "Rival");
				Configuration.LangDictionary.Add("Defeated", "defeated");
				Configuration.LangDictionary.Add("YouWin", "You win!");
				Configuration.LangDictionary.Add("YouLose", "You lose . . .");
				Configuration.LangDictionary.Add("LookAroundCancel", "cancel");
				Configuration.LangDictionary.Add("UpgradeLevel", "{0} level");
				Configuration.LangDictionary.Add("CareerLevel", "Career - {0} level");
				Configuration.LangDictionary.Add("QuickRaceLevel", "Quick race - {0} level");
				Configuration.LangDictionary.Add("Maximum", "maximum");
				Configuration.LangDictionary.Add("Disabled", "disabled");
				Configuration.LangDictionary.Add("ShowFPS", "Show FPS");
				Configuration.LangDictionary.Add("StandartCamera", "Standart camera position");
				Configuration.LangDictionary.Add("True", "yes");
				Configuration.LangDictionary.Add("False", "no");
				break;

			// Ukrainian texts, with the same array sizes and part order as the other two branches.
			case GameLanguageE.Ukrainian:
				LangStruct.UpgradePartsName = new string[6] { "двигун", "турбонаддув", "трансмісія", "оксид азоту", "зменшення маси", "шини" };
				LangStruct.CarFeatures = new string[5] { "рівень", "потужність", "маса", "зчеплення", "оксид азоту" };
				LangStruct.CarFeaturesPostfix = new string[5] { string.Empty, " л.с.", " кг", string.Empty, "x" };
				LangStruct.PaintPartsName = new string[2] { "кузов", "диски" };
				LangStruct.DifficultyLevels = new string[3] { "новачок", "досвідчений", "профі" };
				LangStruct.GraphicsLevels = new string[5] { "жахливий", "низький", "нормальний", "чудовий", "ідеальний" };
				LangStruct.DistanceType = new string[3] { "чверть милі", "половина милі", "миля" };
				LangStruct.RaceModeTypes = new string[3] { "кар'єра", "швидка гонка", "навчання" };
				LangStruct.Languages = new string[3] { "русский", "english", "українська" };
				LangStruct.RaceCameras = new string[7] { "зліва позаду", "від переднього бампера", "від заднього бампера", "позаду", "зліва попереду", "зверху", "вільний огляд" };
				LangStruct.SpeedUnitsFull = new string[2] {"кілометри у годину","милі у годину"};
				LangStruct.SpeedUnitsShort = new string[2] {"км/ч","миль/ч"};
				LangStruct.SpeedUnitsLCD = new string[2] {"KMH","MPH"};
				
				LangStruct.MenuDictionary.Add
					("MainMenu",new MenuStrings("головне меню",new string[] {"гонка","гараж","магазин","статистика","налаштування","вихід"}));
				LangStruct.MenuDictionary.Add
					("ShopMenu",new MenuStrings("магазин","Характеристики",new string[] {"попередня","оглянути","купити","наступна"}));
				LangStruct.MenuDictionary.Add
					("GarageMenu",new MenuStrings("гараж","Характеристики",new string[] {"попередня","тюнінг","візуальний тюнінг","оглянути","продати","наступна"}));
				LangStruct.MenuDictionary.Add
					("StatisticsMenu",new MenuStrings("статистика",new string[] {"скинути прогрес"}));
				LangStruct.MenuDictionary.Add
					("SettingsMenu",new MenuStrings("налаштування",new string[] {"загальні","звук","графіка","про гру","зацінити іграшку"}));
				LangStruct.MenuDictionary.Add
					("VisualTuningMenu",new MenuStrings("візуальний тюнінг",new string[] {"боді-комплекти","перефарбувати"}));
				LangStruct.MenuDictionary.Add
					("BodyKitChangeMenu",new MenuStrings("оберіть боді-комплект",new string[] {"оглянути","купити"}));
				LangStruct.MenuDictionary.Add
					("PaintMenu",new MenuStrings("фарбувальні роботи","Характеристики",new string[] {"кузов","диски"}));
				LangStruct.MenuDictionary.Add
					("PaintPatternMenu",new MenuStrings(string.Empty,"Оберіть колір",new string[] {"оглянути","пофарбувати"}));
				// Reuses the Ukrainian UpgradePartsName assigned at the top of this branch.
				LangStruct.MenuDictionary.Add
					("UpgradeMenu",new MenuStrings("апгрейд","Характеристики",LangStruct.UpgradePartsName));
				LangStruct.MenuDictionary.Add
					("UpgradePatternMenu",new MenuStrings(string.Empty,new string[] {"продати","купити"}));
				LangStruct.MenuDictionary.Add
					("RaceMenu",new MenuStrings(string.Empty,LangStruct.RaceModeTypes));
				LangStruct.MenuDictionary.Add
					("CareerMenu",new MenuStrings("натисніть на потрібну комірку у вікні зверху",new string[0]));
				LangStruct.MenuDictionary.Add
					("QuickRaceMenu",new MenuStrings("натисніть на потрібну комірку у вікні зверху",new string[0]));
				LangStruct.MenuDictionary.Add
					("InRaceMenu",new MenuStrings(string.Empty,new string[] {"повернутися до гри","рестарт","вийти"}));
				LangStruct.MenuDictionary.Add
					("AfterRaceMenu",new MenuStrings(string.Empty,new string[] {"рестарт","наступна гонка","вийти"}));
				
				LangStruct.NumericalString = new string[6]{"перший","другий","третій","четвертий","п'ятий","шостий"};
				
				LangStruct.UpgradePartsInformation = new string[6]{
					"Збільшення потужності двигуна дозволяє зменшити час розгону і збільшити максимальну швидкість автомобіля.",
					"Турбонаддув збільшує КПД двигуна, тим самим збільшуючи його потужність.",
					"Покращена коробка передач зменшує втрати потужності під час перемикання передач.",
					"Балон с оксидом азоту дає величезне збільшення потужності двигуна на короткий час.",
					"Зеншення ваги дозволяє зменшити час розгону і збільшити максимальну швидкість автомобіля.",
					"Нові шини забезпечують покращене зчеплення з дорогою, зменшуючи час, потрібний для розгону."};
				LangStruct.UpgradeConfirmationBuyParts = new string[6]{
					"Ви справді бажаєте придбати більш потужний двиген {0} стадії?",
					"Ви справді бажаєте покращити турбонаддув до {0} стадії?",
					"Ви дійсно бажаєте покращититрансмісію до {0} стадії?",
					"Ви дійсно бажаєте придбати більш потужну систему вприскування палива {0} стадії?",
					"Ви дійсно бажаєте знизити вагу автомобіля до {0} стадії?",
					"Ви дійсно бажаєте придбати шини з покращеним счепленням {0} стадії?"};
				
				Configuration.LangDictionary.Add("TutorialGas",
"Для початку гонки натисніть на педаль газу.");
				Configuration.LangDictionary.Add("TutorialGasAfterStart",
"Відпустіть педаль газу!");
				Configuration.LangDictionary.Add("TutorialShift",
"Для переключення передач натискайте на верхню половину тахометра. Переключайте  одразу, як побачите зелений або синій індикатор.");
				Configuration.LangDictionary.Add("TutorialShiftLast",
"Індикатор не спалахує на останній передачі, вам не потрібно більше нічого натискати.");
				Configuration.LangDictionary.Add("AboutGame",
"Про гру");
				Configuration.LangDictionary.Add("ResourcesInGame",
"Ресурси, що використовуються у грі");
				Configuration.LangDictionary.Add("AboutGameTextPart1",
"Програмісти:\nІван Петров\n\nХудожники:\nІван Петров\nОлег Сидоров\n\nМузика:\nDesert Coyote - Love Mashine");
				Configuration.LangDictionary.Add("AboutGameTextPart2",
"Локалізація:\nІван Петров\nОлег Сидоров\n\nТестери:\nІван Петров\nПавло Орлов\nРоман Бєлов\nОлег Сидоров\nІгор Смирнов\nАртем Волков");
				Configuration.LangDictionary.Add("ResourcesInGameText",
"У елементах гри використовується набір іконок \"Reflection\" от Webdesigner Depot. Посилання на джерело: \n\nhttp://www.webdesignerdepot.com/2010/07/200-exclusive-free-icons-reflection/");
				Configuration.LangDictionary.Add("Welcome",
"Вітаємо у Drag Racing 3D!\nЗараз в вас нема ні одного авто, але у вас є гроші на вашу першу машину. Зараз ви знаходитесь у магазині і маєте зрабити свій вибір. Обирайте з розумом!.");
				Configuration.LangDictionary.Add("BuyFirstCar",
"Ви маєте купити своє перше авто!");
				Configuration.LangDictionary.Add("ConfirmBuyCar",
"Ви дійсно бажаєте придбати {0} за {1}$?");
				Configuration.LangDictionary.Add("ConfirmSellCar",
"Ви впевнені, що хочете продати {0} за {1}$?");
				Configuration.LangDictionary.Add("ConfirmBuyBodyPaint",
"Ви справді бажаєте пофарбувати кузов автомобіля обраним кольором? Фарбування коштуватиме Вам " + BODY_PAINT_PRICE + "$");
				Configuration.LangDictionary.Add("ConfirmBuyDiskPaint",
"Ви справді бажаєте пофарбувати диски автомобіля обраним кольором? Фарбування коштуватиме Вам " + DISK_PAINT_PRICE + "$");
				// Only {1} is used here too, so two format arguments are needed.
				Configuration.LangDictionary.Add("ConfirmBuyUpgrade",
" Покращення обійдеться Вам у {1:### ###}$.");
				Configuration.LangDictionary.Add("ConfirmSellUpgrade",
"Ви дійсно хочете продати цей апгрейд за {0:### ###}$ і повернути його до {1} стадії?");
				Configuration.LangDictionary.Add("WarningUpLevelBuyUpgrade",
"Цей апгрейд підвищить клас потужності Вашого авто до {0} рівня!\n");
				Configuration.LangDictionary.Add("WarningDownLevelSellUpgrade",
"Продаж цього апгрейду знизаить рівень Вашого авто до показника {0}.\n");
				Configuration.LangDictionary.Add("SuccessfulBuy",
"Дякуємо за покупку! Автомобіль придбано і доставлено у Ваш гараж.");
				Configuration.LangDictionary.Add("FailedBuy",
"У Вас недостатньо коштів для покупки цього автомобіля.");
				Configuration.LangDictionary.Add("FailedBuyUpgrade",
"У Вас недостатньо коштів для покращення, крізіс мінєт папізже. .");
				Configuration.LangDictionary.Add("AlreadyHaveCar",
"У Вас вже є такий автомобіль.");
				Configuration.LangDictionary.Add("FailedSell",
"Ви не можете продати останнє авто у гаражі.");
				Configuration.LangDictionary.Add("ShopCarInformation",
"Двигун: {0} л.с.\nВага: {1} кг\n{2} 000$");
				Configuration.LangDictionary.Add("AfterRaceRewardsTitles",
"Час гонки: \nНагорода за гонку: \nВідрив на финіші: \nГарні перемикання: \nІдеальні перемикання: \nРозгін від 0 до 60 миль/год: \nРозгін від 0 до 100 миль/год: \nМаксимальна швидкість: \n\nУсього: {0}");
				Configuration.LangDictionary.Add("m",
"м");
				Configuration.LangDictionary.Add("h",
"год");
				Configuration.LangDictionary.Add("s",
"с");
				Configuration.LangDictionary.Add("rpm",
"об/хв");
				Configuration.LangDictionary.Add("LSLoadingText",
"Завантаження... Будь-ласка, заччекайте...");
				Configuration.LangDictionary.Add("GeneralStatistics",
"Загальна статистика");
				Configuration.LangDictionary.Add("RacesStatistics",
"Статистика за перегонами");
				Configuration.LangDictionary.Add("GeneralStatisticsStrings",
"Зароблено бабла: \nВитрачено бабла: \nПридбано машин: \nЗагальний час гри: \nЗагальній час перегонів: \nВсього перегонів: \nВиграно перегонів: \nПрограно перегонів: \n");
				Configuration.LangDictionary.Add("RacesStatisticsStrings",
"Перемкнено передач: \nІдеальні перемикання: \nЧудові переключення: \nКращий час на 1/4 милі: \nКращий час на 1/2 милі: \nКращий час розгону від 0 до 60: \nКращий час розгону від 0 до 100: \nМаксимальна швидкість: \nМаксимальный отрыв на финише: \n");
				Configuration.LangDictionary.Add("RemarkGraphicsAttention", "\nУВАГА! Після процесу змінення графіки гри вона закриється, а рівень графіки зміниться при наступному запуску гри."); 
				Configuration.LangDictionary.Add("DoYouWantSave?", "Ви бажаєте зберегти ці налаштування? ");
				Configuration.LangDictionary.Add("SaveGraphicsAttention", "nУВАГА! Після процесу змінення графіки гри вона закриється, а рівень графіки зміниться при наступному запуску гри."); 
				Configuration.LangDictionary.Add("LowFPSAttention", "УВАГА! На Вашому девайсі помічена   низька продуктивність, рекомендуємо понизити рівень графіки в налаштуваннях. Хочете перейти в панель налаштувань зараз?");
				Configuration.LangDictionary.Add("RatingWindowTitle", "Зацініть гру!");
			Configuration.LangDictionary.Add("RatingWindowText", "Якщо тобі сподобалась гра, козаче, то оціни її, будь ласкавий. Для нас важлива кожна думка та оцінка!. \n\nЗвичайно ти не залишишся без подарунка. Ти отримаєш автомобіль AUDl TT (Bullet) в унікальному кузові, що ти ніколи не зможеш купити у грі! Тобі лише потрібно натиснути на кнопку \"Перейти вдоGoogle Play\" и там поставити об'єктивну оцінку грі. Після цього подарунок чекатиме тебе у гаражі. =)\n\nВПЕВНИСЬ, ЩО ПІДКЛЮЧЕННЯ ДО ІНТЕРНЕТУ АКТИВНЕ!");
			Configuration.LangDictionary.Add("RatingWindowButtonOK", "Перейти до Google Play");
			Configuration.LangDictionary.Add("RatingWindowButtonCancel", "Оцінити пізніше");	
				Configuration.LangDictionary.Add("ClearStatsConfirmation", "Чи дійсно Ви хочете скинути ігровий процес? Уся ігрова статистика буде втрачена, машини і гроші зникнуть, а гра буде перезапущена.");
				Configuration.LangDictionary.Add("BaseKit", "Стандартний кузов\n{0}");
				Configuration.LangDictionary.Add("BodyKit", "Тюнінг-комплект, \n{0} стадія - {1}");
				Configuration.LangDictionary.Add("DoYouBaseKit", "Чи дійсно ви хочете повернутися до стандартного кузову? Тюнінг-комплекти, що були куплені раніше, будуть втрачені!");
				Configuration.LangDictionary.Add("DoYouBodyKit", "Ви дійсно хочете придбати тюнинг-комплект {0} стадії за {1}?");
				Configuration.LangDictionary.Add("AlreadyBodyKit", "Цей кузов уже встановлено!");
				Configuration.LangDictionary.Add("SuccessBodyKit", "Кузов вдало встановленій!");
				Configuration.LangDictionary.Add("NotMoneyBodyKit", "У Вас недостатньо коштів для придбання цього тюнінг-комплекта!");
				Configuration.LangDictionary.Add("GeneralSettings", "Загальні налаштування");
				Configuration.LangDictionary.Add("Language", "Мова");
				Configuration.LangDictionary.Add("Units", "Одиниці виміру швидкості");
				Configuration.LangDictionary.Add("SoundsSetings", "Налаштування звуку");
				Configuration.LangDictionary.Add("SoundsVolumeLevel", "Автомобільні звуки");
				Configuration.LangDictionary.Add("MusicVolumeLevel", "Музика в меню");
				Configuration.LangDictionary.Add("GraphicsSetings", "Налаштування графіки");
				Configuration.LangDictionary.Add("GraphicsLevel", "Рівень графіки");
				Configuration.LangDictionary.Add("CheckPoints", "Контрольні точки");
				Configuration.LangDictionary.Add("SwitchGears", "Перемикання передач");
				Configuration.LangDictionary.Add("Your", "Ви");
				Configuration.LangDictionary.Add("Rival", "Суперник");
				Configuration.LangDictionary.Add("Defeated", "переможений");
				Configuration.LangDictionary.Add("Failure", "Аварія...");
				Configuration.LangDictionary.Add("EngineOverheating", "Згорів двигун...");
				Configuration.LangDictionary.Add("YouWin", "Ти переміг!");
				Configuration.LangDictionary.Add("YouLose", "Ты програв . . .");
				Configuration.LangDictionary.Add("LookAroundCancel", "відмінити");
				Configuration.LangDictionary.Add("UpgradeLevel", "{0} стадія");
				Configuration.LangDictionary.Add("CareerLevel", "Кар'єра - {0} рівень");
				Configuration.LangDictionary.Add("QuickRaceLevel", "Швидка гонка - {0} рівень");
				Configuration.LangDictionary.Add("Maximum", "максимум");
				Configuration.LangDictionary.Add("Disabled", "вимкнений");
				Configuration.LangDictionary.Add("ShowFPS", "Показати FPS");
				Configuration.LangDictionary.Add("StandartCamera", "Стандартне положення камери");
				Configuration.LangDictionary.Add("True", "так");
				Configuration.LangDictionary.Add("False", "ні");
				break;
		}
	}
	#endregion
	#region Levels
	/// <summary>
	/// Hands scene loading to MenuControl, which Init finds, so Init must have run in the current
	/// scene.
	/// </summary>
	public static void LoadLevel(int _id)
	{
		Configuration.MenuControl.LoadScene(_id);
	}
	#endregion
	#region Data
	/// <summary>
	/// The one save point for the record. The car, kit, paint and settings methods call it after
	/// changing Data.
	/// </summary>
	public static void SaveData()
	{
		HistoryController.Save();
	}
	#endregion
}
