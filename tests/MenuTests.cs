/*
 * Drives the main menu through text commands on a Run and checks the dumped screen, the loaded
 * scene, static race and car state and the saved PlayerPrefs. Most tests start from Garage, which
 * builds a history owning the Admiral, adds extra seeded history entries and waits until the menu
 * has settled. A tap chain such as Point0 then Point1 goes from the main menu into a submenu, so
 * the order of taps and waits matters. Saved reads the stored history back, so changes are checked
 * after a confirmation has written them.
 */
using UnityEngine;
using Xunit;

/// <summary>Race selection, statistics, settings, quit and the FPS counter, driven from the main menu.</summary>
public class MenuTests
{
	/// <summary>A run on a history that owns the Admiral (power level 1), in the main menu. Old menus slide away for 2 s.</summary>
	static Run Garage(int _fps, params string[] _extra)
	{
		// The first argument is the scene the run starts in, 0 here and 2 for a race. The extra
		// strings seed further history fields before the run begins.
		Run run = new Run(0, Run.Owning(30, 1, new[] { "Admiral!!" }, _extra), _fps);
		// Three seconds outlast the 2 s slide, so later taps reach the settled main menu.
		run.Do("wait 3");
		return run;
	}

	static Run Garage(params string[] _extra)
	{
		return Garage(Game.DefaultFps, _extra);
	}

	static void NoException(Run _run)
	{
		// Any exception logged by the game lands in the run's output, so one check at the end
		// covers the whole tap chain.
		Assert.DoesNotContain("Exception", _run.Out.ToString());
	}

	static int Saved(string _field)
	{
		return PlayerPrefs.GetInt("History:" + _field);
	}

	[Fact]
	public void CareerGridShowsTheLevelsRacesAndATileStartsThatRace()
	{
		// Seeding a win for career race 1 lets the grid show "defeated" on the Admiral row and
		// colour that tile as won.
		Run run = Garage("s\tHistory%3ACarrerRacesWin\t0%3B1");
		string grid = run.Do("tap Point0", "wait 3", "tap Point0", "wait 1", "screen");
		Assert.Contains("Career - 1 level", grid);
		Assert.Contains("Stratum | 804 m. | 1 500 $", grid);
		Assert.Contains("Admiral | 402 m. |  875 $ | defeated", grid);
		Assert.Contains("Phoenix | 804 m. | 6 500 $", grid);
		Color won = GameObject.Find("Rectangle1").guiTexture.color, open = GameObject.Find("Rectangle0").guiTexture.color;
		// A won tile is tinted green, with green above red. An open tile keeps equal red and
		// green.
		Assert.True(won.g > won.r && open.g == open.r);
		// The garage car body is hidden while the grid covers the screen and comes back after the
		// back button.
		Assert.False(StaticCarsController.UserCurrentCar.BodyGO.activeInHierarchy);

		string back = run.Do("tap BackButton", "wait 3", "screen");
		Assert.Contains("races_career", back);
		Assert.DoesNotContain("Rectangle0", back);
		Assert.True(StaticCarsController.UserCurrentCar.BodyGO.activeInHierarchy);

		// Tile 7 is the Phoenix row of the grid, so the race it loads has index 7, the Phoenix as
		// rival and 804 m, which is a half mile.
		run.Do("tap Point0", "wait 1", "tap Rectangle7", "wait 3");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(7, StaticRaceController.BeforeRaceData.Index);
		Assert.Equal("Phoenix", RaceController.CalculatedRaceData.RivalCarName);
		Assert.Equal(RaceDistanceTypeE.HalfMile, RaceController.RaceType);
		NoException(run);
	}

	[Fact]
	public void QuickRaceTileStartsTheRaceItShows()
	{
		Run run = Garage();
		string grid = run.Do("tap Point0", "wait 3", "tap Point1", "wait 1", "screen");
		Assert.Contains("Quick race - 1 level", grid);
		// Splitting on the marker gives one more piece than there are matches, so 4 pieces means
		// three beginner rows.
		Assert.Equal(3, grid.Split("| beginner |").Length - 1);
		run.Do("tap Rectangle7", "wait 3");
		Assert.Equal(2, Application.loadedLevel);
		RaceData race = RaceController.CalculatedRaceData;
		Assert.Equal(RaceDifficultyTypeE.Hard, race.DifficultyType);
		Assert.Equal(RaceDistanceTypeE.HalfMile, race.DistanceType);
		// The Hard race from tile 7 appears in the grid as a professional row, with its rival, 804
		// m and a prize of 1 950 $.
		Assert.Contains("] " + race.RivalCarName + " | professional | 804 m. | 1 950 $", grid);
		Assert.Equal(race.RivalCarId, StaticRaceController.BeforeRaceData.RivalCarId);
		NoException(run);
	}

	[Fact]
	public void TutorialStartsALowDifficultyRaceWithTheTutorials()
	{
		Run run = Garage();
		run.Do("tap Point0", "wait 3", "tap Point2", "wait 3");
		Assert.Equal(2, Application.loadedLevel);
		Assert.True(StaticRaceController.BeforeRaceData.Tutorial);
		Assert.Equal(RaceDifficultyTypeE.Low, RaceController.CalculatedRaceData.DifficultyType);
		NoException(run);
	}

	[Fact]
	public void StatisticsPageAndResetAsksThenStartsOver()
	{
		// Money is held in thousands, so the seeded 12.5 is shown as 12 500 $.
		Run run = Garage("f\tHistory%3AEarnedMoney\t12.5", "i\tHistory%3ARaceCount\t3", "f\tHistory%3AMaxSpeed\t201");
		string general = run.Do("tap Point3", "wait 3", "screen");
		Assert.Contains("General statistics", general);
		Assert.Contains("12 500 $  | 0 $  | 0  | ", general);
		Assert.Contains(" | 3  | 0  | 3", general);
		string races = run.Do("tap ListArrowrightGO", "screen");
		Assert.Contains("Races statistics", races);
		Assert.Contains("201 kmh", races);
		Assert.Contains("General statistics", run.Do("tap ListArrowleftGO", "screen"));

		Assert.Contains("Do you really want to lose the whole game progress?", run.Do("tap Point0", "wait 1", "screen"));
		// Button1 declines the reset, so the page stays open and the seeded race count of 3 is
		// kept.
		Assert.Contains("General statistics", run.Do("tap GUIConfirmationWindow:Button1", "screen"));
		Assert.Equal(3, Saved("RaceCount"));

		// Button0 accepts the reset, which returns to the first-launch welcome. Tapping the
		// information window then shows the starting money.
		string fresh = run.Do("tap Point0", "wait 1", "tap GUIConfirmationWindow:Button0", "wait 3", "screen");
		Assert.Contains("Welcome", fresh);
		Assert.Contains("42 000$", run.Do("tap GUIInformationWindow", "wait 2", "screen"));
		Assert.Equal(0, Saved("RaceCount"));
		NoException(run);
	}

	[Fact]
	public void GeneralSettingsAreSavedAfterConfirmationAndAppliedByReloading()
	{
		Run run = Garage();
		string general = run.Do("tap Point4", "wait 3", "screen");
		Assert.Contains("] english", general);
		// The three arrows step language, unit and the FPS display by one position each. Nothing
		// is saved until the confirmation at the back button.
		string changed = run.Do("tap LineArrowleftGO0", "tap LineArrowrightGO1", "tap LineArrowrightGO2", "screen");
		Assert.Contains("] русский", changed);
		Assert.Contains("] miles per hour", changed);
		Assert.Contains("You want to save your changes?", run.Do("tap BackButton", "wait 1", "screen"));
		string menu = run.Do("tap GUIConfirmationWindow:Button0", "wait 3", "screen");
		Assert.Contains("] главное меню", menu);
		Assert.Contains("] 30 | 2", menu);
		// The saved values are 0 for the language chosen after English, 1 for miles per hour and 1
		// for the FPS display turned on.
		Assert.Equal(new[] { 0, 1, 1 }, new[] { Saved("CurrentLanguage"), Saved("CurrentUnit"), Saved("GraphicsShowFPS") });
		// Restart loads the saved history again, so the FPS counter is still shown.
		Assert.Contains("] 30 | 2", run.Restart().Do("wait 3", "screen"));
	}

	[Fact]
	public void SoundLevelsChangeTheMusicAtOnceAndAboutHasTwoPages()
	{
		Run run = Garage("i\tHistory%3ACurrentMusicLevel\t1", "i\tHistory%3ACurrentSoundsLevel\t8");
		AudioSource music = GameObject.Find("Main Camera").audio;
		Assert.True(music.isPlaying && music.loop);
		Assert.Equal("menu_music", music.clip.name);
		// Music volume is the level divided by 8: level 1 gives 0.125 and level 2 gives 0.25.
		Assert.Equal(0.125f, music.volume);
		// The menu music comes from the camera's own audio source, not from this controller's
		// source.
		Assert.False(MenuSoundController.BackgroundMusicS.isPlaying);
		string sounds = run.Do("tap Point4", "wait 3", "tap Point1", "wait 1", "tap LineArrowrightGO0", "tap LineArrowleftGO1", "screen");
		Assert.Contains("] ||||||||||||||||", sounds);
		Assert.Contains("] disabled", sounds);
		// Stepping the music level left from 1 disables it and stops the music at once, without a
		// confirmation.
		Assert.False(music.isPlaying);
		run.Do("tap LineArrowrightGO1", "tap LineArrowrightGO1");
		Assert.True(music.isPlaying);
		Assert.Equal(0.25f, music.volume);
		// Refused, the change is dropped and the saved level is heard again.
		run.Do("tap Point0", "wait 1", "tap GUIConfirmationWindow:Button1", "wait 1");
		Assert.Equal(0.125f, music.volume);
		// Reopening the sound page starts again from the saved level 1, so one step right gives
		// 0.25 again.
		run.Do("tap Point1", "wait 1", "tap LineArrowrightGO1");
		Assert.Equal(0.25f, music.volume);

		// Leaving for the About page asks to save first. Accepting stores music level 2.
		Assert.Contains("About game", run.Do("tap Point3", "wait 1", "tap GUIConfirmationWindow:Button0", "wait 1", "screen"));
		Assert.Equal(2, Saved("CurrentMusicLevel"));
		Assert.Contains("Resources used in the game", run.Do("tap ListArrowrightGO", "screen"));
		NoException(run);
	}

	[Fact]
	public void GraphicsLevelIsSavedAfterTheWarningAndTheGameQuits()
	{
		Run run = Garage("i\tHistory%3AGraphicsQualityLevel\t2");
		Assert.Contains("] normal", run.Do("tap Point4", "wait 3", "tap Point2", "wait 1", "screen"));
		// One step left takes the graphics level from 2 to 1. Leaving the page warns that the game
		// will close.
		Assert.Contains("WARNING! The game will be closed", run.Do("tap LineArrowleftGO0", "tap BackButton", "wait 1", "screen"));
		Assert.Contains("The game has quit.", run.Do("tap GUIConfirmationWindow:Button0"));
		Assert.Equal(1, Saved("GraphicsQualityLevel"));
		run.Restart();
		// The quality level only takes effect after the restart, read from the saved history.
		Assert.Equal(1, QualitySettings.GetQualityLevel());
	}

	[Fact]
	public void AcceptingTheRatingGivesThePaintedBulletWithKit3()
	{
		Run run = Garage();
		Assert.Contains("Rate the game!", run.Do("tap Point4", "wait 3", "tap Point4", "wait 1", "screen"));
		string after = run.Do("tap Button 1", "wait 3", "screen");
		Assert.Contains("OpenURL: market://details?id=", after);
		Assert.Contains("] Bullet", after);
		// Accepting the rating adds the Bullet to the owned cars with paint data, and kit 3 for
		// it.
		Assert.Equal("Admiral!!;Bullet!0.884,0,0,0.311,0.311,0.311,!", PlayerPrefs.GetString("History:Cars"));
		Assert.Equal("Bullet:3;", PlayerPrefs.GetString("History:CarsBodyKits"));
		Assert.Equal(1, Saved("ShowRatingWindow"));
		NoException(run);
	}

	[Fact]
	public void DecliningTheRatingMarksItCancelled()
	{
		Run run = Garage();
		run.Do("tap Point4", "wait 3", "tap Point4", "wait 1", "tap Button 2", "wait 1");
		// Declining only sets the cancel flag. No car is added.
		Assert.Equal(new[] { 0, 1 }, new[] { Saved("ShowRatingWindow"), Saved("CancelRatingWindow") });
		Assert.Equal("Admiral!!", PlayerPrefs.GetString("History:Cars"));
	}

	[Fact]
	public void QuitInTheMainMenuSavesAndEndsTheRun()
	{
		Run run = Garage();
		Assert.Contains("The game has quit.", run.Do("tap Point5"));
		Assert.True(run.Game.Ended);
		// The menu was open for the 3 s of Garage, so the saved game time is more than 2.
		Assert.True(PlayerPrefs.GetFloat("History:GameTime") > 2);
	}

	[Fact]
	public void LowFrameRateOffersTheGraphicsSettingsAfter10Seconds()
	{
		// Fifteen frames per second counts as low, and graphics level 2 leaves room to lower it.
		Run run = Garage(15, "i\tHistory%3AGraphicsQualityLevel\t2");
		// The prompt is still absent at 7 s and present by 11 s, which brackets the 10 s delay.
		Assert.DoesNotContain("poor performance", run.Do("wait 7", "screen"));
		Assert.Contains("poor performance", run.Do("wait 4", "screen"));
		Assert.Contains("Graphics settings", run.Do("tap GUIConfirmationWindow:Button0", "wait 1", "screen"));
		NoException(run);
	}

	[Fact]
	public void NoLowFrameRatePromptAtQualityZeroOrOnFirstLaunch()
	{
		// The first run has no graphics level seeded. The second has no history at all, which is a
		// first launch.
		Assert.DoesNotContain("poor performance", Garage(15).Do("wait 12", "screen"));
		Assert.DoesNotContain("poor performance", new Run(0, null, 15).Do("wait 14", "screen"));
	}
}
