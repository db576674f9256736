using System;
using UnityEngine;
using Xunit;

/// <summary>The drag race (level 2) driven by taps, clicks and keys, and its result in the garage.</summary>
public class RaceTests
{
	const string NotFirstRace = "i\tHistory%3ANotFirstRace\t1";

	/// <summary>A history that owns the Admiral with the given upgrade levels (engine .. tires), plus more lines.</summary>
	static string Prefs(string _upgrades, params string[] _more)
	{
		return Run.Owning(30, 1, new[] { "Admiral!!" + _upgrades }, _more);
	}

	/// <summary>Skips the intro sweep and presses the gas pedal; the lights go green 4 s later.</summary>
	static void Launch(Run _run)
	{
		_run.Do("wait 1", "click 500 300", "wait 0.5", "tap PedalGasGO", "wait 4.1");
	}

	/// <summary>
	/// Drives to the results window, clicking the tachometer's upper half whenever _shift says so
	/// (given the screen), and returns the results screen.
	/// </summary>
	static string Drive(Run _run, Func<string, bool> _shift, bool _nitro = false)
	{
		if (_nitro) _run.Do("tap N2OButton");
		for (int i = 0; i < 3000; i++)
		{
			string screen = _run.Screen();
			if (screen.Contains("GUIInformationWindow")) return screen;
			if (_shift(screen))
			{
				Rect tachometer = TachometerController.TachometerRect;
				_run.Do(string.Format("click {0:0} {1:0}", tachometer.center.x, tachometer.yMax - tachometer.height / 4), "wait 0.4");
			}
		}
		throw new Exception("The race did not end.");
	}

	static bool Green(string _screen)
	{
		return _screen.Contains("GUILED [568,154 50x50] green_arrow");
	}

	/// <summary>The prize total of the results window, in thousands as the money is kept.</summary>
	static float Total(string _results)
	{
		return float.Parse(_results.Split(new[] { "Total: " }, StringSplitOptions.None)[1].Split('$')[0].Replace(" ", "")) / 1000f;
	}

	[Fact]
	public void ACareerRaceDrivenByTapsEndsInTheResultsAndTheGarageAppliesIt()
	{
		Run run = new Run(0, Prefs("3,3,3,3,3,3,", "i\tHistory%3ARaceCount\t10"));
		run.Do("wait 3", "tap Point0", "wait 3", "tap Point0", "wait 1", "tap Rectangle0", "wait 2");
		Assert.Equal(2, Application.loadedLevel);
		string intro = run.Do("wait 1", "click 500 300", "wait 0.5", "screen");
		// The first race shows the gas tutorial's zone; the HUD shows first gear.
		Assert.Contains("texture TouchArea [15,60 102x205] window", intro);
		Assert.Contains("label [618,201 64x64] 1", intro);
		Assert.DoesNotContain("label [15,70", run.Do("tap PedalGasGO", "wait 3", "screen"));
		// Green: the race time and the gap are drawn.
		Assert.Contains("label [15,70", run.Do("wait 1.1", "screen"));
		string results = Drive(run, Green, true);
		Assert.Contains("You win!", results);
		Assert.Contains("Checkpoints", run.Do("tap ListArrowrightGO", "screen"));
		string shifts = run.Do("tap ListArrowrightGO", "screen");
		Assert.Contains("1 → 2", shifts);
		Assert.Contains("N2O", shifts);
		AfterRaceInfoStruct result = StaticRaceController.AfterRaceData;
		Assert.True(result.Win && result.Shifts >= 3 && result.PerfectShifts > 0);
		string garage = run.Do("tap Point2", "wait 3", "screen");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Contains("Rate the game!", garage);
		HistoryStruct data = Configuration.Data;
		Assert.Equal(11, (int)data.RaceCount);
		Assert.Equal(1, (int)data.RaceWin);
		Assert.Equal(result.Shifts, (int)data.Shifts);
		Assert.Equal(result.Time, (float)data.BestTime804m, 3);
		Assert.Equal(result.MaxSpeed, (float)data.MaxSpeed, 3);
		// The upgraded Admiral races in the third power level: race 0 of it is slot 16.
		Assert.True(data.CarrerRacesWin[16]);
		Assert.Equal(30f + Total(results), (float)data.CurrentMoney, 2);
		Assert.DoesNotContain("Exception", run.Out.ToString());
	}

	[Fact]
	public void ARaceLeftInFirstGearFailsWithTheOverheatingCaption()
	{
		Run run = new Run(2, Prefs(""));
		Launch(run);
		// The first race's gas pedal is held to the end.
		Input.mousePosition = new Vector3(50, 100, 0);
		Input.SetMouseButton(0, true);
		string results = Drive(run, _s => false);
		Input.SetMouseButton(0, false);
		Assert.Contains("Engine overheating...", results);
		Assert.Contains("] cancel", results);
		Assert.Equal(0f, Total(results));
		Assert.Equal(0f, StaticRaceController.AfterRaceData.Time);
		// The next race shows no tutorial.
		run.Do("wait 1", "tap Point1", "wait 3", "click 500 300", "wait 9");
		Assert.Null(CarDragControllerClass.GasTutorial);
		Assert.DoesNotContain("Exception", run.Out.ToString());
	}

	[Fact]
	public void APerfectShiftRaceIsFasterThanAnEarlyShiftRaceOfTheSameCar()
	{
		Run run = new Run(2, Prefs("", NotFirstRace));
		Launch(run);
		Drive(run, Green);
		float perfect = CarDragControllerClass.CarsDragControllers[0].FinishTime;
		Assert.True(StaticRaceController.AfterRaceData.PerfectShifts >= 3);
		int rival = RaceController.CalculatedRaceData.RivalCarId;
		// Restart runs the same race again.
		run.Do("wait 1", "tap Point0", "wait 3");
		Assert.Equal(rival, RaceController.CalculatedRaceData.RivalCarId);
		Launch(run);
		Drive(run, _s => MenuController.UserCarController.DrivetrainControl.rpm > 4500);
		AfterRaceInfoStruct early = StaticRaceController.AfterRaceData;
		Assert.True(early.Shifts >= 3 && early.GoodShifts == 0 && early.PerfectShifts == 0);
		Assert.True(perfect > 0 && perfect < early.Time, perfect + " s against " + early.Time + " s");
	}

	[Fact]
	public void PauseStopsTheRaceAndResumesRestartsOrQuits()
	{
		Run run = new Run(2, Prefs("0,0,0,1,0,0,", NotFirstRace, "i\tHistory%3ACurrentSoundsLevel\t4"));
		run.Do("wait 0.5");
		AudioSource sound = StaticCarsController.UserCurrentCar.CarGO.GetComponent<SoundController>().engineThrottleSource;
		float idle = sound.volume, idlePitch = sound.pitch;
		Launch(run);
		string race = run.Do("wait 1", "screen");
		Assert.DoesNotContain("TouchArea", race);
		// Full throttle: louder and higher than at idle, at half the volume for sound level 4.
		Drivetrain engine = MenuController.UserCarController.DrivetrainControl;
		Assert.True(sound.volume > idle && sound.pitch > idlePitch);
		Assert.Equal((0.35f + engine.rpm / engine.maxRPM) * 0.5f, sound.volume, 2);
		string paused = run.Do("tap PauseButton", "screen");
		Assert.Contains("] race", paused);
		Assert.Equal(0f, Time.timeScale);
		float time = CarDragControllerClass.RaceTime;
		run.Do("wait 1");
		Assert.Equal(time, CarDragControllerClass.RaceTime);
		Assert.Equal(0f, sound.volume);
		run.Do("tap Point0", "wait 0.5");
		Assert.True(CarDragControllerClass.RaceTime > time && sound.volume > 0);
		run.Do("tap ChangeCameraButton");
		Assert.Equal(1, RaceController.CarCamerasComponent.gindex);
		// Escape pauses and resumes too; restart starts the race over.
		run.Do("key Escape");
		Assert.Equal(0f, Time.timeScale);
		run.Do("key Escape");
		Assert.Equal(1f, Time.timeScale);
		run.Do("key Escape", "tap Point1", "wait 3");
		Assert.Equal(2, Application.loadedLevel);
		Assert.False(CarDragControllerClass.RaceStartBool);
		Assert.Equal(1f, Time.timeScale);
		// The nitro left unused in the last race is not offered before this one starts.
		float power = MenuController.UserCarController.DrivetrainControl.powerMultiplier;
		run.Do("key R");
		Assert.Equal(power, MenuController.UserCarController.DrivetrainControl.powerMultiplier);
		string garage = run.Do("key Escape", "tap Point2", "wait 3", "screen");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Contains("] race", garage);
		Assert.Equal(0, (int)Configuration.Data.RaceCount);
		Assert.DoesNotContain("Exception", run.Out.ToString());
	}

	[Fact]
	public void AQuickRacePrizeReachesTheMoneyAndTheNextRaceFollows()
	{
		// Started on its own, level 2 runs the medium quick race over half a mile.
		Run run = new Run(2, Prefs("0,0,0,2,0,0,", NotFirstRace));
		Launch(run);
		float prize = Total(Drive(run, Green, true));
		Assert.True(prize > 0);
		run.Do("wait 1", "tap Point1", "wait 3");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(RaceModeTypeE.Quick, StaticRaceController.BeforeRaceData.Mode);
		Assert.Equal(1, StaticRaceController.BeforeRaceData.Number);
		Assert.Equal(RaceDistanceTypeE.QuarterMile, RaceController.RaceType);
		string garage = run.Do("key Escape", "tap Point2", "wait 3", "screen");
		Assert.Equal(30f + prize, (float)Configuration.Data.CurrentMoney, 2);
		Assert.Contains(string.Format("{0:### ### ###}$", Configuration.Data.CurrentMoney * 1000), garage);
		Assert.Equal(1, (int)Configuration.Data.RaceCount);
	}
}
