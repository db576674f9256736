/**
 * Гараж и управление улучшениями.
 */
public class GarageMenu : Menu {
  
  public GarageMenu() {
    // Handlers, button names and shift flags are parallel arrays, and the camera toggle below
    // relies on position 3 in all of them.
    PointsHandles = new PointHandleDelegate[]{
      LeftPoint,
      UpgradePoint,
      VisualTuningPoint,
      CameraPoint,
      SellPoint,
      RightPoint
    };
    PointsButtons = new string[]{
      "left",
      "tuning",
      "eye",
      "camera",
      "delete",
      "right"
    };
    PointsShifts = new bool[]{
      false,
      true,
      true,
      false,
      false,
      false
    };
    Parent = new MainMenu();
  }

  /**
   * Переключение на предыдущую машину.
   */
  private void LeftPoint(){
    StaticCarsController.ChangeCar(-1);
  }
  
  /**
   * Переключение на обновления улучшений.
   */
  private void UpgradePoint(){
    // Leaving look-around first puts the camera button and its handler at position 3 back before
    // the next menu is built.
    CancelCameraPoint();
    new UpgradeMenu().Build();
  }
  
  /**
   * Переключение на визуальный тюнинг.
   */
  private void VisualTuningPoint(){
    CancelCameraPoint();
    new VisualTuningMenu().Build();
  }
  
  /**
   * Переключение на режим просмотра.
   */
  private void CameraPoint(){
    // The handler at position 3 is swapped for CancelCameraPoint, so the same button toggles
    // look-around off on its next press.
    CreateMenu.ChangeButton(3, "cancel", Configuration.LangDictionary["LookAroundCancel"]);
    StaticCarsController.LookAround(true);
    PointsHandles[3] = CancelCameraPoint;
  }
  
  /**
   * Переключение на обычный вид.
   */
  private void CancelCameraPoint(){
    CreateMenu.ChangeButton(3, PointsButtons[3], PointsStrings[3]);
    StaticCarsController.LookAround(false);
    PointsHandles[3] = CameraPoint;
  }
  
  /**
   * Продажа текущей машины.
   */
  private void SellPoint() {
    CancelCameraPoint();
    CurrentCarInfo _car = StaticCarsController.UserCurrentCar;
    // The sale figure is Price*500, half the Price*1000 that ShopMenu quotes for buying, e.g. a
    // price of 20 shows 10000.
    string _message = string.Format(Configuration.LangDictionary["ConfirmSellCar"], _car.Name, _car.Price*500);
    new ConfirmationWindow(_message, WindowSellHandle).Build();
  }
  
  /**
   * Переключение на следующую машину.
   */
  private void RightPoint(){
    StaticCarsController.ChangeCar(1);
  }
  
  private void WindowSellHandle(bool button) {
    if (button) {
      // A sale is only attempted after confirmation, and SellCar returning false shows an error
      // window.
      if (!StaticCarsController.SellCar()) {
        new TextWindow(Configuration.LangDictionary["FailedSell"]).Build();
      }
    }
  }
  
  public override void BackButtonHandler() {
    base.BackButtonHandler();
    Configuration.SwitchGameMode(GameModeE.Main);
  }
}
