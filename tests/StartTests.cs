/*
 * Checks the two ways a run can start. A first launch shows the loading text and then the shop,
 * where leaving is refused until a car is bought. A history that owns a car opens the main menu
 * with the car's name and its money.
 */
using Xunit;

public class StartTests
{
	[Fact]
	public void FirstLaunchShowsTheLoadingTextThenTheWelcomeInTheShop()
	{
		Run run = new Run();
		Assert.Contains("Loading... Please wait..", run.Screen());
		string shop = run.Do("wait 2", "screen");
		Assert.Contains("== level 1", shop);
		Assert.Contains("Welcome", shop);
		foreach (string point in new[] { "Point0 [312,0 100x100] left", "Point1 [412,0 100x100] camera", "Point2 [512,0 100x100] key", "Point3 [612,0 100x100] right", "BackButton" })
			Assert.Contains(point, shop);
		Assert.DoesNotContain("Exception", run.Out.ToString());
		// Clicking closes the welcome window. Leaving is then refused and the run stays in scene
		// 1.
		Assert.Contains("You have to buy first car!", run.Do("click 512 300", "tap BackButton", "screen"));
		Assert.Equal(1, UnityEngine.Application.loadedLevel);
	}

	[Fact]
	public void AnOwnedCarOpensTheMainMenuWithTheUserPanel()
	{
		Run run = new Run(0, Run.Owning(30, 1, new[] { "Admiral!!" }));
		string menu = run.Do("wait 3", "screen");
		foreach (string point in new[] { "race", "garage", "shop", "statistics", "settings", "quit" })
			Assert.Contains("] " + point, menu);
		Assert.Contains("Admiral", menu);
		// The owned history holds 30, which is shown in thousands.
		Assert.Contains("30 000", menu);
		Assert.DoesNotContain("Exception", run.Out.ToString());
	}
}
