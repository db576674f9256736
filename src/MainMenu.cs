/*
 * Builds the top menu, whose six buttons each build the next menu, and the garage and shop entries
 * switch Configuration's game mode before building theirs. Quitting saves history first, then
 * disables the CarCameras component on the Main Camera object and calls Application.Quit.
 */
using UnityEngine;

/**
 * Главное меню.
 */
public class MainMenu : Menu {
  
  public MainMenu() {
    PointsHandles = new PointHandleDelegate[]{
      RacePoint,
      GaragePoint,
      ShopPoint,
      StatisticsPoint,
      SettingsPoint,
      QuitPoint
    };
    PointsButtons = new string[]{
      "race",
      "garage",
      "shop",
      "statistics",
      "settings",
      "quit"
    };
    PointsShifts = new bool[]{
      true,
      true,
      true,
      true,
      true,
      true
    };
  }
  
  /**
   * Попадание в заезд.
   */
  private void RacePoint() {
    new RaceMenu().Build();
  }

  /**
   * Попадание в гараж.
   */
  private void GaragePoint() {
    Configuration.SwitchGameMode(GameModeE.Garage);
    new GarageMenu().Build();
  }
  
  /**
   * Попадание в магазин.
   */
  private void ShopPoint() {
    Configuration.SwitchGameMode(GameModeE.Shop);
    new ShopMenu().Build();
  }
  
  /**
   * Попадание в статистику.
   */
  private void StatisticsPoint() {
    new StatisticsMenu().Build();
  }
  
  /**
   * Попадание в настройки.
   */
  private void SettingsPoint() {
    new SettingsMenu().Build();
  }
  
  /**
   * Попадание в выход из игры.
   */
  private void QuitPoint(){
    // History is saved before quitting so the session's data is kept.
    HistoryController.Save();
    GameObject.Find("Main Camera").GetComponent<CarCameras>().enabled = false;
    Application.Quit();
  }

}
