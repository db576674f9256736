/*
 * Keeps the state of the car shown in the garage, shop or race in static fields and changes it
 * through static calls. Init loads the car database, defines the six upgrade parts and spawns the
 * player's saved car through ChangeCar. ChangeCar picks a car ID, instantiates its prefab at a
 * named spawn point, replaces the previous user car, applies upgrades, colours and body kits, and
 * rebuilds the info-panel texture and feature strings. OnGUI then draws those strings into
 * CarInfoRects according to the Show* flags. The feature, upgrade, colour-picker, camera and sell
 * calls update those flags and strings or write through Configuration.
 */
using UnityEngine;
using System;

public class StaticCarsController
{
    public static GUIStyle TopCarNameLabelGS;
    public static GUIStyle TopCarInformationLabelGS;

    public static GUIStyle SideUpgradePartNameGS;
    public static GUIStyle SideUpgradePartPriceGS;
    public static GUIStyle SideUpgradePartDescriptionGS;

    public static GUIStyle SideCarFeaturesNameLabelGS;
    public static GUIStyle SideCarFeaturesInformationLabelGS;

    /// <summary>
    /// Loaded on the first GenerateCarInfoRects call: index 0 is the panel background, 1 the filled
    /// bar and 2 the full background bar.
    /// </summary>
    public static Texture2D[] GUITextures = new Texture2D[3];
    /// <summary>
    /// Indices used here: 0 the model name, 1 to 3 the feature captions, 4/5 and 6/7 the side names
    /// and values, 8 the side title, 9 to 11 the upgrade description, level and price, and 12 the
    /// shop price.
    /// </summary>
    public static Rect[] CarInfoRects;

    public static RTColorPicker ColorPicker;
    public static PaintCarPartsE LastPaintPart;

    public static GUITexture UserInfoPanelGUITexture;
    public static GUITexture UnionCarInfoPanelGT;
    public static GUITexture CarBrandGUITexture;

    public static CarInfo[] Cars;
    /// <summary>
    /// Holds the position of the shown car inside Configuration.PlayerCars, not a count of cars.
    /// </summary>
    public static int GarageCarCount = 0;
    /// <summary>
    /// The four values without upgrades, copied from Features before any upgrade is applied.
    /// </summary>
    public static float[] BaseParameters = new float[4];

    public static Color[] StandartRivalColors;
    public static CurrentCarInfo UserCurrentCar;
    public static CurrentCarInfo RivalCurrentCar;

    public static string CarModelString = string.Empty;
    public static string CarPriceString = string.Empty;

    public static UpgradePartInformation[] UpgradeParts;
    public static UpgradePartInformation CurrentTuningPartInformation;
    public static UpgradeCarPartsE CurrentTuningPart;

    public static int CurrentCarID;
    /// <summary>
    /// Holds power, weight, 5000 + weight × 2.2 and 1; ApplyCarUpgrade overwrites these with
    /// upgraded values.
    /// </summary>
    public static float[] Features;
    public static string[] CarFeatures;

    public static string CarInformationString;
    public static string CarFeaturesString;

    public static bool ShowCarInformationText;
    public static bool ShowCarFeaturesText;
    public static bool ShowCarUpgradeText;
    public static bool ShowColorPickerState;

    public static bool LookAroundBool = true;

    /// <summary>
    /// Indexed by (int)UpgradeCarPartsE with six entries; OnGUI treats level 4 as the maximum.
    /// </summary>
    public static int[] UpgradesLevels;
    public static bool[] FeaturesState;

    private static float PhysicsDisabledTime;

    private static UnityEngine.Object TempCar;
    /// <summary>
    /// Keeps the previously loaded prefab while TempCar is replaced.
    /// </summary>
    private static UnityEngine.Object TempCarOld;

    //Инициализация тачек
    public static void Init()
    {
        // The info panel and the feature captions are set up only outside Race and Studio, so
        // CarFeatures stays unset in those modes.
        if (Configuration.Mode != GameModeE.Race && Configuration.Mode != GameModeE.Studio)
        {
            UserInfoPanelGUITexture = GameObject.Find("UserInfoPanel").GetComponent<GUITexture>();

            // All-zero bar lengths build the panel with empty bars, and it is hidden straight
            // afterwards.
            GenerateCarInfoRects(new float[4] { 0, 0, 0, 0 });
            CarInfoRects = ScreenValues.CarInfoRects;
            ShowCarInfoRects(false);

            CarFeatures = Configuration.LangStruct.CarFeatures;
        }

        Cars = Configuration.CarsDB.CarsData;
        UpgradeParts = new UpgradePartInformation[6]
        { 
            new UpgradePartInformation(UpgradeCarPartsE.Engine, new float[4] { 0.06f, 0, 0, 0 }, 0.08f),
            new UpgradePartInformation(UpgradeCarPartsE.Turbo, new float[4] { 0.04f, 0, 0, 0 }, 0.06f),
            new UpgradePartInformation(UpgradeCarPartsE.Transmission, new float[4] { 0.025f, 0, 0, 0 }, 0.05f),
            new UpgradePartInformation(UpgradeCarPartsE.Nitro, new float[4] { 0f, 0, 0, 0.15f }, 0.1f),
            new UpgradePartInformation(UpgradeCarPartsE.Weight, new float[4] { 0f, -0.05f, -0.05f, 0 }, 0.07f),
            new UpgradePartInformation(UpgradeCarPartsE.Tires, new float[4] { 0f, 0, 0.15f, 0 }, 0.09f)
        };

        // The "load_player_car" mode takes the argument as a car ID and also finds its slot in the
        // player's list.
        ChangeCar(Configuration.CurrentPlayerCar, "load_player_car");
    }

    public static void OnGUI()
    {
        GameModeE mode = Configuration.Mode;
        // When SkipGUIPass is set, one GUI pass is skipped; it is then cleared so drawing resumes on
        // the next call.
        if (!SkipGUIPass)
        {
            // Labels are drawn only in Shop and Garage modes, even when the Show* flags are set in
            // other modes.
            if (mode == GameModeE.Shop || mode == GameModeE.Garage)
            {
                if (ShowCarInformationText)
                {
                    GUI.Label(CarInfoRects[0], Cars[CurrentCarID].Model, TopCarNameLabelGS);
                    GUI.Label(CarInfoRects[1], CarFeatures[1], TopCarInformationLabelGS);
                    GUI.Label(CarInfoRects[2], CarFeatures[2], TopCarInformationLabelGS);
                    GUI.Label(CarInfoRects[3], CarFeatures[3], TopCarInformationLabelGS);
                    if (Configuration.Mode == GameModeE.Shop) GUI.Label(CarInfoRects[12], CarPriceString, SideUpgradePartPriceGS);
                }

                if (ShowCarFeaturesText || ShowCarUpgradeText)
                {
                    string pt = CreateMenu.Reference.SidePanelTitle;
                    if (pt != string.Empty) GUI.Label(CarInfoRects[8], pt, SideUpgradePartNameGS);

                    if (ShowCarUpgradeText)
                    {
                        // Shows the stored level plus one, so a stored level of 2 reads as level 3
                        // with the price of CalculatePrice(2). At level 4 it shows the "Maximum"
                        // text and no price.
                        int upgradeLevel = UpgradesLevels[(int)CurrentTuningPart];
                        bool isMaximum = upgradeLevel == 4;
                        string upgradeLevelString = string.Format(Configuration.LangDictionary["UpgradeLevel"], upgradeLevel + 1);
                        string price = ReturnFormat.Money(UpgradeParts[(int)CurrentTuningPart].CalculatePrice(upgradeLevel));
                        if (isMaximum) upgradeLevelString = Configuration.LangDictionary["Maximum"];

                        GUI.Label(CarInfoRects[9], CurrentTuningPartInformation.Description, SideUpgradePartDescriptionGS);
                        GUI.Label(CarInfoRects[10], upgradeLevelString, SideCarFeaturesInformationLabelGS);
                        if (ShowCarUpgradeText && !isMaximum) GUI.Label(CarInfoRects[11], price, SideUpgradePartPriceGS);
                    }

                    // With the features panel open the side texts use rects 4 and 5; with only the
                    // upgrade text they move to 6 and 7.
                    GUI.Label(CarInfoRects[ShowCarFeaturesText ? 4 : 6], CarFeaturesString, SideCarFeaturesNameLabelGS);
                    GUI.Label(CarInfoRects[ShowCarFeaturesText ? 5 : 7], CarInformationString, SideCarFeaturesInformationLabelGS);
                }
            }
        }
        // The flag is cleared on every call, so a skip covers exactly one pass.
        SkipGUIPass = false;
    }

    /// <summary>
    /// _lines gives three bar lengths in pixels, capped at 100. A new 480×100 texture is built on
    /// every call, starting from a copy of the panel background.
    /// </summary>
    public static void GenerateCarInfoRects(float[] _lines)
    {
        if (GUITextures[0] == null)
        {
            GUITextures[0] = (Texture2D)Resources.Load("GUICarInfoPanel", typeof(Texture));
            GUITextures[1] = (Texture2D)Resources.Load("GUICarInfoLine", typeof(Texture));
            GUITextures[2] = (Texture2D)Resources.Load("GUICarInfoLineFull", typeof(Texture));
        }

        Texture2D BaseInfoTexture = new Texture2D(480, 100);

        Texture2D CarInfoPanelTexture = GUITextures[0];
        BaseInfoTexture.SetPixels(0, 0, 480, 100, CarInfoPanelTexture.GetPixels(0, 0, 480, 100));

        Texture2D CarInfoLineTexture = GUITextures[1];
        Texture2D CarInfoLineFullTexture = GUITextures[2];

        for (int i = 0; i < 3; i++)
        {
            // Each bar starts 130 pixels after the previous one, from x = 110. The full background
            // line is drawn first and then overdrawn by the filled part of width size, which is
            // kept within the 100 pixels of the line.
            int size = Math.Min((int)Math.Round(_lines[i]), 100);
            BaseInfoTexture.SetPixels(110 + (130 * i), 10, 100, 15, CarInfoLineFullTexture.GetPixels(0, 0, 100, 15));
            BaseInfoTexture.SetPixels(110 + (130 * i), 10, size, 15, CarInfoLineTexture.GetPixels(0, 0, size, 15));
        }

        // Apply uploads the SetPixels changes; without it the GUITexture would show the unmodified
        // texture.
        BaseInfoTexture.Apply();

        // Both GUITexture objects are created only once. Later calls only swap the panel texture,
        // while the brand texture stays as first loaded.
        if (UnionCarInfoPanelGT == null)
        {
            GameObject UnionCarInfoPanelGO = new GameObject("UnionCarInfoTexture");
            UnionCarInfoPanelGT = UnionCarInfoPanelGO.AddComponent<GUITexture>();
            UnionCarInfoPanelGO.transform.position = new Vector3(0, 1.0f, 1.0f);
            // A zero scale leaves the size set only by pixelInset, at the top-left viewport anchor
            // of (0, 1).
            UnionCarInfoPanelGO.transform.localScale = new Vector3(0, 0, 0);

            UnionCarInfoPanelGT.pixelInset = ScreenValues.CarInfoRect;
        }
        UnionCarInfoPanelGT.texture = BaseInfoTexture;

        if (CarBrandGUITexture == null)
        {
            GameObject CarBrandGO = new GameObject("CarBrandTexture");
            CarBrandGUITexture = CarBrandGO.AddComponent<GUITexture>();
            CarBrandGO.transform.position = new Vector3(0, 1.0f, 2.0f);
            CarBrandGO.transform.localScale = new Vector3(0, 0, 0);

            CarBrandGUITexture.pixelInset = ScreenValues.CarBrandRect;
            CarBrandGUITexture.texture = (Texture2D)Resources.Load("Brand", typeof(Texture));
        }
    }

    public static void Update()
    {
    }

    public static void VisibleCar(bool _visible)
    {
        // The driver is hidden and the kits are cleared, then the saved kit is installed again,
        // whatever the visibility flag.
        StaticHelpFunctions.ActivateOther(UserCurrentCar.CarGO.transform, _visible);
        UserCurrentCar.VisibleDriver(false);
        UserCurrentCar.DisableKits();
        InstallUserKit();
    }

    public static void ChangeCar(int change)
    {
        //null param
        ChangeCar(change, "offset");
    }

    /// <summary>
    /// Counts car changes outside races since the last asset unload.
    /// </summary>
    private static int ChangesCars = 0;
    private static bool SkipGUIPass = false;

    /// <summary>
    /// mode "rival_car" spawns at CarPoint_3 as the rival, and "offset" steps through the player's
    /// list. Any other mode uses change directly as the car ID. In Shop mode change is always an
    /// offset through the whole database.
    /// </summary>
    public static void ChangeCar(int change, string mode)
    {
        GameObject CarPoint;
        int NewCarID = 0;

        bool is_rival = mode == "rival_car";
        bool is_garage = Configuration.Mode == GameModeE.Garage || Configuration.Mode == GameModeE.Studio;
        bool is_shop = Configuration.Mode == GameModeE.Shop;
        bool is_race = Configuration.Mode == GameModeE.Race;

        if (is_rival) CarPoint = GameObject.Find("CarPoint_3"); else CarPoint = GameObject.Find(is_race ? "CarPoint_2" : "CarPoint");

        if (is_shop)
        {
            // Wraps one step past either end: with 10 cars, ID 9 + 1 becomes 0 and ID 0 − 1
            // becomes 9.
            NewCarID = CurrentCarID + change;
            if (NewCarID >= Cars.Length)
                NewCarID = 0;
            else if (NewCarID < 0)
                NewCarID = Cars.Length - 1;
        }
        else
        {
            if (mode == "offset")
            {
                //смещенно относительно массива с id машин игрока
                int PlayerCarsLength = Configuration.PlayerCars.Length;
                GarageCarCount += change;

                if (GarageCarCount >= PlayerCarsLength)
                    GarageCarCount = 0;
                else if (GarageCarCount < 0)
                    GarageCarCount = PlayerCarsLength - 1;

                NewCarID = Configuration.PlayerCars[GarageCarCount];
            }
            else
            {
                //без смещения, просто создаем конкретную машину
                NewCarID = change;
            }
        }

        //Извлекаем информацию об XML
        CarInfo CarData = Cars[NewCarID];
        CarModelString = CarData.Model;
        CarPriceString = ReturnFormat.Money(CarData.Price);
        // For example, weight 1200 gives 5000 + 2640 = 7640 as the third value.
        Features = new float[] { CarData.Power, CarData.Weight, 5000 + (CarData.Weight * 2.2f), 1 };
        // The base copy is taken here, before ApplyCarUpgrade can overwrite Features.
        Array.Copy(Features, BaseParameters, 4);

        if (!is_shop && !is_rival)
        {
            // Only the player's car outside the shop gets a fresh level array and any saved
            // upgrades.
            UpgradesLevels = new int[6];
            bool IsUpdated = Configuration.GetCarUpgrade(CarData.Model);
            if (IsUpdated) ApplyCarUpgrade();
        }

        TempCarOld = TempCar;
        TempCar = Resources.Load(CarData.Name, typeof(UnityEngine.Object));

        
        GameObject InstantCar = (GameObject)UnityEngine.Object.Instantiate(TempCar, CarPoint.transform.position, CarPoint.transform.rotation);

        if (!is_race)
        {
            CarController c = InstantCar.GetComponent<CarController>();
            // Outside races the handbrake is held on so the shown car stays in place.
            c.handbrake = true;
            c.handbrakeInput = 1;

            // After more than 5 car changes outside a race, unused assets are unloaded, and
            // SkipGUIPass makes the next OnGUI call draw nothing.
            ChangesCars++;
            if (ChangesCars > 5)
            {
                ChangesCars = 0;
                Configuration.GarageControl.UnloadUnusedAssets();
                SkipGUIPass = true;
            }
        }


        // The old user car is destroyed only after the new one is spawned, and loading a rival
        // leaves it in place.
        if (UserCurrentCar != null && !is_rival) UnityEngine.Object.Destroy(UserCurrentCar.CarGO);

        CurrentCarID = NewCarID;

        if (!is_race)
        {
            // For example, power 400, weight 1200 and 7640 give bars of 50, 60 and about 51
            // pixels.
            float[] lines = new float[3] { Features[0] / 8, Features[1] / 20, Features[2] / 150 };
            GenerateCarInfoRects(lines);

            PhysicsDisabledTime = 0.5f;
        }

        if (mode == "load_player_car")
        {
            //Поиск номера машины в гараже
            int[] PlayerCars = Configuration.PlayerCars;

            // If the ID appears more than once, the last match wins; if it is not found,
            // GarageCarCount keeps its old value.
            for (int cars_count = PlayerCars.Length, i = 0; i < cars_count; i++)
                if (PlayerCars[i] == CurrentCarID) GarageCarCount = i;
        }

        if (is_rival)
        {
            InstantCar.name += " Rival";
            RivalCurrentCar = new CurrentCarInfo(InstantCar);
        }
        else
        {
            UserCurrentCar = new CurrentCarInfo(InstantCar);
            if (Configuration.Mode != GameModeE.Race)
            {
                // Shifts the car along x only, so the centre of its body mesh bounds sits over the
                // spawn point. For example, with the point at x 0 and the mesh centre at 0.3, the
                // car moves by −0.3.
                Bounds bodyBounds = UserCurrentCar.BodyGO.GetComponent<MeshRenderer>().bounds;
                Vector3 point = CarPoint.transform.position; Vector3 carpos = UserCurrentCar.CarGO.transform.position;
                Vector3 meshcenter = bodyBounds.center; Vector3 offset = point - meshcenter;
                UserCurrentCar.CarGO.transform.position = new Vector3(carpos.x + offset.x, carpos.y, carpos.z);
            }
        }

        CurrentCarInfo CCI = UserCurrentCar; if (is_rival) CCI = RivalCurrentCar;

        CCI.DisableKits();

        CarDynamics cd = CCI.CarGO.GetComponent<CarDynamics>();

        float lookSusp = 0;
        // Cars without an "OverideSuspension" child get their body lowered by 0.04 and a
        // suspension travel of 0.1 front and rear.
        if (CCI.CarGO.transform.FindChild("OverideSuspension") == null)
        {
            Vector3 Body = CCI.RecursiveFindTransform("Body").transform.position;
            Body.y -= 0.04f;
            CCI.RecursiveFindTransform("Body").transform.position = Body;

            lookSusp = 0.1f;
            if (is_race) lookSusp = 0.1f;

            cd.suspensionTravelFront = lookSusp;
            cd.suspensionTravelRear = lookSusp;
        }

        if (!is_shop)
        {
            bool IsAlreadyCustomized = Configuration.CheckCarColors(CarModelString);

            Array.Copy(BaseParameters, CCI.BaseParameters, 4);
            Array.Copy(Features, CCI.WithUpgradeParameters, 4);
            // The array is assigned by reference, so later level changes in this class are seen by
            // the car info too.
            CCI.UpgradesLevels = UpgradesLevels;

            if (!is_rival)
            {
                if (IsAlreadyCustomized)
                {
                    Color[] ColorSplitResult;

                    // Saved colours come as body first, then disks, in the same order SaveColor
                    // writes them.
                    ColorSplitResult = Configuration.GetCarColors(CarModelString);
                    CCI.SetBodyColor(ColorSplitResult[0]);
                    CCI.SetDiskColor(ColorSplitResult[1]);
                }
                else
                {
                    //Для машин без сохранения покраски, для, так сказать, первого раза 
                    CCI.SetBodyCube();
                }
            }
            else
            {
                if (!RaceController.AfterRestart)
                {
                    // A new Random on each rival load picks one of the standard colours; after a
                    // restart the colour is left unchanged.
                    System.Random stupidrandom = new System.Random();
                    CCI.SetBodyColor(StandartRivalColors[stupidrandom.Next(0, StandartRivalColors.Length)]);
                }
                // The rival gets its own copy of the user car's window material instead of sharing
                // it.
                if (UserCurrentCar != null) RivalCurrentCar.WindowGO.renderer.material = (Material)UnityEngine.Object.Instantiate(UserCurrentCar.WindowGO.renderer.material);
            }

            if (!is_rival) Configuration.SaveCurrentPlayerCar();
        }

        if (!is_shop && !is_rival)
        {
            // Every spawned player car gets a new kit controller. InstallUserKit relies on
            // UserCurrentCar, which is already set to this car.
            BodyKitsController KitsControl = CCI.CarGO.AddComponent<BodyKitsController>();
            KitsControl.Init(CCI);
            InstallUserKit();

            CCI.KitsControl = KitsControl;
        }

        CCI.CheckGraphicsDevice();

        if (!is_rival)
        {
            // In the shop no upgrades apply, so the upgraded values equal the base ones.
            if (is_shop) Array.Copy(BaseParameters, UserCurrentCar.WithUpgradeParameters, 4);
            UserCurrentCar.CalculateLevel();
        }

        if (!is_race)
        {
            // Reads UserCurrentCar.PowerLevel, so a user car must already exist even when a rival
            // is loaded.
            GenerateFeaturesString();
            UserCurrentCar.VisibleDriver(false);
        }

        if (is_rival)
        {
            RivalCurrentCar.InitializeBodyKitsAndExhausts();
        }
    }

    /// <summary>
    /// Does nothing without a rival; otherwise it reuses or adds a controller and runs Init again
    /// before changing the kit.
    /// </summary>
    public static void InstallRivalKit(int _Kit)
    {
        if (RivalCurrentCar != null)
        {
            BodyKitsController Remote;
            Remote = RivalCurrentCar.CarGO.GetComponent<BodyKitsController>();

            if (Remote == null)
            {
                Remote = RivalCurrentCar.CarGO.AddComponent<BodyKitsController>();
            }

            Remote.Init(RivalCurrentCar);
            Remote.ChangeKit(_Kit);
        }
    }

    public static void InstallUserKit()
    {
        int ExistKit = Configuration.CheckKit(CarModelString);
        BodyKitsController KitsControl = UserCurrentCar.CarGO.GetComponent<BodyKitsController>();

        // All children of the body's parent are hidden first, so only the kit chosen by ChangeKit
        // ends up shown.
        StaticHelpFunctions.VisibleMultiChildren(UserCurrentCar.BodyGO.transform.parent, false);

        // CheckKit returns −1 when nothing is saved, and kit 0 is used then; otherwise GetKit maps
        // the found entry to the kit number.
        if (ExistKit != -1)
        {
            ExistKit = Configuration.GetKit(ExistKit);
            KitsControl.ChangeKit(ExistKit);
        }
        else
        {
            KitsControl.ChangeKit(0);
        }
    }

    public static void GenerateFeaturesString()
    {
        //null parameter
        GenerateFeaturesString(new bool[5] { true, true, true, true, true }, string.Empty);
    }

    public static void GenerateFeaturesString(bool[] FeaturesStringStates)
    {
        //null parameter
        GenerateFeaturesString(FeaturesStringStates, string.Empty);
    }

    public static void GenerateFeaturesString(string mode)
    {
        //null parameter
        GenerateFeaturesString(new bool[5] { true, true, true, true, true }, mode);
    }
   
    /// <summary>
    /// The built string contains {n} placeholders that are filled by the String.Format at the end.
    /// Any mode other than "" leaves postfixes and names empty, so an enabled state would index past
    /// them.
    /// </summary>
    public static void GenerateFeaturesString(bool[] FeaturesStringStates, string mode)
    {
        CarInformationString = CarFeaturesString = string.Empty;

        string[] postfixes = new string[0];
        string[] names = new string[0];

        switch (mode)
        {
            case "":
                postfixes = Configuration.LangStruct.CarFeaturesPostfix;
                names = Configuration.LangStruct.CarFeatures;
                break;
        }

        for (int i = 0; i < FeaturesStringStates.Length; i++)
            if (FeaturesStringStates[i])
            {
                // Names are always added for enabled lines, even when the value line below is left
                // out.
                CarFeaturesString += String.Format("{0}\n\n", names[i]);
                if (!ShowCarUpgradeText)
                    CarInformationString += "{" + i + "}" + String.Format("{0}\n\n", postfixes[i]);
                else
                {
                    // Uses the next level: stored level 1 gives Level 2, and stored level 4 gives
                    // 5, which counts as maximum and drops the ± delta.
                    int Level = UpgradesLevels[(int)CurrentTuningPart] + 1;
                    bool isMaximum = (Level == 5);
                    float Differents = UpgradeParts[(int)CurrentTuningPart].CalculateImprovement(Level, i - 1);
                    // In upgrade mode line i uses placeholder {i − 1}, so it shows Features[i −
                    // 1]. Lines whose improvement is 0 get no value text at all.
                    if (Differents != 0)
                        CarInformationString += "{" + (i - 1) + "}" + String.Format("{0}{1}\n\n", isMaximum ? string.Empty : ((Differents > 0) ? " + " : " - ") + (Math.Abs(Differents)), postfixes[i]);
                }
            }

        switch (mode)
        {
            case "":
        int PowerLevel = UserCurrentCar.PowerLevel;
        if (!ShowCarUpgradeText)
            CarInformationString = String.Format(CarInformationString, PowerLevel, Features[0], Features[1], Features[2], Features[3]);
        else
            CarInformationString = String.Format(CarInformationString, Features[0], Features[1], Features[2], Features[3]);
        break; 
        }
    }

    public static void ShowCarInfoRects(bool _visible)
    {
        ShowCarInformationText = _visible;
        // The flag is always set, but the textures are toggled only when both already exist.
        if (UnionCarInfoPanelGT != null && CarBrandGUITexture != null)
        {
            UnionCarInfoPanelGT.active = _visible;
            CarBrandGUITexture.active = _visible;
        }
    }

    public static void ExpandUserInfoPanel(bool _expand)
    {
        // Collapsed height is 14.5% of the screen, about 156.6 pixels at 1080. The negative y
        // makes the panel extend downward from its anchor.
        float Height = _expand ? Screen.height - ScreenValues.MenuHeight : 0.145f * Screen.height;
		if (UserInfoPanelGUITexture != null) {
			Rect inset = UserInfoPanelGUITexture.pixelInset;
			inset.y = -Height; inset.height = Height;
			UserInfoPanelGUITexture.pixelInset = inset;
		}
    }

    public static void ShowCarFeatures(bool _show)
    {
        ExpandUserInfoPanel(_show);
        ShowCarFeaturesText = _show;
    }

    public static void ShowCarUpgradePart(bool _show)
    {
        //null parameter
        if (!_show)
            ShowCarUpgradePart(false, UpgradeCarPartsE.Engine);
    }

    public static void ShowCarUpgradePart(bool _show, UpgradeCarPartsE _part)
    {
        ShowCarUpgradeText = _show;
        if (_show)
        {
            int PartID = (int)_part;

            UpgradePartInformation UPI = UpgradeParts[PartID];
            bool[] UPIF = new bool[5];

            // UPIF[0] stays false, so the power-level line is never listed for an upgrade.
            for (int j = 1; j < 5; j++)
            {
                UPIF[j] = !(UPI.Features[j - 1] == 0);
            }

            CurrentTuningPart = _part;
            CurrentTuningPartInformation = UPI;
            GenerateFeaturesString(UPIF);
        }
        else
        {
            GenerateFeaturesString();
        }
    }

    public static bool SaveCarUpgrades(int _upgrade_level_diff)
    {
        // Returns Configuration's result after reapplying the upgrades and refreshing the upgrade
        // texts.
        bool NextUpgrade = Configuration.SaveCarUpgrade(Cars[CurrentCarID].Model, CurrentTuningPart, _upgrade_level_diff);
        ApplyCarUpgrade();
        ShowCarUpgradePart(true, CurrentTuningPart);
        return NextUpgrade;
    }

    public static void ApplyCarUpgrade()
    {
        // All four values are recomputed; the user car then gets a copy and its level is
        // recalculated.
        for (int i = 0; i < 4; i++)
            Features[i] = UpgradeParts[0].CalculateImprovement(true, 0, i);

        if (UserCurrentCar != null)
        {
            Array.Copy(Features, UserCurrentCar.WithUpgradeParameters, 4);
            UserCurrentCar.CalculateLevel();
        }
    }

    public static void ChangeBodyColor(RGBColor _color, string _property)
    {
        UserCurrentCar.SetBodyColor(_color.ToUnityColor());
    }

    public static void ChangeDiskColor(RGBColor _color, string _property)
    {
        UserCurrentCar.SetDiskColor(_color.ToUnityColor());
    }

    public static bool SaveColor(PaintCarPartsE part)
    {
        Color DiskColor = UserCurrentCar.WheelsGO[0].renderer.material.color;
        // For "Torino" and "Sabre" the disk colour is read from the first disk object instead of
        // the first wheel.
        if (CarModelString == "Torino" || CarModelString == "Sabre") DiskColor = UserCurrentCar.DisksGO[0].renderer.material.color; 
        Color[] ColorToSave = new Color[2] { UserCurrentCar.BodyGO.renderer.material.color, DiskColor };

        return Configuration.SaveCarColors(Cars[CurrentCarID].Model, ColorToSave, part);
    }

    public static void ShowColorPicker(bool _show)
    {
        //null parameter
        ShowColorPicker(_show, PaintCarPartsE.Body);
    }

    public static void ShowColorPicker(bool _show, PaintCarPartsE _part)
    {
        // The first call finds and places the picker. Later calls first remove the handler of the
        // last painted part, so only one handler stays attached.
        if (ColorPicker == null)
        {
            ColorPicker = GameObject.Find("RTColorPicker").GetComponent<RTColorPicker>();
            if (ScreenValues.SmallResolution)
                ColorPicker.SetPos(Screen.width - 200, 50);
            else
                ColorPicker.SetPos(System.Convert.ToInt32(Screen.width - ScreenValues.UI_PanelRect.width + 20), System.Convert.ToInt32(0.15f * Screen.height));
        }
        else
            //Слушатели ивентов (удаляем, если нет)
            switch (LastPaintPart)
            {
                case PaintCarPartsE.Body: ColorPicker.OnColorChangeEvent -= new RTColorPicker.ColorChangeEventHandler(ChangeBodyColor); break;
                case PaintCarPartsE.Disk: ColorPicker.OnColorChangeEvent -= new RTColorPicker.ColorChangeEventHandler(ChangeDiskColor); break;
            }

        ColorPicker.enabled = _show;
        LastPaintPart = _part;

        if (_show)
        {
            //Слушатели ивентов (добавляем, если есть)
            switch (_part)
            {
                case PaintCarPartsE.Body: ColorPicker.OnColorChangeEvent += new RTColorPicker.ColorChangeEventHandler(ChangeBodyColor); break;
                case PaintCarPartsE.Disk: ColorPicker.OnColorChangeEvent += new RTColorPicker.ColorChangeEventHandler(ChangeDiskColor); break;
            }
            ColorPicker.Show(UserCurrentCar.BodyGO.renderer.material.color, "_Color");
            // Opening the picker hides the side features text.
            ShowCarFeaturesText = !_show;
        }
        else
            ColorPicker.Hide();

        ShowColorPickerState = _show;
    }

    public static void LookAround(bool _look)
    {
        //null parameter
        LookAround(_look, 0);
    }

    public static void LookAround(bool _look, int cam_id)
    {
        LookAroundBool = _look;
        // Camera −1 is used while looking around; otherwise cam_id is passed on.
        CreateMenu.ChangeCameraPosition(_look ? -1 : cam_id);
        // The info rects and features panel are toggled only for camera 0.
        if (cam_id == 0)
        {
            ShowCarInfoRects(!_look);
            ShowCarFeatures(!_look);
        }
    }

    public static bool SellCar()
    {
        // The car is sold for half of UserCurrentCar.Price.
        return Configuration.DeleteCar(Cars[CurrentCarID].Model, UserCurrentCar.Price / 2);
    }
}
