/*
 * A settings screen that edits a copy of the stored settings and writes it back only after
 * confirmation. ChangedSettingsPoints takes that copy from Configuration.Data. Each category opens
 * a SettingsWindow whose lines call a SettingsChange delegate with a step, 0 when first shown, and
 * the delegate stores the new value in ChangedPoints and sets ChangedSettings. SharedHandler,
 * registered as SharedHandle and also called on back, asks whether to save when something changed.
 * It then applies the open category or reloads the copy before carrying out the pending move.
 */
using System;
using UnityEngine;

/**
 * Класс для хранения изменений в настройках (до их применения).
 */
public class ChangedSettingsPoints {
  public int Unit;
  public int Language;
  public int ShowFPS;
  public int StandartCamera;
  public int MusicLevel, SoundsLevel;
  public int GraphicsQualityLevel;
  
  /// <summary>
  /// Copies the saved values, and ShowFPS becomes 0 or 1 so it can be stepped like the indexed
  /// options.
  /// </summary>
  public ChangedSettingsPoints() {
    HistoryStruct _data = Configuration.Data;
    Unit = _data.CurrentUnit;
    Language = _data.CurrentLanguage;
    StandartCamera = _data.SavedCamera;
    ShowFPS = (_data.GraphicsShowFPS ? 1 : 0);
    MusicLevel = _data.CurrentMusicLevel;
    SoundsLevel = _data.CurrentSoundsLevel;
    GraphicsQualityLevel = _data.GraphicsQualityLevel;
  }
}

/**
 * Настройки игры.
 */
public class SettingsMenu : Menu {
  /// <summary>
  /// Set by every step of every option: a nonzero step sets it and a zero step clears it, so the
  /// last call decides.
  /// </summary>
  private bool ChangedSettings;
  private ChangedSettingsPoints ChangedPoints;
  /// <summary>
  /// Category of the open window, and only that category is passed to ApplySettings on save.
  /// </summary>
  private SettingsCategories ChangedCategory;
  
  /// <summary>
  /// Opens the general category, index 0.
  /// </summary>
  public SettingsMenu() : this(0) {}
  public readonly int MAX_SOUND_LEVEL = 8;
  public readonly int MAX_GRAPHICS_QUALITY_LEVEL = 4;
  
  public SettingsMenu(int _point) {
    PointsHandles = new PointHandleDelegate[]{
      GeneralPoint,
      SoundsPoint,
      GraphicsPoint,
      AboutPoint,
      RatingPoint
    };
    PointsButtons = new string[]{
      "general_settings",
      "sounds_settings",
      "graphics_settings",
      "about",
      "rating"
    };
    PointsShifts = new bool[]{
      false,
      false,
      false,
      false,
      false
    };
    SharedHandle = SharedHandler;
    Parent = new MainMenu();
    StaticCarsController.LookAround(false);
    // ChangedPoints must exist before the chosen category is opened, since its delegates read it
    // at once to build the initial texts.
    ChangedPoints = new ChangedSettingsPoints();
    PointsHandles[_point]();
    StaticCarsController.VisibleCar(false);
  }
  
  /**
   * Обработчик перехода в меню.
   */
  private void SharedHandler() {
    // The pushed index is captured now so the deferred handler acts on the press that started it,
    // and -1 is handled as going back to the main menu.
    int CurrentPush = CreateMenu.CurrentPush;
    PointHandleDelegate PointHandle = delegate() {
      if (CurrentPush == -1) {
        if (StaticWindowController.CurrentWindow != null) {
          StaticWindowController.DestroyWindow();
        }
        StaticCarsController.LookAround(true);
        CreateMenu.Destroy();
        new MainMenu().Build();
      }else {
        PointsHandles[CurrentPush]();
      }
    };
    if (ChangedSettings) {
      string _message = Dict["DoYouWantSave?"];
      if (ChangedCategory == SettingsCategories.Graphics) {
        _message += "\n"+Dict["SaveGraphicsAttention"];
      }
      new ConfirmationWindow(_message, delegate(bool _yes) {
        if (_yes) {
          Configuration.ApplySettings(ChangedCategory, ChangedPoints);
        }else {
          // Refused edits are dropped and the volume heard goes back to the saved levels.
          ChangedPoints = new ChangedSettingsPoints();
          Configuration.SetSoundAndMusicVolume(ChangedPoints.SoundsLevel, ChangedPoints.MusicLevel);
        }
        // After graphics settings are applied the move is not carried out, while declining, or
        // saving any other category, goes on to the pressed item.
        if (!_yes || ChangedCategory != SettingsCategories.Graphics) {
          PointHandle();
        }
      }).Build();
    }else {
      PointHandle();
    }
  }
  
  /**
   * Попадание в основные настройки.
   */
  private void GeneralPoint() {
    string[] Units = Configuration.LangStruct.SpeedUnitsFull;
    string[] Languages = Configuration.LangStruct.Languages;
    string[] Cameras = Configuration.LangStruct.RaceCameras;
    ChangedCategory = SettingsCategories.General;
    // Wraps around: with three units and Unit 2, a step of +1 gives 0, and from 0 a step of -1
    // gives 2.
    SettingsChange UnitFunc = delegate(int x) {
      int max = Units.Length-1;
      int point = ChangedPoints.Unit+x;
      ChangedSettings = x == 0 ? false : true;
      if (point > max) {
        point = 0;
      }else if (point < 0) {
        point = max;
      }
      ChangedPoints.Unit = point;
      return Units[point];
    };
    SettingsChange LanguageFunc = delegate(int x) {
      int max = Languages.Length-1;
      int point = ChangedPoints.Language+x;
      ChangedSettings = x == 0 ? false : true;
      if (point > max) {
        point = 0;
      }else if (point < 0) {
        point = max;
      }
      ChangedPoints.Language = point;
      return Languages[point];
    };
    // ShowFPS toggles between 0 and 1 with wrap-around and is shown as the True or False
    // dictionary text.
    SettingsChange FPSFunc = delegate(int x) {
      int point = ChangedPoints.ShowFPS + x;
      ChangedSettings = x == 0 ? false : true;
      if (point > 1) {
        point = 0;
      }else if (point < 0) {
        point = 1;
      }
      ChangedPoints.ShowFPS = point;
      return Dict[point == 0 ? "False" : "True"];
    };
    SettingsChange CameraFunc = delegate(int x) {
      int max = Cameras.Length-1;
      int point = ChangedPoints.StandartCamera+x;
      ChangedSettings = x == 0 ? false : true;
      if (point > max) {
        point = 0;
      }else if (point < 0) {
        point = max;
      }
      ChangedPoints.StandartCamera = point;
      return Cameras[point];
    };
    new SettingsWindow(Dict["GeneralSettings"], new SettingsLine[]{
      new SettingsLine(Dict["Language"], LanguageFunc(0), LanguageFunc),
      new SettingsLine(Dict["Units"], UnitFunc(0), UnitFunc),
      new SettingsLine(Dict["ShowFPS"], FPSFunc(0), FPSFunc),
      new SettingsLine(Dict["StandartCamera"], CameraFunc(0), CameraFunc)
    }).Build();
  }
  
  /**
   * Попадание в звуковые настройки.
   */
  private void SoundsPoint() {
    ChangedCategory = SettingsCategories.Sounds;
    // Clamped rather than wrapped to 0..MAX_SOUND_LEVEL: level 3 draws six bars, 9 stays at 8, and
    // 0 shows the Disabled text.
    SettingsChange SoundsFunc = delegate(int x) {
      string _text = string.Empty;
      int _point = ChangedPoints.SoundsLevel+x;
      ChangedSettings = x == 0 ? false : true;
      _point = Math.Min(Math.Max(_point, 0), MAX_SOUND_LEVEL);
      if (_point == 0) {
        _text = Dict["Disabled"];
      }else {
        for (int i = 0; i < _point; i++) {
          _text += "||";
        }
      }
      ChangedPoints.SoundsLevel = _point;
      // Volume is set at once so the change can be heard before saving; a refusal sets it back.
      Configuration.SetSoundAndMusicVolume(ChangedPoints.SoundsLevel, ChangedPoints.MusicLevel);
      return _text;
    };
    SettingsChange MusicFunc = delegate(int x) {
      string _text = string.Empty;
      int _point = ChangedPoints.MusicLevel+x;
      ChangedSettings = x == 0 ? false : true;
      _point = Math.Min(Math.Max(_point, 0), MAX_SOUND_LEVEL);
      if (_point == 0) {
        _text = Dict["Disabled"];
      }else {
        for (int i = 0; i < _point; i++) {
          _text += "||";
        }
      }
      ChangedPoints.MusicLevel = _point;
      Configuration.SetSoundAndMusicVolume(ChangedPoints.SoundsLevel, ChangedPoints.MusicLevel);
      return _text;
    };
    new SettingsWindow(Dict["SoundsSetings"], new SettingsLine[]{
      new SettingsLine(Dict["SoundsVolumeLevel"], SoundsFunc(0), SoundsFunc),
      new SettingsLine(Dict["MusicVolumeLevel"], MusicFunc(0), MusicFunc),
    }).Build();
  }
  
  /**
   * Попадание в графические настройки.
   */
  private void GraphicsPoint() {
    ChangedCategory = SettingsCategories.Graphics;
    // Clamped to 0..MAX_GRAPHICS_QUALITY_LEVEL and used as an index into GraphicsLevels, which
    // needs at least five entries for level 4.
    SettingsChange GraphicsFunc = delegate(int x) {
      string _text = string.Empty;
      int _point = ChangedPoints.GraphicsQualityLevel+x;
      ChangedSettings = x == 0 ? false : true;
      _point = Math.Min(Math.Max(_point, 0), MAX_GRAPHICS_QUALITY_LEVEL);
      string[] values = Configuration.LangStruct.GraphicsLevels;
      _text = values[_point];
      ChangedPoints.GraphicsQualityLevel = _point;
      return _text;
    };
    new SettingsWindow(Dict["GraphicsSetings"], new SettingsLine[]{
      new SettingsLine(Dict["GraphicsLevel"], GraphicsFunc(0), GraphicsFunc, Dict["RemarkGraphicsAttention"]),
    }).Build();
  }
  
  /**
   * Попадание в информацию о программе.
   */
  private void AboutPoint() {
    // Each page pairs a float array with the same number of text parts, two on the first page and
    // one on the second.
    new ThumbedThroughWindow(new WindowListStruct[] {
      new WindowListStruct(
        Dict["AboutGame"],
        new float[] {0.45f, 0.5f},
        new string[] {
          Dict["AboutGameTextPart1"],
          Dict["AboutGameTextPart2"]
        }
      ),
      new WindowListStruct(
        Dict["ResourcesInGame"],
        new float[] {0.95f},
        new string[] {
          Dict["ResourcesInGameText"]
        }
      )
    }).Build();
  }
  
  /**
  * Попадание в окно бейджов.
  */
  private void RatingPoint() {
    Configuration.ShowRatingWindow();
  }
  
  /// <summary>
  /// Does not call the base handler: it shows the car hidden by the constructor and leaves saving
  /// and leaving to SharedHandler.
  /// </summary>
  public override void BackButtonHandler() {
    StaticCarsController.VisibleCar(true);
    SharedHandler();
  }
  
}
