/*
 * Drives the level 1 HUD through typed taps and waits and checks the printed log lines and the
 * score label. It covers pause and resume, the home prompt, retry, the music toggle, the howl, and
 * the score and timer.
 */
using UnityEngine;
using Xunit;

public class HudTests : Play {

	public HudTests()
	{
		// xUnit makes a new instance for each test, so each test starts on a freshly loaded L1.
		Level(1);
	}

	[Fact]
	public void PauseHidesTheHudAndFreezesTheTimerUntilResume()
	{
		Has(Run("tap pauseButton"), "pausePopup shown", "howlButton hidden", "Controls hidden", "inGameHomeButton hidden", "pauseButton hidden", "interstitial Pause");
		string frozen = Label();
		Run("wait 2");
		Assert.Equal(frozen, Label());

		Has(Run("tap pauseResumeButton"), "pausePopup hidden", "howlButton shown", "Controls shown", "inGameHomeButton shown", "pauseButton shown");
		Run("wait 2");
		Assert.NotEqual(frozen, Label());
	}

	[Fact]
	public void HomeAsksFirstThenClearsDoDestroyAndLoadsSplash()
	{
		Has(Run("tap inGameHomeButton"), "homePopup shown", "howlButton hidden", "Controls hidden", "pauseButton hidden");
		string frozen = Label();
		Run("wait 2");
		Assert.Equal(frozen, Label());
		Has(Run("tap homeNoButton"), "homePopup hidden", "howlButton shown", "pauseButton shown");

		// A doDestroy-tagged child under redBlood checks that going home clears both objects.
		new GameObject("drop") { tag = "doDestroy" }.transform.parent = GameObject.Find("redBlood").transform;
		Has(Run("tap inGameHomeButton", "tap homeYesButton"), "loadingScreen shown");
		Assert.Null(GameObject.Find("redBlood"));
		Assert.Null(GameObject.Find("drop"));
		Has(Run("wait 1.1"), "scene Splash loaded");
	}

	[Fact]
	public void RetryReloadsTheOpenLevel()
	{
		Has(Run("tap pauseButton", "tap pauseRetryButton", "wait 1.1"), "scene L1 loaded");
		Assert.Equal("L1", Application.loadedLevelName);
	}

	[Fact]
	public void MusicToggleMutesAndPlaysWithTheMatchingSprite()
	{
		Run("tap pauseButton");
		Has(Run("tap pauseMusicToggle"), "pauseMusicToggle sprite music0ffG", "HUDCamera music paused");
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
		Has(Run("tap pauseMusicToggle"), "pauseMusicToggle sprite musiconnG", "HUDCamera music on");
		Assert.Equal(0, PlayerPrefs.GetInt("music"));
	}

	[Fact]
	public void HowlTakesTheWolfFromTheJoystickUntilItEnds()
	{
		Has(Run("tap howlButton"), "HUDCamera sound howlSound", "Player plays howl");
		Assert.DoesNotContain("plays", Run("tap howlButton"));
		GameObject.Find("joyStick").SendMessage("runIdleAnim");
		// The howl clip is 2 s long, so at about 1.8 s the joystick's idle is still held off, and
		// it plays 0.2 s later.
		Assert.DoesNotContain("idleLookAround", Run("wait 1.8"));

		Has(Run("wait 0.2"), "Player plays idleLookAround");
		Has(Run("tap howlButton"), "Player plays howl");
	}

	[Fact]
	public void ScoreCountsKillsAndTheTimeRunsOutIntoGameOver()
	{
		// This is a prefix, so any time from 110 to 119 matches.
		Assert.StartsWith("Score 0  Time 11", Label());
		Run("bite Bear1", "wait 12");
		Assert.StartsWith("Score 50  Time ", Label());

		// With 1 s left, 0.9 s (27 frames) leaves about 0.1 s, and the next 0.2 s crosses zero,
		// where the time is clamped to 0.
		GameObject.Find("scoreTime").GetComponent<ScoreTime>().timeLimit = 1;
		Assert.DoesNotContain("gameOverPopup", Run("wait 0.9"));
		Has(Run("wait 0.2"), "gameOverPopup shown");
		Assert.Equal("Score 50  Time 0", Label());
		Has(Run("tap overRetryButton", "wait 1.1"), "scene L1 loaded");
	}
}
