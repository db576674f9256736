/*
 * Shows the career race list for the current car's power level as a tile window and starts the
 * chosen race. RaceMenu has already set a fresh BeforeRaceData in Career mode. This menu adds the
 * power level when it builds the window and the race index when a tile is picked, then loads scene
 * 2.
 */
using UnityEngine;
using System;

internal class CareerMenu : Menu
{
    public CareerMenu()
    {
        PointsHandles = new PointHandleDelegate[] { new PointHandleDelegate(StartRace) };
        PointsButtons = new string[] { };
        PointsShifts = new bool[] { };

        Parent = new RaceMenu();
        int currentPowerLevel = StaticCarsController.UserCurrentCar.PowerLevel;
        StaticCarsController.LookAround(false);
        DisplayWindowOfRaces();
    }

    void StartRace()
    { }

    void DisplayWindowOfRaces()
    {
        int powerLevel = StaticCarsController.UserCurrentCar.PowerLevel;
        int count = Configuration.LEVEL_CARRER_RACES_COUNT;
        byte[,] matrix = new byte[,] { { 0, 4 }, { 1, 5 }, { 2, 6 }, { 3, 7 } };
        string[] rivalCarsName = new string[count];

        for (int i = 0; i < count; i++)
        {
            RaceData raceData = StaticRaceController.CalculateNextRaceInfo(RaceModeTypeE.Career, i, powerLevel);
            // Win flags are stored flat, one block per power level; with a count of 8, power level
            // 2 and i of 3, entry 11 is read.
            bool defeated = Configuration.Data.CarrerRacesWin[Configuration.LEVEL_CARRER_RACES_COUNT * (powerLevel - 1) + i];
            // Distance is (DistanceType + 1) × 402, so 0 gives 402 and 1 gives 804. A PrizeCost of
            // 12.5 is multiplied to 12500 and formatted as 12 500 $.
            rivalCarsName[i] = string.Format("{0}\n{1} | {2}{3}",
                raceData.RivalCarName,
                ReturnFormat.Distance(((int)raceData.DistanceType + 1) * 402, 0, FormatPostfixTypeE.Text),
                string.Format("{0:### ###} $", raceData.PrizeCost * 1000f), (defeated ? " | " + Dict["Defeated"] : string.Empty));
        }
        new RectanglesWindow(string.Format(Dict["CareerLevel"], powerLevel), matrix, rivalCarsName, RectangleWindowType.CarrerRacesWindow, ChooseRaceNumberHandle).Build();
        StaticRaceController.BeforeRaceData.PowerLevel = powerLevel;
    }

    public void ChooseRaceNumberHandle(int _number)
    {
        StaticRaceController.BeforeRaceData.Index = _number;
        HistoryController.Data.FPSGarage &= Mathf.Max(HistoryController.Data.FPSGarage, FPSCounter.Fps);
        CreateMenu.Destroy();
        new LoadingScreen().Build();
        HistoryController.Save();
        Configuration.LoadLevel(2);
    }

    /// <summary>
    /// Undoes what the constructor and RaceMenu set up: it closes the window, turns camera
    /// look-around back on and shows the car again.
    /// </summary>
    public override void BackButtonHandler()
    {
        base.BackButtonHandler();
        StaticWindowController.DestroyWindow();
        StaticCarsController.LookAround(true);
        StaticCarsController.VisibleCar(true);
    }
}
