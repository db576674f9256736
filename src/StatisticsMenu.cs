/*
 * Shows the player's stored statistics in a two-page window and offers to wipe all saved data. The
 * constructor builds the window at once and hides the car, and BackButtonHandler destroys the
 * window and shows the car again. Clearing deletes every PlayerPrefs key, drops the current car
 * and reloads level 1, while declining builds the window again.
 */
using UnityEngine;

/**
 * Статистика игрока.
 */
public class StatisticsMenu : Menu {
  
  public StatisticsMenu() {
    PointsHandles = new PointHandleDelegate[]{
      ClearStatistics
    };
    PointsButtons = new string[]{
      "delete"
    };
    PointsShifts = new bool[1];
    Parent = new MainMenu();
    BuildWindow();
  }
  
  /**
   * Создаёт окно статистик.
   */
  private void BuildWindow() {
    StaticCarsController.LookAround(false);
    new ThumbedThroughWindow(new WindowListStruct[] {
      new WindowListStruct(Dict["GeneralStatistics"], new float[] {0.69f, 0.31f}, GenerateGeneralStatisticsString()),
      new WindowListStruct(Dict["RacesStatistics"], new float[] {0.69f, 0.31f}, GenerateRacesStatisticsString())
    }).Build();
    StaticCarsController.VisibleCar(false);
  }
  
  /**
   * Отчистка сохранений.
   */
  private void ClearStatistics() {
    new ConfirmationWindow(Dict["ClearStatsConfirmation"], delegate(bool _button) {
      if (_button) {
        // DeleteAll removes every PlayerPrefs key, not only the statistics, before the current car
        // is dropped and the level reloaded.
        PlayerPrefs.DeleteAll();
        StaticCarsController.UserCurrentCar = null;
        Configuration.LoadLevel(1);
      }else {
        BuildWindow();
      }
    }).Build();
  }
  
  /**
   * Генерирует статистику игрока.
   */
  private string[] GenerateGeneralStatisticsString() {
    HistoryStruct _data = Configuration.Data;
    // Each page gets a label string from the dictionary and a block of values in fixed order, one
    // per line joined with " \n".
    return new string[] {
      Dict["GeneralStatisticsStrings"],
      string.Join(" \n", new string[] { 
        ReturnFormat.Money(_data.EarnedMoney),
        ReturnFormat.Money(_data.SpentMoney),
        _data.BuyCars.ToString(),
        ReturnFormat.Time(_data.GameTime, FormatPostfixTypeE.Text),
        ReturnFormat.Time(_data.RacesTime, FormatPostfixTypeE.Text),
        _data.RaceCount.ToString(),
        _data.RaceWin.ToString(),
        (_data.RaceCount - (int)_data.RaceWin).ToString()
      })
    };
  }
  
  /**
   * Генерирует статистику заездов.
   */
  private string[] GenerateRacesStatisticsString() {
    HistoryStruct _data = Configuration.Data;
    return new string[] {
      Dict["RacesStatisticsStrings"],
      string.Join(" \n", new string[] { 
        _data.Shifts.ToString(),
        _data.PerfectShifts.ToString(),
        _data.GoodShifts.ToString(),
        ReturnFormat.Time(_data.BestTime402m, FormatPostfixTypeE.Text),
        ReturnFormat.Time(_data.BestTime804m, FormatPostfixTypeE.Text),
        ReturnFormat.Time(_data.BestAccelTime0to60, FormatPostfixTypeE.Text),
        ReturnFormat.Time(_data.BestAccelTime0to100, FormatPostfixTypeE.Text),
        ReturnFormat.Speed(_data.MaxSpeed, FormatPostfixTypeE.Text),
        ReturnFormat.Time(_data.MaxFinishSepartionTime, FormatPostfixTypeE.Text)
      })
    };
  }
  
  public override void BackButtonHandler() {
    base.BackButtonHandler();
    StaticWindowController.DestroyWindow();
    // Undoes BuildWindow's LookAround(false) and VisibleCar(false).
    StaticCarsController.LookAround(true);
    StaticCarsController.VisibleCar(true);
  }
  
}
