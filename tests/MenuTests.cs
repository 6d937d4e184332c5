/*
 * Checks the menu flow: the coat carousel, the play howl and its timed loading screen, and the
 * level-selection buttons gated by UnlockedLevel.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play {

	[Fact]
	public void CoatCarouselStepsThenPlayHowlsAndLoadsLevelSelection()
	{
		// Coats run 1 to 3 with textures A, C, B; each end hides its arrow.
		Has(Run("tap nextButton"), "prevButton shown", "wolfText texture STANDARD_WOLF_C");
		Assert.Equal(2, StaticVariables.wolfNumber);
		Has(Run("tap nextButton"), "wolfText texture STANDARD_WOLF_B", "nextButton hidden");
		Assert.Equal(3, StaticVariables.wolfNumber);
		Has(Run("tap prevButton"), "nextButton shown", "wolfText texture STANDARD_WOLF_C");
		Assert.Equal(2, StaticVariables.wolfNumber);
		Has(Run("tap prevButton"), "wolfText texture STANDARD_WOLF_A", "prevButton hidden");

		Has(Run("tap playButton"), "HUDCamera sound buttonSound", "HUDCamera sound howlSound", "WolfModel plays howl", "nextButton hidden");
		// The loading screen appears between 2.9 and 3.1 seconds after Play.
		Assert.DoesNotContain("loadingScreen", Run("wait 2.9"));
		Has(Run("wait 0.2"), "loadingScreen shown");
		string loading = Run("wait 1");
		// Banners must be removed before the next scene loads.
		Assert.True(loading.IndexOf("banners removed") < loading.IndexOf("scene LevelSelection loaded"));
	}

	[Fact]
	public void FirstRunUnlocksLevelOneOnlyAndATapLoadsItsScene()
	{
		string shown = Run("tap playButton", "wait 5");
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevel"));
		Has(shown, "L1 shown", "banner LevelSelection at top left", "interstitial LevelSelection");
		Assert.DoesNotContain("L2 shown", shown);
		// Locked levels stay hidden and can't be tapped.
		Has(Run("tap L2"), "L2 can't be tapped");

		Has(Run("tap L1"), "Level Tag 1", "loadingScreen shown");
		Has(Run("wait 1.1"), "banners removed", "scene L1 loaded", "L1");
	}

	[Fact]
	public void UnlockedLevelsShowWithoutTheirLocksAndKeepTheirIndex()
	{
		PlayerPrefs.SetInt("UnlockedLevel", 3);
		string shown = Run("tap playButton", "wait 5");
		Has(shown, "L1 shown", "L2 shown", "L3 shown", "Lock2 hidden", "Lock3 hidden");
		Assert.DoesNotContain("L4 shown", shown);
		Assert.DoesNotContain("Lock4 hidden", shown);

		Has(Run("tap L3", "wait 1.1"), "scene L3 loaded");
		// Tapping L3 must store 3 as the current level.
		Assert.Equal(3, StaticVariables.currentLevel);
	}
}
