/*
 * Drives the garage and shop the way a player would and checks both what is shown and what gets
 * saved. Each test builds a Run from a preferences text made by Owned, feeds it steps such as
 * wait, tap, click, key and screen through Do, and searches the text Do returns for labels and
 * dialog messages. Money and owned cars are read back from the saved preferences. Restart shows
 * what comes back on the next launch. Every test ends by checking that the run's output never
 * mentions an exception.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>First launch, shop, garage, upgrades, body kits, paint and the saved progress, as a player drives them.</summary>
public class GarageTests
{
	// From the main menu; a menu stays on the screen for 2 s after a button that leaves it.
	static readonly string[] Garage = { "wait 2", "tap Point1", "wait 3" };
	static readonly string[] Shop = { "wait 2", "tap Point2", "wait 3" };

	static string Owned(float money, int current, params string[] cars)
	{
		return Run.Owning(money, current, cars);
	}

	/// <summary>Taps a button that asks for confirmation and answers it; returns the screens of the question and the answer.</summary>
	static string Confirm(Run run, string point, bool yes)
	{
		// The first screen is taken while the question is still up, before Button0 (yes) or
		// Button1 (no) is tapped; the second captures the reply, and only then comes the click at
		// 512 300, the middle of the 1024 by 600 screen.
		return run.Do("tap " + point, "wait 1", "screen", "tap GUIConfirmationWindow:Button" + (yes ? 0 : 1), "wait 1", "screen", "click 512 300", "wait 1");
	}

	static float Money()
	{
		// Figures here are thousands of dollars, so a balance of 30 stands for 30 000 $.
		return PlayerPrefs.GetFloat("History:CurrentMoney");
	}

	static CurrentCarInfo Car()
	{
		// Read on every call instead of being kept, so after Restart it gives whatever the new run
		// has set.
		return StaticCarsController.UserCurrentCar;
	}

	static void NoException(Run run)
	{
		// Searches everything the run printed, so an exception logged at any step fails the test
		// even when every screen looked right.
		Assert.DoesNotContain("Exception", run.Out.ToString());
	}

	[Fact]
	public void TheFirstCarBoughtLeavesTheShopForTheMainMenu()
	{
		Run run = new Run();
		Assert.Contains("42 000$", run.Do("wait 2", "click 512 300", "wait 1", "screen"));
		Assert.Contains("Thank you for your purchase!", Confirm(run, "Point2", true));
		string menu = run.Do("wait 2", "screen");
		Assert.Contains("] main menu", menu);
		Assert.Contains("] Stratum", menu);
		Assert.Contains("19 000$", menu);
		Assert.Equal("Stratum!!", PlayerPrefs.GetString("History:Cars"));
		NoException(run);
	}

	[Fact]
	public void TheShopStepsThroughAllCarsAndSellsOnlyWhatIsAffordableAndNew()
	{
		Run run = new Run(0, Owned(30, 0, "Stratum!!"));
		run.Do(Shop);
		Assert.Contains("156 000 $", run.Do("tap Point0", "wait 1", "screen"));
		Assert.Contains("] Admiral", run.Do("tap Point3", "tap Point3", "wait 1", "screen"));
		string look = run.Do("tap Point1", "wait 1", "screen");
		Assert.Contains("] cancel", look);
		Assert.DoesNotContain("] Admiral", look);
		Assert.Contains("] Admiral", run.Do("tap Point1", "wait 1", "screen"));
		Assert.Contains("Do you really want to buy Admiral for 27000 $?", Confirm(run, "Point2", false));
		// Answering no leaves the balance at 30.
		Assert.Equal(30f, (float)Configuration.Data.CurrentMoney, 3);
		Assert.Contains("Thank you for your purchase!", Confirm(run, "Point2", true));
		// Buying the Admiral for 27000 $ out of 30 leaves 30 − 27 = 3.
		Assert.Equal(3f, Money(), 3);
		Assert.Equal("Stratum!!;Admiral!!", PlayerPrefs.GetString("History:Cars"));
		// Buying the same car again is refused before money is looked at; the next car then fails
		// for lack of the 3 left.
		Assert.Contains("Do you already have a car.", Confirm(run, "Point2", true));
		run.Do("tap Point3", "wait 1");
		Assert.Contains("Do you have enough money to buy a car.", Confirm(run, "Point2", true));
		// The Buffalo's weight bar (2150 / 20) is kept within the 100 pixels of its line.
		string[] back = new string[11];
		for (int i = 0; i < back.Length; i++) back[i] = "tap Point0";
		run.Do(back);
		Assert.Contains("] Buffalo", run.Do("wait 1", "screen"));
		NoException(run);
	}

	[Fact]
	public void TheGarageStepsThroughTheOwnedCarsAndSellsAllButTheLast()
	{
		Run run = new Run(0, Owned(10, 0, "Stratum!!", "Admiral!!"));
		run.Do(Garage);
		Assert.Contains("] Admiral", run.Do("tap Point5", "wait 1", "screen"));
		Assert.Contains("] Stratum", run.Do("tap Point5", "wait 1", "screen"));
		run.Do("tap Point0", "wait 1");
		string sell = Confirm(run, "Point4", true);
		Assert.Contains("Do you really want to sell Admiral for 13500 $?", sell);
		Assert.Contains("] Stratum", sell);
		// Selling the Admiral for 13500 $, half its 27000 $ shop price, gives 10 + 13.5 = 23.5.
		Assert.Equal(23.5f, Money(), 3);
		Assert.Equal("Stratum!!", PlayerPrefs.GetString("History:Cars"));
		// With one car left the same sale is refused.
		Assert.Contains("You can not sell a single car in the garage.", Confirm(run, "Point4", true));
		NoException(run);
	}

	[Fact]
	public void UpgradesAreBoughtAndSoldByLevelAndKeptWithTheCar()
	{
		Run run = new Run(0, Owned(10, 3, "Stratum!!", "Hunter!!"));
		run.Do(Garage);
		string engine = run.Do("tap Point1", "wait 3", "tap Point0", "wait 3", "screen");
		foreach (string label in new[] { "] engine", "] 1 level", "] 2 480 $", "] 170 + 10 hp" }) Assert.Contains(label, engine);
		// With no stage owned only buy is offered; once a stage is owned, sell is listed ahead of
		// buy, which moves buy to Point1.
		Assert.Equal(new[] { "buy" }, CreateMenu.PointsStrings);
		// The first engine stage keeps the Hunter at 180 hp, the top of power level 1; the second takes it to 189 hp, level 2.
		Assert.DoesNotContain("power level", Confirm(run, "Point0", true));
		Assert.Equal(new[] { "sell", "buy" }, CreateMenu.PointsStrings);
		Assert.Contains("power level of your vehicle class to 2 level!  | Do you really want to buy a more powerful engine 2 stage? Upgrade will cost you 3 100$.", Confirm(run, "Point1", true));
		// Both engine stages together leave 10 − 2.48 − 3.1 = 4.42.
		Assert.Equal(4.42f, (float)Configuration.Data.CurrentMoney, 3);
		Assert.Contains("reduce your car's power class to 1 level. | Do you really want to sell this upgrade for 1 550$", Confirm(run, "Point0", true));
		// Selling stage 2 returns half its 3 100$ price: 4.42 + 1.55 = 5.97.
		Assert.Equal(5.97f, (float)Configuration.Data.CurrentMoney, 3);
		run.Do("wait 2");
		Confirm(run, "Point1", true);
		// Buying stage 2 again leaves 5.97 − 3.1 = 2.87, which is too little for the next
		// purchase.
		Assert.Contains("Do you have enough money to buy this upgrade.", Confirm(run, "Point1", true));
		Assert.Contains("2 |  | 189 hp", run.Do("wait 2", "tap BackButton", "wait 3", "screen"));
		run = run.Restart();
		// Engine level 2 is saved as the first of the six numbers after the Hunter's second '!'.
		Assert.Equal("Stratum!!;Hunter!!2,0,0,0,0,0,", PlayerPrefs.GetString("History:Cars"));
		run.Do(Garage);
		Assert.Contains("2 |  | 189 hp", run.Screen());
		Assert.Contains("1 |  | 141 hp", run.Do("tap Point0", "wait 1", "screen"));
		NoException(run);
	}

	[Fact]
	public void BodyKitsArePreviewedBoughtAndFittedAgainOnLoad()
	{
		Run run = new Run(0, Owned(10, 0, "Stratum!!"));
		run.Do(Garage);
		string kits = run.Do("tap Point2", "wait 3", "tap Point0", "wait 3", "screen");
		foreach (string label in new[] { "Factory body | 0 $", "1 stage - 6 900 $", "3 stage - 18 400 $" }) Assert.Contains(label, kits);
		Assert.Contains("Do you already have this body!", Confirm(run, "Point1", true));
		run.Do("tap SideListPoint 4", "wait 1");
		// List entry 4 previews BodyKitsGO[2] and entry 2, once bought, gives BodyKitsGO[0], so
		// the entries run two ahead of the kit indices.
		Assert.True(Car().BodyKitsGO[2].active);
		Assert.False(Car().BodyGO.active);
		Assert.Contains("You do not have the money to buy this tuning kit!", Confirm(run, "Point1", true));
		run.Do("tap SideListPoint 2", "wait 1");
		Assert.Contains("Body successfully installed!", Confirm(run, "Point1", true));
		Assert.Contains("] tuning", run.Do("wait 2", "screen"));
		// The 1 stage kit at 6 900 $ leaves 10 − 6.9 = 3.1.
		Assert.Equal(3.1f, Money(), 3);
		run.Do("key T");
		Assert.True(Car().BodyKitsGO[1].active);
		run.Do("key G", "key G");
		Assert.True(Car().BodyGO.active);
		run = run.Restart();
		run.Do("wait 2");
		// The kit fitted on load is the one paid for, not the factory body the keys showed last.
		Assert.True(Car().BodyKitsGO[0].active);
		Assert.False(Car().BodyGO.active);
		NoException(run);
	}

	[Fact]
	public void PaintIsPickedPaidForAndComesBackOnLoad()
	{
		Run run = new Run(0, Owned(10, 0, "Stratum!!"));
		run.Do(Garage);
		Assert.Contains("drawn [762,90 180x180] RTColorPicker", run.Do("tap Point2", "wait 3", "tap Point1", "wait 3", "tap Point0", "wait 3", "screen"));
		// Measured from the bottom like Input.mousePosition, y 500 lies 600 − 500 = 100 from the
		// top, inside the picker's rows 90 to 270 at x 762 to 942; the later click at 780 400
		// lands at row 200.
		run.Do("click 800 500");
		Assert.NotEqual(Color.white, Car().BodyGO.renderer.material.color);
		run.Do("tap BackButton", "wait 3");
		// Leaving without paying puts the white paint back.
		Assert.Equal(Color.white, Car().BodyGO.renderer.material.color);
		run.Do("tap Point0", "wait 3", "click 800 500");
		Color body = Car().BodyGO.renderer.material.color;
		Assert.Contains("Painting will cost you 500$", Confirm(run, "Point1", true));
		// Body paint at 500$ leaves 10 − 0.5 = 9.5.
		Assert.Equal(9.5f, Money(), 3);
		run.Do("tap BackButton", "wait 3", "tap Point1", "wait 3", "click 780 400");
		Color disks = Car().WheelsGO[3].renderer.material.color;
		Assert.NotEqual(Color.white, disks);
		Assert.Contains("Painting will cost you 450$", Confirm(run, "Point1", true));
		// Disk paint at 450$ leaves 9.5 − 0.45 = 9.05.
		Assert.Equal(9.05f, Money(), 3);
		run = run.Restart();
		run.Do("wait 2");
		Assert.Equal(body, Car().BodyGO.renderer.material.color);
		// Disks painted while wheel 3 was checked come back on wheel 0 as well.
		Assert.Equal(disks, Car().WheelsGO[0].renderer.material.color);
		NoException(run);
	}

	[Fact]
	public void OldModelNamesAreRenamedOnceOnTheFirstStart()
	{
		// "Super Phoenix" becomes "Super GT" as a whole, and the old "GT" (now "Phoenix") leaves it alone.
		string prefs = Owned(20, 0, "Cruze S!0.5,0.5,0.5,1,1,1,!", "Super Phoenix!!", "GT!!");
		Run run = new Run(0, prefs);
		Assert.Contains("] Stratum", run.Do("wait 2", "screen"));
		Assert.Equal("Stratum!0.5,0.5,0.5,1,1,1,!;Super GT!!;Phoenix!!", PlayerPrefs.GetString("History:Cars"));
		// The colour saved under the old Cruze S name survives the rename.
		Assert.Equal(new Color(0.5f, 0.5f, 0.5f), Car().BodyGO.renderer.material.color);
		// The old name GT is written back after the rename, and the restart must leave it alone,
		// which shows the renaming does not run a second time.
		PlayerPrefs.SetString("History:Cars", "Stratum!!;Super GT!!;GT!!");
		run = run.Restart();
		run.Do("wait 2");
		Assert.Equal("Stratum!!;Super GT!!;GT!!", PlayerPrefs.GetString("History:Cars"));
		NoException(run);
	}
}
