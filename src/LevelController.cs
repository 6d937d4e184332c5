/*
 * Records the current level number from the scene name and ends the level when setKilledValue
 * receives that level's kill target. Finishing a level hides the HUD, stops the timer, shows the
 * completion panel, requests an ad video and may raise the saved unlock. Level 10 instead marks
 * the whole game complete and hides the Next button.
 */
using UnityEngine;

public class LevelController : MonoBehaviour {

	public GameObject Controls;
	public GameObject HowlButton;
	public GameObject HomePause;
	public GameObject LevelComplete;

	public GameObject scoreTime;

	string nameLevel;

	// Use this for initialization
	void Start () 
	{
		// Only the scene names L1 to L10 set currentLevel; any other name leaves the previous
		// value in place.
		nameLevel = Application.loadedLevelName;
		if(nameLevel == "L1") {
			StaticVariables.currentLevel = 1;
		}
		else if(nameLevel == "L2") {
			StaticVariables.currentLevel = 2;
		}
		else if(nameLevel == "L3") {
			StaticVariables.currentLevel = 3;
		}
		else if(nameLevel == "L4") {
			StaticVariables.currentLevel = 4;
		}
		else if(nameLevel == "L5") {
			StaticVariables.currentLevel = 5;
		}
		else if(nameLevel == "L6") {
			StaticVariables.currentLevel = 6;
		}
		else if(nameLevel == "L7") {
			StaticVariables.currentLevel = 7;
		}
		else if(nameLevel == "L8") {
			StaticVariables.currentLevel = 8;
		}
		else if(nameLevel == "L9") {
			StaticVariables.currentLevel = 9;
		}
		else if(nameLevel == "L10") {
			StaticVariables.currentLevel = 10;
		}
		
		print(nameLevel);
		print(StaticVariables.currentLevel);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void setKilledValue(int killCount)
	{
		// Targets are exact counts: 2 for L1; 3 for L2, L3, L4 and L9; 4 for L5 to L8 and L10.
		// Each check needs both currentLevel and the scene name to agree, and a count past the
		// target does not trigger again.
		if(StaticVariables.currentLevel == 1 && nameLevel == "L1" && killCount == 2)
		{
			levelComp();
			levelUp();
		}
		if(StaticVariables.currentLevel == 2 && nameLevel == "L2" && killCount == 3)
		{
			levelComp();
			levelUp();
		}
		if(StaticVariables.currentLevel == 3 && nameLevel == "L3")
		{
			print("Kill Count "+ killCount);
			if(killCount == 3)
			{
				levelComp();
				levelUp();
			}
		}
		if(StaticVariables.currentLevel == 4 && nameLevel == "L4" && killCount == 3)
		{
			levelComp();
			levelUp();
		}
		if(StaticVariables.currentLevel == 5 && nameLevel == "L5" && killCount == 4)
		{
			levelComp();
			levelUp();
		}
		if(StaticVariables.currentLevel == 6 && nameLevel == "L6" && killCount == 4)
		{
			levelComp();
			levelUp();
		}
		if(StaticVariables.currentLevel == 7 && nameLevel == "L7" && killCount == 4)
		{
			levelComp();
			levelUp();
		}
		if(StaticVariables.currentLevel == 8 && nameLevel == "L8" && killCount == 4)
		{
			levelComp();
			levelUp();
		}
		if(StaticVariables.currentLevel == 9 && nameLevel == "L9" && killCount == 3)
		{
			levelComp();
			levelUp();
		}
		// The last level skips levelUp and the ad call; isGameComplete makes the Next handler go
		// to Splash instead.
		if(StaticVariables.currentLevel == 10 && nameLevel == "L10" && killCount == 4)
		{
			Controls.SetActive(false);
			HowlButton.SetActive(false);
			HomePause.SetActive(false);
			scoreTime.SendMessage("setStopTime", true);
			
			StaticVariables.isGameComplete = true;

			LevelComplete.SetActive(true);

			Transform nextBtn = LevelComplete.transform.FindChild("Next_CButton");
			nextBtn.gameObject.SetActive(false);
		}
	}

	void levelUp()
	{
		// Only the highest unlocked level unlocks the next one: with unlockedLevel 3, finishing L3
		// saves 4, while replaying L2 changes nothing.
		if(StaticVariables.currentLevel == StaticVariables.unlockedLevel)
		{
			PlayerPrefs.SetInt("UnlockedLevel", StaticVariables.currentLevel+1);
			StaticVariables.unlockedLevel = PlayerPrefs.GetInt("UnlockedLevel");
		}
	}

	void	levelComp()
	{
		Controls.SetActive(false);
		HowlButton.SetActive(false);
		HomePause.SetActive(false);
		scoreTime.SendMessage("setStopTime", true);
		
		LevelComplete.SetActive(true);
		
		GameObject.Find ("UnityAds").SendMessage ("ShowUnityVideo");
	}
}
