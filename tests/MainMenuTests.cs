/*
 * Checks the main menu's rate-us schedule and its buttons. Each button is expected to load its
 * scene and, where the button leads to the store or to products, to record MainMenu as the scene
 * to return to.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : SceneTest
{
	[Fact]
	public void RateUsShowsAtDisplayCountsOneThreeAndSixAndCloses ()
	{
		string shownAt = "";
		// The base constructor zeroes the display count, so these seven loads produce "136": the
		// dialog shows only on the loads where the count is 1, 3 and 6.
		for (int count = 0; count <= 6; count++) {
			Run ("load MainMenu");
			if (Active ("RateUsDialogue"))
				shownAt += count;
		}
		Assert.Equal ("136", shownAt);
		Run ("send MainMenu CloseRateUs");
		Assert.False (Active ("RateUsDialogue"));
	}

	[Fact]
	public void StoreAndProductsSaveTheBackSceneAndLoadTheirScene ()
	{
		Run ("load MainMenu", "send MainMenu StoreButtonPressed");
		Assert.Equal ("Store", Application.loadedLevelName);
		Assert.Equal ("MainMenu", PlayerPrefs.GetString ("StoreBackScene"));
		Run ("load MainMenu", "send MainMenu ProductsPurchaseButtonPressed");
		Assert.Equal ("ProductPurchase", Application.loadedLevelName);
		Assert.Equal ("MainMenu", PlayerPrefs.GetString ("ProductBackScene"));
	}

	[Fact]
	public void StartAsksForTheStartAdAndLoadsLevelSelection ()
	{
		Run ("load MainMenu");
		// Output captures the console while the command runs, so the ad request is checked through
		// its printed message.
		Assert.Contains ("would show the start ad", Output ("send MainMenu StartButtonPressed"));
		Assert.Equal ("LevelSelection", Application.loadedLevelName);
	}
}
