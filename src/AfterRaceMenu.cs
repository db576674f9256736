/*
 * Builds the menu shown after a race ends. It offers restart, next race and quit, or only restart
 * and quit. The race result is read once from StaticRaceController.AfterRaceData in the
 * constructor. Each handler then calls a RaceController step, shows a loading screen, saves
 * history and loads a scene: scene 2 for another race, scene 1 to leave.
 */
using UnityEngine;

internal class AfterRaceMenu : Menu
{
    private AfterRaceInfoStruct RaceInfo;

    public AfterRaceMenu()
    {
        RaceInfo = StaticRaceController.AfterRaceData;
        // Quick races always get a next-race entry, but career races get one only while Index is
        // below 7, because NextRacePoint moves on to Index + 1.
        if ((RaceInfo.Mode == RaceModeTypeE.Career && RaceInfo.Index < 7) || RaceInfo.Mode == RaceModeTypeE.Quick)
        {
            PointsHandles = new PointHandleDelegate[] { new PointHandleDelegate(RestartPoint), new PointHandleDelegate(NextRacePoint), new PointHandleDelegate(QuitPoint) };
            PointsButtons = new string[] { "cancel", "next_race", "quit" };
            PointsShifts = new bool[3];
        }
        else
        {
            PointsHandles = new PointHandleDelegate[] { new PointHandleDelegate(RestartPoint), new PointHandleDelegate(QuitPoint) };
            PointsButtons = new string[] { "cancel", "quit" };
            PointsShifts = new bool[2];
            // With only two handlers, QuitPoint sits at position 1, so it takes the label that
            // position 2 held.
            PointsStrings[1] = PointsStrings[2];
        }
    }


    void RestartPoint()
    {
        RaceController.RestartAfterRace();
        new LoadingScreen().Build();
        HistoryController.Save();
        Configuration.LoadLevel(2);
    }
    void NextRacePoint()
    {
        int index = RaceInfo.Index;
        int level = RaceInfo.PowerLevel;
        RaceModeTypeE mode = RaceInfo.Mode;
        Configuration.AfterRaceCheck();
        if (mode == RaceModeTypeE.Career)
        {
            StaticRaceController.BeforeRaceData = new BeforeRaceInfoStruct()
            {
                Index = index + 1,
                Mode = mode,
                PowerLevel = level
            };
        }
        else
        {
            int[] diffLevel = new int[] { 0, 0, 0, 1, 1, 1, 2, 2 };
            int[] distanceLevel = new int[] { 0, 0, 1, 0, 0, 1, 0, 1 };
            // Quick mode steps to the next tile of the same tables QuickRaceMenu uses, clamped to
            // 7 to stay inside them. Number 2 becomes 3, giving difficulty 1 and distance 0;
            // Number 7 becomes 8, is clamped back to 7, and gives difficulty 2 and distance 1.
            int number = RaceInfo.Number + 1;
            if (number > 7) { number = 7; }
            RaceData raceData = StaticRaceController.CalculateNextRaceInfo(mode, distanceLevel[number], level, (RaceDifficultyTypeE)diffLevel[number]);
            StaticRaceController.BeforeRaceData = new BeforeRaceInfoStruct() { 
                Index = raceData.Index, 
                Number = number, 
                Mode = mode,
                PowerLevel = level,
                DifficultyType = raceData.DifficultyType,
                RivalCarId = raceData.RivalCarId
            };
        }
        RaceController.QuitAfterRace();
        new LoadingScreen().Build();
        HistoryController.Save();
        Configuration.LoadLevel(2);
    }
    void QuitPoint()
    {
        RaceController.QuitAfterRace();
        new LoadingScreen().Build();
        HistoryController.Save();
        Configuration.LoadLevel(1);
    }
}
