/*
 * Builds the level-select screen. It shows ads, sets the saved unlock to 1 on first run, reveals
 * the unlocked level buttons and hides their locks. Each button is then wired so that a tap sets
 * currentLevel and loads the scene named after that button.
 */
using UnityEngine;

public class LevelSelectionBehaviour : MonoBehaviour {

	MusicSoundState MSState;

	public GameObject[] levels;
	public GameObject[] locks;
	public GameObject loadingScreen;


	private	string LevelName;



	// Use this for initialization
	void Start () 
	{
		MSState = GameObject.Find("HUDCamera").GetComponent<MusicSoundState>();


		GssAdSdk.TenlogixAds.getBanner("LevelSelection", GssAdSdk.TenlogixAds.BannerTopLeftPosition, true);
		GssAdSdk.TenlogixAds.getInterestitial("LevelSelection");


		// PlayerPrefs returns 0 for a missing key, so a first launch starts with level 1 open.
		if(PlayerPrefs.GetInt("UnlockedLevel") == 0)
		{
			PlayerPrefs.SetInt("UnlockedLevel", 1);
		}

		checkLevels();

		// levels needs at least MaxLevels entries. Tagging keeps the zero-based index, so
		// levelButtonFunction adds 1.
		for(int i = 0; i <= StaticVariables.MaxLevels-1; i++)
		{
			DialogButton levelButton = levels[i].gameObject.GetComponent<DialogButton>();
			
			if (levelButton != null)
			{
				levelButton.TouchDown_Click_Event += new System.Action<GameObject>(levelButtonFunction);
				levelButton.Tagging = i;
			}


		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void	checkLevels()
	{
		int unLockedLevel = PlayerPrefs.GetInt("UnlockedLevel");

		StaticVariables.unlockedLevel = unLockedLevel;
		
		// With unlock 3, this hides locks[0] and locks[1] and shows levels[0] to levels[2]; both
		// arrays must be at least that long.
		for(int i = 0; i < unLockedLevel - 1; i++)
		{
			locks[i].SetActive(false);

		}
		
		for(int i = 0; i < unLockedLevel; i++)
		{
			levels[i].SetActive(true);
			
		}
	}

	void levelButtonFunction(GameObject sender)
	{
		StaticVariables.currentLevel = sender.gameObject.GetComponent<DialogButton>().Tagging + 1;
		print("Level Tag "+StaticVariables.currentLevel);
		LevelName = sender.gameObject.name;
		loadingScreen.SetActive(true);
		Invoke("loadNextLevel", 1f);

	}

	void loadNextLevel()
	{
		GssAdSdk.TenlogixAds.destroyBanners();
		Application.LoadLevel(LevelName);
	}
}
