/**
 * Меню визуального тюнинга.
 */
class VisualTuningMenu : Menu {
  
  public VisualTuningMenu() {
    PointsHandles = new PointHandleDelegate[] {
      BodyKitChange,
      PaintMenu
    };
    PointsButtons = new string[] {
      "car_body_tuning",
      "paint"
    };
    PointsShifts = new bool[]{
      true,
      true
    };
    PointsWidths[0] = 100;
    PointsWidths[1] = 100;
    Parent = new GarageMenu();
    // These run on every construction, including when BodyKitChangeMenu or PaintMenu create this
    // menu as their Parent, so opening those menus also moves the camera and hides the panels.
    CreateMenu.ChangeCameraPosition(1);
    StaticCarsController.ShowCarInfoRects(false);
    StaticCarsController.ShowCarFeatures(false);
  }
  
  /**
   * Переключение в меню изменения обвеса.
   */
  private void BodyKitChange() {
    new BodyKitChangeMenu().Build();
  }
  
  /**
   * Переключение в меню покраски.
   */
  private void PaintMenu() {
    new PaintMenu().Build();
  }
  
  public override void BackButtonHandler() {
    base.BackButtonHandler();
    // Reverses the constructor: camera position 0 and the car panels shown again.
    CreateMenu.ChangeCameraPosition(0);
    StaticCarsController.ShowCarInfoRects(true);
    StaticCarsController.ShowCarFeatures(true);
  }
}
