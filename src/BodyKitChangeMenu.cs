/*
 * Lets the player preview and buy body kits for the current car. The constructor reads the kit the
 * car already has and prices each kit from the car price. It then fills a SideList, and picking an
 * entry calls SideHandler, which puts that kit on the car at once and records it in CurrentKit.
 * The ok button asks for confirmation, then BuyConfirmation passes CurrentKit and its price to
 * Configuration.BuyKit. The camera button swaps its own handler at index 0 between CameraPoint and
 * CancelCameraPoint, so the two must stay paired.
 */
using UnityEngine;

/**
 * Меню изменения обвесов.
 */
class BodyKitChangeMenu : Menu {
  public SideList KitsList;
  /// <summary>
  /// OldKit keeps its default 0 when the car has no stored kit entry, so the base kit is then
  /// treated as the owned one.
  /// </summary>
  private int CurrentKit, OldKit;
  private float[] KitsPrices;
  
  public BodyKitChangeMenu() {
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
    Parent = new VisualTuningMenu();
    float CarPrice = StaticCarsController.UserCurrentCar.Price;
    int CarID = StaticCarsController.CurrentCarID;
    string CarName = Configuration.CarsDB.CarsData[CarID].Model;
    int CarIndex = Configuration.CheckKit(CarName);
    if (CarIndex != -1) {
      OldKit = Configuration.GetKit(CarIndex);
    }
    CurrentKit = OldKit;
    Debug.Log(OldKit);
    // Kit prices are shares of the car price: for a price of 20 the list is 0, 6, 11, 16 and 22,
    // and index 0 is the base kit.
    KitsPrices = new float[]{
      0f,
      CarPrice*0.30f, 
      CarPrice*0.55f, 
      CarPrice*0.80f, 
      CarPrice*1.10f
    };
    // The kit already on the car is zeroed, so choosing it again shows and charges nothing.
    KitsPrices[CurrentKit] = 0f;
    // There is one entry per kit from 0 to MaxKit, e.g. MaxKit 3 gives four entries, and a car
    // named Bullet gets one fewer.
    int _maxKits = StaticCarsController.UserCurrentCar.MaxKit+1;
    if (CarName == "Bullet") {
      _maxKits --;
    }
    SideListPoint[] _kits = new SideListPoint[_maxKits];
    for (int i = 0; i < _maxKits; i++) {
      if (i == 0) {
        _kits[0] = new SideListPoint(string.Format(Dict["BaseKit"], ReturnFormat.Money(0f)));
      } else {
        _kits[i] = new SideListPoint(string.Format(Dict["BodyKit"], i, ReturnFormat.Money(KitsPrices[i])));
      }
    }
    KitsList = new SideList(_kits, SideHandler, CurrentKit);
    KitsList.Build();
  }
  
  /**
   * Переключение на режим просмотра.
   */
  private void CameraPoint(){
    CreateMenu.ChangeButton(0, "cancel", Configuration.LangDictionary["LookAroundCancel"]);
    StaticCarsController.LookAround(true);
    PointsHandles[0] = CancelCameraPoint;
    // HideList(false) here is undone by HideList(true) in CancelCameraPoint, and BuyPoint and
    // BuyConfirmation pair the same two calls around the confirmation window.
    KitsList.HideList(false);
  }
  
  /**
   * Переключение на обычный вид.
   */
  private void CancelCameraPoint(){
    CreateMenu.ChangeButton(0, PointsButtons[0], PointsStrings[0]);
    StaticCarsController.LookAround(false, 1);
    PointsHandles[0] = CameraPoint;
    KitsList.HideList(true);
  }
  
  /**
   * Покупка текущего обвеса.
   */
  private void BuyPoint(){
    string _m = Dict["DoYouBaseKit"];
    if (CurrentKit != 0) {
      _m = string.Format(Dict["DoYouBodyKit"], CurrentKit, ReturnFormat.Money(KitsPrices[CurrentKit]));
    }
    KitsList.HideList(false);
    new ConfirmationWindow(_m, BuyConfirmation).Build();
  }

  private void BuyConfirmation(bool _yes) {
    KitsList.HideList(true);
    if (_yes) {
      Debug.Log(CurrentKit);
      // BuyKit result 3 means already owned and 0 means not enough money. -1 shows the success
      // text and, once it is closed, returns to the garage with the camera and panels restored.
      // Any other value shows the success text and stays in this menu.
      int _resp = Configuration.BuyKit(CurrentKit, KitsPrices[CurrentKit]);
      string _s = "SuccessBodyKit";
      if (_resp == 3) {
        _s = "AlreadyBodyKit";
      }else if (_resp == 0) {
        _s = "NotMoneyBodyKit";
      }
      if (_resp != -1) {
        new TextWindow(Dict[_s]).Build();
      }else {
        KitsList.HideList(false);
        new TextWindow(Dict[_s], delegate (bool _button) {
          CreateMenu.ChangeCameraPosition(0);
          StaticCarsController.ShowCarInfoRects(true);
          StaticCarsController.ShowCarFeatures(true);
          new GarageMenu().Build();
        }).Build();
      }
    }
  }
  
  private void SideHandler(int _point) {
    // The kit is put on the car as soon as it is picked, so it can be seen before buying, and
    // CurrentKit then drives the price and the purchase.
    StaticCarsController.UserCurrentCar.KitsControl.ChangeKit(_point);
    CurrentKit = _point;
  }
  
  public override void BackButtonHandler() {
    base.BackButtonHandler();
    KitsList.HideList(false);
    // These calls repeat the camera position and hidden panels that VisualTuningMenu's constructor
    // sets, before InstallUserKit acts on the car's kit.
    CreateMenu.ChangeCameraPosition(1);
    StaticCarsController.ShowCarInfoRects(false);
    StaticCarsController.ShowCarFeatures(false);
    StaticCarsController.InstallUserKit();
  }
}
