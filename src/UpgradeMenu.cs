/**
 * Меню улучшений.
 */
class UpgradeMenu : Menu {
  
  public UpgradeMenu() {
    // Every button shares one handler that tells the parts apart by the pushed index, so button
    // order must follow UpgradeCarPartsE, e.g. index 2 "transmission" opens part 2.
    PointsHandles = new PointHandleDelegate[PointsCount];
    for (int i = 0; i < PointsCount; i++) {
      PointsHandles[i] = UpgradePointHandle;
    }
    PointsButtons = new string[] {
      "car_engine",
      "turbo",
      "transmission",
      "nos",
      "weight_down",
      "car_wheel"
    };
    PointsShifts = new bool[]{
      true,
      true,
      true,
      true,
      true,
      true
    };
    Parent = new GarageMenu();
  }
  
  /**
   * Попадание по пункту улучшений.
   */
  private void UpgradePointHandle() {
    new UpgradePatternMenu((UpgradeCarPartsE)CreateMenu.CurrentPush).Build();
    // Plain feature text is turned off while the part view is shown, and UpgradePatternMenu's back
    // handler turns it on again.
    StaticCarsController.ShowCarFeaturesText = false;
    StaticCarsController.ShowCarUpgradePart(true, (UpgradeCarPartsE)CreateMenu.CurrentPush);
  }
  
  public override void BackButtonHandler() {
    base.BackButtonHandler();
  }
}
