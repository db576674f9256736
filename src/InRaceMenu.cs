/*
 * Pause menu shown during a race, offering resume, restart in scene 2, or quit to scene 1. Restart
 * and quit each show a loading screen and save history before loading the scene.
 */
using UnityEngine;

internal class InRaceMenu : Menu
{
    public InRaceMenu()
    {
        PointsHandles = new PointHandleDelegate[] { new PointHandleDelegate(ReturnPoint), new PointHandleDelegate(RestartPoint), new PointHandleDelegate(QuitPoint) };
        PointsButtons = new string[] { "race", "cancel", "quit" };
        PointsShifts = new bool[] { false, false, true };
    }

    void ReturnPoint()
    {
        RaceController.ResumeGame();
    }
    void RestartPoint()
    {
        RaceController.RestartDuringRace();
        new LoadingScreen().Build();
        HistoryController.Save();
        Configuration.LoadLevel(2);
    }
    void QuitPoint()
    {
        RaceController.QuitDuringRace();
        new LoadingScreen().Build();
        HistoryController.Save();
        Configuration.LoadLevel(1);
    }
}
