/**
 * Меню покраски.
 */
class PaintMenu : Menu {
  
  public PaintMenu() {
    PointsHandles = new PointHandleDelegate[] {
      BodyPoint,
      WheelPoint
    };
    PointsButtons = new string[] {
      "car_door",
      "car_wheel"
    };
    PointsShifts = new bool[]{
      true,
      true
    };
    Parent = new VisualTuningMenu();
  }

  /**
   * Попадание в покраску кузова.
   */
  private void BodyPoint() {
    StaticCarsController.ShowColorPicker(true, PaintCarPartsE.Body);
    // CarPart is set by an object initializer, which runs after PaintPatternMenu's constructor, so
    // that constructor still sees the default part.
    new PaintPatternMenu() {
      CarPart = PaintCarPartsE.Body
    }.Build();
  }
  
  /**
   * Попадание в покраску дисков.
   */
  private void WheelPoint() {
    StaticCarsController.ShowColorPicker(true, PaintCarPartsE.Disk);
    new PaintPatternMenu() {
      CarPart = PaintCarPartsE.Disk
    }.Build();
  }
  
  public override void BackButtonHandler() {
    base.BackButtonHandler();
    // These calls repeat the camera position and hidden panels set by VisualTuningMenu's
    // constructor.
    CreateMenu.ChangeCameraPosition(1);
    StaticCarsController.ShowCarInfoRects(false);
    StaticCarsController.ShowCarFeatures(false);
  }
  
}
