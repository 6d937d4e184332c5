/*
 * Drives the hunt from the menus into a level and checks, through printed lines and scene objects,
 * the slow-motion bite cut scene, level completion, unlocking, the ending and the ad object's
 * lifetime. Each test picks its level and how many levels are unlocked with Play.Level, then
 * chains bites and waits through Play.Run.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HuntTests : Play {

	/// <summary>
	/// The first test's waits add up to 11 seconds before timeScale returns to 1, so 12 seconds
	/// outlasts a whole cut scene.
	/// </summary>
	const string Kill = "wait 12";

	[Fact]
	public void BiteRunsTheSlowMotionCutSceneOnce()
	{
		Level(1);
		// A camera is not prey, so biting it prints nothing at all.
		Assert.Equal("", Run("bite MainCam"));
		Has(Run("bite Bear1"), "HUDCamera music paused", "HUDCamera sound attackSound", "killed 1", "VideoCam on", "MainCam off", "HUDCamera off", "timeScale 0.2", "Player plays runBite");
		Assert.Equal("(5.0, 3.0, 15.0)", GameObject.Find("VideoCam").transform.position.ToString());
		Assert.False(GameObject.Find("Bear1").GetComponent<CapsuleCollider>().enabled);
		// While the cut scene runs, a second bite must not count as a kill.
		Assert.DoesNotContain("killed", Run("bite Fox2"));

		Has(Run("wait 2"), "Bear1 plays Dead_Bear");
		Assert.Null(GameObject.Find("redBlood(Clone)"));
		Has(Run("wait 1"), "HUDCamera music on");
		Assert.NotNull(GameObject.Find("redBlood(Clone)"));
		Has(Run("wait 1.3"), "khoon shown", "Player plays idleLookAround");
		Has(Run("wait 3.3"), "HUDCamera sound howlSound", "Player plays howl");
		Run("wait 0.5");
		Assert.Null(GameObject.Find("redBlood(Clone)"));
		Has(Run("wait 2.9"), "timeScale 1", "VideoCam off", "MainCam on", "HUDCamera on");
		// Precision 1 rounds to one decimal, so the player must end 4.0 units from the kill.
		Assert.Equal(4, Vector3.Distance(GameObject.Find("Player").transform.position, GameObject.Find("Bear1").transform.position), 1);
		// One kill is worth 50 points.
		Assert.StartsWith("Score 50 ", Label());

		Run("wait 5");
		Assert.Equal(0.22f, GameObject.Find("khoon").transform.localScale.x, 3);
		Has(Run("bite Fox2"), "killed 2");
	}

	[Fact]
	public void ClearingTheHighestUnlockedLevelUnlocksTheNextAndShowsTheAd()
	{
		Level(1, 1);
		// Level 1 has two prey, so the first kill alone must not finish it.
		Assert.DoesNotContain("LevelComplete", Run("bite Bear1", Kill));
		Has(Run("bite Fox2"), "Controls hidden", "howlButton hidden", "HomePause hidden", "LevelComplete shown", "video ad shown");
		Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevel"));
		// After completion the label must stop changing while time passes.
		string frozen = Label();
		Run(Kill);
		Assert.Equal(frozen, Label());
		Has(Run("tap Next_CButton", "wait 1.1"), "scene L2 loaded");
	}

	[Fact]
	public void ReplayingKeepsTheUnlockAndNextGoesHomeOnceTheGameIsComplete()
	{
		// With the game flagged complete, Next leads to Splash instead of the next level.
		StaticVariables.isGameComplete = true;
		Level(1, 3);
		Has(Run("bite Bear1", Kill, "bite Fox2", Kill), "LevelComplete shown");
		// Clearing level 1 while 3 is unlocked must not lower the stored unlock.
		Assert.Equal(3, PlayerPrefs.GetInt("UnlockedLevel"));
		Has(Run("tap Next_CButton", "wait 1.1"), "scene Splash loaded");
	}

	[Fact]
	public void TheLastLevelCompletesTheGameWithOnlyHome()
	{
		Level(10);
		string hunt = Run("bite Bear1", Kill, "bite Fox2", Kill, "bite Stag3", Kill);
		Assert.DoesNotContain("LevelComplete", hunt);
		Has(hunt, "Fox2 plays death", "Stag3 plays Dead Stag");
		string last = Run("bite Bear4");
		Has(last, "LevelComplete shown", "Next_CButton hidden");
		Assert.DoesNotContain("video ad shown", last);
		Assert.True(StaticVariables.isGameComplete);
		Assert.Equal(10, PlayerPrefs.GetInt("UnlockedLevel"));
		// Next is hidden on the last level, so only the home button leaves.
		Has(Run(Kill, "tap Next_CButton", "tap completeHomeButton", "wait 1.1"), "Next_CButton can't be tapped", "scene Splash loaded");
	}

	[Fact]
	public void TheAdObjectInitializesOnceStaysAcrossLoadsAndShowsWhenReady()
	{
		Application.Quit();
		Application.LoadLevel("Splash");
		Application.RunFrame(0);
		GameObject.Find("UnityAds").SendMessage("ShowUnityVideo");
		string run = Level(1) + Run("tap inGameHomeButton", "tap homeYesButton", "wait 1.1", "tap playButton", "wait 5");
		string[] lines = run.Split(System.Environment.NewLine);
		// Splash is loaded twice here, yet initialization and the shown ad must each print exactly
		// once.
		Assert.Single(lines, "ad service initialized for YOUR_GAME_ID");
		Assert.Single(lines, "video ad shown");
		Assert.True(run.IndexOf("ad service initialized") < run.IndexOf("video ad shown"));
		// Exactly one UnityAdsSample survives the trip home and back.
		Assert.Single(Resources.FindObjectsOfTypeAll(typeof(UnityAdsSample)));
	}
}
