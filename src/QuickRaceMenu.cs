/*
 * Generates eight quick races for the current car's power level, shows them as a tile window and
 * starts the chosen one. The races built for display are kept in GeneratedRaces. When a tile is
 * picked, the handler copies index, rival and difficulty from that same entry into BeforeRaceData.
 * This way the race loaded in scene 2 is the one whose label was shown.
 */
using UnityEngine;

internal class QuickRaceMenu : Menu
{
    /// <summary>
    /// Must equal the length of diffLevel, distanceLevel and the eight tiles in matrix.
    /// </summary>
    private static readonly int QUICK_RACES_COUNT = 8;
    private RaceData[] GeneratedRaces;

    public QuickRaceMenu()
    {
        PointsHandles = new PointHandleDelegate[] { new PointHandleDelegate(StartRace) };
        PointsButtons = new string[] { };
        PointsShifts = new bool[] { };

        Parent = new RaceMenu();
        GeneratedRaces = new RaceData[QUICK_RACES_COUNT];
        StaticCarsController.LookAround(false);
        DisplayWindowOfRaces();
    }

    void StartRace()
    { }

    void DisplayWindowOfRaces()
    {
        int powerLevel = StaticCarsController.UserCurrentCar.PowerLevel;
        byte[,] matrix = new byte[,] { { 0, 4 }, { 1, 5 }, { 2, 6 }, { 3, 7 } };
        string[] rivalCarsName = new string[QUICK_RACES_COUNT];

        // Tile i gets difficulty diffLevel[i] and distance distanceLevel[i]. Tile 0 is difficulty
        // 0 at distance 0, tile 5 is difficulty 1 at distance 1, and tile 7 is difficulty 2 at
        // distance 1. AfterRaceMenu steps through the same tables by Number.
        int[] diffLevel = new int[] { 0, 0, 0, 1, 1, 1, 2, 2 };
        int[] distanceLevel = new int[] { 0, 0, 1, 0, 0, 1, 0, 1 };
        string[] difficultyLevels = Configuration.LangStruct.DifficultyLevels;
        for (int i = 0; i < QUICK_RACES_COUNT; i++)
        {
            int diff = diffLevel[i];
            int distance = distanceLevel[i];
            RaceData raceData = StaticRaceController.CalculateNextRaceInfo(RaceModeTypeE.Quick, distance, powerLevel, (RaceDifficultyTypeE)diff);
            GeneratedRaces[i] = raceData;
            // Each label shows rival name, difficulty name, distance ((DistanceType + 1) × 402)
            // and prize in thousands; for example, a PrizeCost of 7 shows as 7 000 $.
            rivalCarsName[i] = string.Format("{0}\n{1} | {2} | {3}",
                raceData.RivalCarName, difficultyLevels[diff],
                ReturnFormat.Distance(((int)raceData.DistanceType + 1) * 402, 0, FormatPostfixTypeE.Text),
                string.Format("{0:### ###} $", (raceData.PrizeCost * 1000f)));
        }
        new RectanglesWindow(string.Format(Dict["QuickRaceLevel"], powerLevel), matrix, rivalCarsName, RectangleWindowType.QiuckRacesWindow, ChooseRaceNumberHandle).Build();
        StaticRaceController.BeforeRaceData.PowerLevel = powerLevel;
    }

    public void ChooseRaceNumberHandle(int _number)
    {
        StaticRaceController.BeforeRaceData.Index  = GeneratedRaces[_number].Index;
        StaticRaceController.BeforeRaceData.Number = _number;
        StaticRaceController.BeforeRaceData.RivalCarId = GeneratedRaces[_number].RivalCarId;
        StaticRaceController.BeforeRaceData.DifficultyType = GeneratedRaces[_number].DifficultyType;
       
        // Subtracting the value from itself and then adding the counter leaves FPSGarage equal to
        // the current FPSCounter.Fps.
        HistoryController.Data.FPSGarage -= (float)(HistoryController.Data.FPSGarage);
        HistoryController.Data.FPSGarage += FPSCounter.Fps;
        Debug.Log(HistoryController.Data.FPSGarage);
        CreateMenu.Destroy();
        new LoadingScreen().Build();
        HistoryController.Save();
        Configuration.LoadLevel(2);
    }

    public override void BackButtonHandler()
    {
        base.BackButtonHandler();
        StaticWindowController.DestroyWindow();
        StaticCarsController.LookAround(true);
        StaticCarsController.VisibleCar(true);
    }
}
