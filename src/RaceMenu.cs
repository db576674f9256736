/*
 * Root race menu that opens the career or quick race list, or starts a tutorial race at once;
 * going back leads to MainMenu.
 */
using UnityEngine;

internal class RaceMenu : Menu
{
    public RaceMenu()
    {
        PointsHandles = new PointHandleDelegate[PointsCount];
        PointsButtons = new string[] { "races_career", "races_quick", "races_tutorial" };
        PointsShifts = new bool[] { true, true, false };

        // Every entry except the last opens a race list; the last entry starts the tutorial.
        for (int i = 0; i < PointsCount - 1; i++)
        {
            PointsHandles[i] = new PointHandleDelegate(ChooseRaceTypePoint);
        }
        PointsHandles[PointsCount - 1] = new PointHandleDelegate(TutorialRacePoint);

        Parent = new MainMenu();
    }

    void ChooseRaceTypePoint()
    {
        // The position of the pushed entry is cast to RaceModeTypeE, so the enum order must match
        // the button order. Any mode other than Quick opens CareerMenu.
        RaceModeTypeE mode = (RaceModeTypeE)CreateMenu.CurrentPush;
        StaticRaceController.BeforeRaceData = new BeforeRaceInfoStruct();
        StaticRaceController.BeforeRaceData.Mode = mode;
        if (mode == RaceModeTypeE.Quick) { new QuickRaceMenu().Build(); }
        else { new CareerMenu().Build(); }
        StaticCarsController.VisibleCar(false);
    }

    void TutorialRacePoint()
    {
        // The tutorial skips the race list. It fills BeforeRaceData itself with a quick race at
        // distance 1 and low difficulty, sets Number to 0 and turns Tutorial on, then loads scene
        // 2.
        StaticRaceController.BeforeRaceData = new BeforeRaceInfoStruct();
        StaticRaceController.BeforeRaceData.Mode = RaceModeTypeE.Quick;
        int powerLevel = StaticCarsController.UserCurrentCar.PowerLevel;
        RaceData raceData = StaticRaceController.CalculateNextRaceInfo(RaceModeTypeE.Quick, 1, powerLevel, RaceDifficultyTypeE.Low);
        StaticRaceController.BeforeRaceData.PowerLevel = powerLevel;
        StaticRaceController.BeforeRaceData.Index = raceData.Index;
        StaticRaceController.BeforeRaceData.Number = 0;
        StaticRaceController.BeforeRaceData.RivalCarId = raceData.RivalCarId;
        StaticRaceController.BeforeRaceData.DifficultyType = raceData.DifficultyType;
        StaticRaceController.BeforeRaceData.Tutorial = true;
        CreateMenu.Destroy();
        new LoadingScreen().Build();
        HistoryController.Save();
        Configuration.LoadLevel(2);
    }

    public override void BackButtonHandler()
    {
        base.BackButtonHandler();
    }
}
