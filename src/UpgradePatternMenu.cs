/**
 * Меню улучшений.
 */
class UpgradePatternMenu : Menu {
  public UpgradeCarPartsE UpgradePart;
  
  public UpgradePatternMenu(UpgradeCarPartsE _part) {
    UpgradePart = _part;
    MenuDescription = Configuration.LangStruct.UpgradePartsName[(int)UpgradePart];
    SidePanelTitle = MenuDescription;
    // The level decides the buttons: 0 or less offers only buying, 4 or more only selling, and
    // anything between offers both.
    int level = StaticCarsController.UpgradesLevels[(int)UpgradePart];
    if (level <= 0) {
      PointsHandles = new PointHandleDelegate[] {
        BuyPoint
      };
      PointsButtons = new string[] {
        "up"
      };
      PointsShifts = new bool[] {
        false
      };
      // The lone up button takes the label that position 1 holds in the two-button layout.
      PointsStrings[0] = PointsStrings[1];
    }else if (level >= 4) {
      PointsHandles = new PointHandleDelegate[] {
        SellPoint
      };
      PointsButtons = new string[] {
        "down"
      };
      PointsShifts = new bool[] {
        false
      };
    }else {
      PointsHandles = new PointHandleDelegate[] {
        SellPoint,
        BuyPoint
      };
      PointsButtons = new string[] {
        "down",
        "up"
      };
      PointsShifts = new bool[] {
        false,
        false
      };
    }
    Parent = new UpgradeMenu();
  }
  
  private void SellPoint() {
    int newLevel = StaticCarsController.UpgradesLevels[(int)UpgradePart]-1;
    // Selling refunds half of what the current level cost: at level 3 the refund is
    // CalculatePrice(2)/2*1000, while buying level 3 cost CalculatePrice(2)*1000.
    float price = StaticCarsController.UpgradeParts[(int)UpgradePart].CalculatePrice(newLevel)/2f*1000;
    string message = string.Format(Configuration.LangDictionary["ConfirmSellUpgrade"], price, (newLevel));
    // The car's first parameter minus this level's improvement goes to CheckLevelChange, and any
    // result other than -1 puts a warning naming that level before the message.
    float improvement = StaticCarsController.UserCurrentCar.WithUpgradeParameters[0]-StaticCarsController.UpgradeParts[(int)UpgradePart].CalculateImprovement(newLevel+1, 0);
    int _level = StaticCarsController.UserCurrentCar.CheckLevelChange(improvement, (int)UpgradePart, -1);
    if (_level != -1) {
      message = string.Format(Configuration.LangDictionary["WarningDownLevelSellUpgrade"], _level) + message;
    }
    new ConfirmationWindow(message, WindowSellHandle).Build();
  }
  
  private void BuyPoint() {
    int newLevel = StaticCarsController.UpgradesLevels[(int)UpgradePart]+1;
    float price = StaticCarsController.UpgradeParts[(int)UpgradePart].CalculatePrice(newLevel-1)*1000;
    // The part text and the shared confirmation text are joined first and formatted with the new
    // level and price only when the window is built.
    string Message = Configuration.LangStruct.UpgradeConfirmationBuyParts[(int)UpgradePart]+Configuration.LangDictionary["ConfirmBuyUpgrade"];
    float improvement = StaticCarsController.UserCurrentCar.WithUpgradeParameters[0]+StaticCarsController.UpgradeParts[(int)UpgradePart].CalculateImprovement(newLevel, 0);
    int _level = StaticCarsController.UserCurrentCar.CheckLevelChange(improvement, (int)UpgradePart, 1);
    if (_level != -1) {
      Message = string.Format(Configuration.LangDictionary["WarningUpLevelBuyUpgrade"], _level) + Message;
    }
    new ConfirmationWindow(string.Format(Message, newLevel, price), WindowBuyHandle).Build();
  }
  
  private void WindowSellHandle(bool button) {
    if (button) {
      bool status = StaticCarsController.SaveCarUpgrades(-1);
      // The menu is rebuilt because its button set depends on the new level.
      new UpgradePatternMenu(UpgradePart).Build();
    }
  }
  
  private void WindowBuyHandle(bool button) {
    if (button) {
      bool status = StaticCarsController.SaveCarUpgrades(1);
      new UpgradePatternMenu(UpgradePart).Build();
      if (!status) {
        new TextWindow(Configuration.LangDictionary["FailedBuyUpgrade"]).Build();
      }
    }
  }
  
  public override void BackButtonHandler() {
    base.BackButtonHandler();
    // Undoes what UpgradeMenu set when opening this part and reloads the current car with
    // ChangeCar(0).
    StaticCarsController.ShowCarFeaturesText = true;
    StaticCarsController.ShowCarUpgradePart(false);
    StaticCarsController.ChangeCar(0);
  }
}
