/*
 * Checks the game rules directly on a fresh history in a temporary PlayerPrefs file, without
 * loading a scene: the car table, saving and loading the history, money, cars, kits, paint, race
 * setup, display formats and hashing. Fresh resets the engine and opens a new prefs file for each
 * test, so every test starts from the same 100 money. Car, kit and paint purchases take their
 * price from that money.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The rules the jobs rest on, on a fresh history with no scene.</summary>
public class RulesTests
{
	static void Fresh()
	{
		Engine.Reset();
		// A new GUID file name gives each test an empty prefs store.
		PlayerPrefs.Open(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs"));
		HistoryController.Load();
		Configuration.CarsDB = new CarDataBase(28);
		Configuration.Data.CurrentLanguage = 1;
		Configuration.LanguageSetup();
		// The money rules below assume 100 to start with.
		Configuration.Data.CurrentMoney &= 100;
	}

	[Fact]
	public void CarDataBaseOrdersTheCarsByPrice()
	{
		CarInfo[] cars = new CarDataBase(28).CarsData;
		Assert.Equal(28, cars.Length);
		// Prices never fall from one car to the next, so the cheapest car is first and the dearest
		// is last.
		for (int i = 1; i < cars.Length; i++) Assert.True(cars[i - 1].Price <= cars[i].Price);
		Assert.Equal("Stratum", cars[0].Model);
		Assert.Equal("Ironclaw", cars[27].Model);
		// A larger count still holds just the cars added.
		Assert.Equal(cars.Length, new CarDataBase(30).CarsData.Length);
	}

	[Fact]
	public void HistoryComesBackFromPlayerPrefs()
	{
		Fresh();
		HistoryStruct data = HistoryController.Data;
		data.Cars = new string[] { "Stratum!!", "Bullet!1,0,0,0.5,0.5,0.5,!1,0,0,0,0,2," };
		data.CarsCount &= 2;
		data.CarrerRacesWin[11] = true;
		data.CurrentMoney &= 12.5f;
		data.LastSynchronization = 1234567890123;
		data.NotFirstLaunch = true;
		data.CurrentCar = 3;
		MenuController.GameTime = 77;
		// The game time is saved from the menu's counter, not from the history fields set here.
		HistoryController.Save();
		PlayerPrefs.Flush();
		// Flushing and then reopening the same path makes Load read what was written to the file.
		PlayerPrefs.Open(PlayerPrefs.Path);
		HistoryController.Load();
		HistoryStruct back = HistoryController.Data;
		Assert.Equal(data.Cars, back.Cars);
		Assert.Equal(2, (int)back.CarsCount);
		Assert.Equal("2 cars", back.CarsCount + " cars");
		Assert.True(back.CarrerRacesWin[11]);
		Assert.False(back.CarrerRacesWin[10]);
		Assert.Equal(12.5f, (float)back.CurrentMoney, 3);
		Assert.Equal(77f, (float)back.GameTime, 3);
		Assert.Equal(1234567890123, back.LastSynchronization);
		Assert.True(back.NotFirstLaunch);
		Assert.Equal(3, back.CurrentCar);
	}

	[Fact]
	public void MoneyIsRefusedAtZeroAndCounted()
	{
		Fresh();
		Assert.True(Configuration.SetMoney(-40));
		Assert.True(Configuration.SetMoney(10));
		// Working from 100: spending 40 leaves 60 and earning 10 gives 70. A further 70 would
		// reach zero, so it is refused and nothing changes.
		Assert.False(Configuration.SetMoney(-70));
		Assert.Equal(70f, (float)Configuration.Data.CurrentMoney, 3);
		Assert.Equal(40f, (float)Configuration.Data.SpentMoney, 3);
		Assert.Equal(10f, (float)Configuration.Data.EarnedMoney, 3);
	}

	[Fact]
	public void CarsAreAddedOnceWithinTheMoneyAndTheLastIsKept()
	{
		Fresh();
		// AddCar returns 0 when the car is bought, 2 when it is already owned and 1 when the price
		// (156 here) is more than the 77 left.
		Assert.Equal(0, Configuration.AddCar("Stratum", 23));
		Assert.Equal(2, Configuration.AddCar("Stratum", 23));
		Assert.Equal(1, Configuration.AddCar("Ironclaw", 156));
		Assert.Equal(new string[] { "Stratum!!" }, Configuration.Data.Cars);
		Assert.Equal(77f, (float)Configuration.Data.CurrentMoney, 3);
		Assert.Equal(1, (int)Configuration.Data.BuyCars);
		// The only owned car cannot be deleted.
		Assert.False(Configuration.DeleteCar("Stratum", 11.5f));
		Assert.Single(Configuration.Data.Cars);
	}

	[Fact]
	public void KitsAreBoughtOnceWithinTheMoney()
	{
		Fresh();
		Configuration.AddCar("Stratum", 0);
		StaticCarsController.CurrentCarID = 0;
		// BuyKit returns -1 when the kit is bought, 3 when it is already owned and 0 when the
		// money is short. Only the first purchase is paid, which leaves 95.
		Assert.Equal(-1, Configuration.BuyKit(2, 5));
		Assert.Equal(2, Configuration.GetKit(Configuration.CheckKit("Stratum")));
		Assert.Equal(3, Configuration.BuyKit(2, 5));
		Assert.Equal(0, Configuration.BuyKit(1, 500));
		Assert.Equal(95f, (float)Configuration.Data.CurrentMoney, 3);
	}

	[Fact]
	public void PaintColoursComeBackAndArePaidFor()
	{
		Fresh();
		Configuration.AddCar("Bullet", 0);
		Assert.False(Configuration.CheckCarColors("Bullet"));
		Color[] colors = { new Color(0.25f, 0.5f, 0.75f), new Color(1, 0, 0.5f) };
		Assert.True(Configuration.SaveCarColors("Bullet", colors, PaintCarPartsE.Body));
		Assert.True(Configuration.CheckCarColors("Bullet"));
		Assert.Equal(colors, Configuration.GetCarColors("Bullet"));
		// Painting the body costs 0.5, which leaves 99.5.
		Assert.Equal(99.5f, (float)Configuration.Data.CurrentMoney, 3);
		Assert.Equal(1, Configuration.Data.PaintsCount[(int)PaintCarPartsE.Body]);
	}

	[Fact]
	public void CareerRacesTakeTheRivalTableAndPrizeRules()
	{
		Fresh();
		RaceData race = StaticRaceController.CalculateNextRaceInfo(RaceModeTypeE.Career, 3, 2);
		Assert.Equal(Configuration.CarsDB.CarsData[6].Name, race.RivalCarName);
		Assert.Equal(3.75f, race.PrizeCost, 3);
		Assert.Equal(RaceDistanceTypeE.HalfMile, race.DistanceType);
		Configuration.Data.CarrerRacesWin[8 + 3] = true;
		// Once race 3 is won (its flag sits at 8 + 3 here), its prize is halved: 3.75 becomes
		// 1.875.
		Assert.Equal(1.875f, StaticRaceController.CalculateNextRaceInfo(RaceModeTypeE.Career, 3, 2).PrizeCost, 3);
		// Race 7 pays 2 × (3000 + 7 × 250) / 1000 = 9.5.
		Assert.Equal(2 * (3000 + 7 * 250) / 1000f, StaticRaceController.CalculateNextRaceInfo(RaceModeTypeE.Career, 7, 2).PrizeCost, 3);
	}

	[Fact]
	public void QuickRacesTakeTheDistanceFromTheIndexAndThePrizeFromTheDifficulty()
	{
		Fresh();
		RaceData race = StaticRaceController.CalculateNextRaceInfo(RaceModeTypeE.Quick, 0, 2, RaceDifficultyTypeE.Medium);
		// Quick race 0 is a quarter mile and race 1 a half mile. The difficulty, not the index,
		// sets the prize, 2.6 for Medium.
		Assert.Equal(RaceDistanceTypeE.QuarterMile, race.DistanceType);
		Assert.Equal(2.6f, race.PrizeCost, 3);
		Assert.Equal(RaceDifficultyTypeE.Medium, race.DifficultyType);
		Assert.InRange(race.RivalCarPower, 180, 220);
		Assert.Equal(RaceDistanceTypeE.HalfMile, StaticRaceController.CalculateNextRaceInfo(RaceModeTypeE.Quick, 1, 2, RaceDifficultyTypeE.Hard).DistanceType);
	}

	[Fact]
	public void MoneyTimeAndSpeedAreWrittenForReading()
	{
		Fresh();
		Assert.Equal("42 000 $", ReturnFormat.Money(42));
		Assert.Equal("0 $", ReturnFormat.Money(0));
		// 125.4 s is written as whole minutes and seconds. 12.345 s, under a minute, is rounded to
		// two decimals.
		Assert.Equal("2 m. 5 s.", ReturnFormat.Time(125.4f, FormatPostfixTypeE.Text));
		Assert.Equal("12.35 s.", ReturnFormat.Time(12.345f, FormatPostfixTypeE.Text));
		Assert.Equal("085 KMH", ReturnFormat.Speed(85, FormatPostfixTypeE.LCD));
		Configuration.Data.CurrentUnit = 1;
		// With unit 1, 160 km/h is shown as 100 mph.
		Assert.Equal("100 mph", ReturnFormat.Speed(160, FormatPostfixTypeE.Text));
	}

	[Fact]
	public void Sha1HashIsFortyUpperCaseHexDigitsThatFollowTheData()
	{
		string a = Configuration.GetSHA1Hash("42");
		Assert.Matches("^[0-9A-F]{40}$", a);
		Assert.Equal(a, Configuration.GetSHA1Hash("42"));
		Assert.NotEqual(a, Configuration.GetSHA1Hash("43"));
	}
}
