/*
 * Checks three things on level 1: the on-screen arrows that point at animals, an animal's fall to
 * the ground, and how the music and sound prefs mute the HUD camera's audio.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AnimalSoundTests : Play {

	[Fact]
	public void PointerMarksTheAnimalInViewAndPointsToTheEdgeOnTheOtherOnesSide()
	{
		Level(1);
		// MainCam at (0, 5, -20) looking along z; Bear1 at (0, 0, 10), Fox2 off to the right at (60, 0, 20).
		Has(Run("look"), "targetArrow (x:400.00, y:336.60, width:30.00, height:30.00)", "targetArrow (x:760.00, y:330.00, width:30.00, height:30.00)");

		Run("bite Bear1");
		Assert.Equal("targetArrow (x:760.00, y:330.00, width:30.00, height:30.00)", GUI.drawn.Single(d => d.StartsWith("targetArrow")));
		GameObject.Find("MainCam").SetActive(false);
		Run("wait 0.1");
		Assert.DoesNotContain(GUI.drawn, d => d.StartsWith("targetArrow"));
	}

	[Fact]
	public void AnAnimalFallsAtTwentyUnitsASecondUntilGrounded()
	{
		Level(1);
		Transform bear = GameObject.Find("Bear1").transform;
		Assert.Equal(0, bear.position.y);
		bear.position = new Vector3(0, 5, 10);
		Run("wait 0.1");
		// 0.1 s is 3 frames, and 5 − 20 × 0.1 leaves 3; the next second ends at the ground, where
		// Move clamps y to 0.
		Assert.Equal(3, bear.position.y, 3);
		Run("wait 1");
		Assert.Equal(0, bear.position.y);
	}

	[Fact]
	public void MutedMusicAndSoundHoldThroughEffectsAndTheAttack()
	{
		PlayerPrefs.SetInt("music", 1);
		string level = Level(1);
		Has(level, "HUDCamera music paused");
		Assert.DoesNotContain("music on", level);

		PlayerPrefs.SetInt("sound", 1);
		string quiet = Run("tap pauseButton", "tap pauseResumeButton", "tap howlButton");
		Has(quiet, "Player plays howl");
		Assert.DoesNotContain("HUDCamera sound", quiet);

		PlayerPrefs.SetInt("sound", 0);
		Has(Run("wait 2", "bite Bear1"), "HUDCamera sound attackSound");
		Assert.DoesNotContain("music", Run("wait 2.4"));
		Has(Run("wait 0.2"), "HUDCamera music on", "HUDCamera music paused");
		Assert.False(GameObject.Find("HUDCamera").GetComponent<AudioSource>().isPlaying);
	}
}
