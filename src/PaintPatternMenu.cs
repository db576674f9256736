/**
 * Меню выбора цвета.
 */
class PaintPatternMenu : Menu {
  /// <summary>
  /// Set by the creating menu after construction, so the constructor cannot rely on it.
  /// </summary>
  public PaintCarPartsE CarPart;
  
  public PaintPatternMenu() {
    PointsHandles = new PointHandleDelegate[]{
      CameraPoint,
      BuyPoint
    };
    PointsButtons = new string[]{
      "camera",
      "ok"
    };
    PointsShifts = new bool[]{
      false,
      false
    };
    // Constructing PaintMenu here also constructs a VisualTuningMenu, whose constructor moves the
    // camera and hides the car panels.
    Parent = new PaintMenu();
    StaticCarsController.ExpandUserInfoPanel(true);
  }
  
  /**
   * Переключение на режим просмотра.
   */
  private void CameraPoint(){
    CreateMenu.ChangeButton(0, "cancel", Configuration.LangDictionary["LookAroundCancel"]);
    StaticCarsController.LookAround(true);
    // The picker is hidden while looking around and shown again for the same CarPart on cancel.
    StaticCarsController.ShowColorPicker(false, CarPart);
    PointsHandles[0] = CancelCameraPoint;
  }
  
  /**
   * Переключение на обычный вид.
   */
  private void CancelCameraPoint(){
    CreateMenu.ChangeButton(0, PointsButtons[0], PointsStrings[0]);
    StaticCarsController.LookAround(false, 1);
    StaticCarsController.ExpandUserInfoPanel(true);
    StaticCarsController.ShowColorPicker(true, CarPart);
    PointsHandles[0] = CameraPoint;
  }
  
  /**
   * Покупка выбранного цвета функцией StaticCarsController.SaveColor.
   */
  private void BuyPoint(){
    string s = string.Empty;
    // Only Body and Disk have a confirmation key, and any other part leaves s empty.
    switch(CarPart) {
    case PaintCarPartsE.Body:
      s = "ConfirmBuyBodyPaint";
      break;
    case PaintCarPartsE.Disk:
      s = "ConfirmBuyDiskPaint";
      break;
    }
    
    new ConfirmationWindow(string.Format(Configuration.LangDictionary[s]), WindowBuyHandle).Build();
  }
  
  private void WindowBuyHandle(bool button) {
    if (button) {
      if (!StaticCarsController.SaveColor(CarPart)) {
        new TextWindow(Configuration.LangDictionary["FailedSell"]).Build();
      }
    }
  }
  
  public override void BackButtonHandler() {
    base.BackButtonHandler();
    // Leaving closes the picker that PaintMenu opened for this part before the car is reloaded and
    // Garage mode is set again.
    StaticCarsController.ShowColorPicker(false, CarPart);
    StaticCarsController.ChangeCar(0);
    Configuration.SwitchGameMode(GameModeE.Garage);
    CreateMenu.ChangeCameraPosition(1);
    StaticCarsController.ShowCarInfoRects(false);
    StaticCarsController.ShowCarFeatures(false);
  }
}
