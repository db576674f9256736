/**
 * Магазин игры.
 */
public class ShopMenu : Menu {
  /// <summary>
  /// Id of a car bought during this visit, -1 until a purchase succeeds, and used on leaving to
  /// load that car.
  /// </summary>
  private int NewCar = -1;
  
  public ShopMenu() {
    PointsHandles = new PointHandleDelegate[]{
      LeftPoint,
      CameraPoint,
      BuyPoint,
      RightPoint
    };
    PointsButtons = new string[]{
      "left",
      "camera",
      "key",
      "right"
    };
    PointsShifts = new bool[5];
    Parent = new MainMenu();
  }
  
  /**
   * Переключение на предыдущую машины.
   */
  private void LeftPoint(){
    StaticCarsController.ChangeCar(-1);
  }
  
  /**
   * Переключение на режим просмотра.
   */
  private void CameraPoint(){
    CreateMenu.ChangeButton(1, "cancel", Configuration.LangDictionary["LookAroundCancel"]);
    StaticCarsController.LookAround(true);
    PointsHandles[1] = CancelCameraPoint;
  }
  
  /**
   * Переключение на обычный вид.
   */
  private void CancelCameraPoint(){
    CreateMenu.ChangeButton(1, PointsButtons[1], PointsStrings[1]);
    StaticCarsController.LookAround(false);
    PointsHandles[1] = CameraPoint;
  }
  
  /**
   * Покупка текущей машины.
   */
  private void BuyPoint(){
    CurrentCarInfo _car = StaticCarsController.UserCurrentCar;
    // The figure shown is Price*1000, e.g. a price of 20 shows 20000.
    string _message = string.Format(Configuration.LangDictionary["ConfirmBuyCar"], _car.Name, _car.Price*1000);
    new ConfirmationWindow(_message, WindowBuyHandle).Build();
  }
  
  /**
   * Переключение на следующую машину.
   */
  private void RightPoint(){
    StaticCarsController.ChangeCar(1);
  }

  private void WindowBuyHandle(bool button) {
    if (button) {
      CarInfo _car = StaticCarsController.Cars[StaticCarsController.CurrentCarID];
      // AddCar result 0 means bought, 1 failed and 2 already owned, and any other value shows
      // nothing.
      switch (Configuration.AddCar(_car.Model, _car.Price)) {
      case 0:
        NewCar = StaticCarsController.UserCurrentCar.Id;
        // On the very first purchase the flag is set and the shop is left at once, and the success
        // window is still built afterwards.
        if (!Configuration.Data.NotFirstLaunch) {
          Configuration.Data.NotFirstLaunch = true;
          BackButtonHandler();
        }
        new TextWindow(Dict["SuccessfulBuy"]).Build();
        break;
      case 1:
        new TextWindow(Dict["FailedBuy"]).Build();
        break;
      case 2:
        new TextWindow(Dict["AlreadyHaveCar"]).Build();
        break;
      }
    }
  }

  public override void BackButtonHandler() {
    // Leaving is only allowed once the player owns a car; otherwise a prompt to buy the first one
    // is shown and the menu stays.
    if (Configuration.PlayerCars.Length > 0) {
      base.BackButtonHandler();
      Configuration.SwitchGameMode(GameModeE.Main);
      // A car bought here is loaded by its id, otherwise ChangeCar(0) is called.
      if (NewCar != -1) {
        StaticCarsController.ChangeCar(NewCar,"load_player_car");
      }else {
        StaticCarsController.ChangeCar(0);
      }
    }else {
      new TextWindow(Dict["BuyFirstCar"]).Build();
    }
  }
}
