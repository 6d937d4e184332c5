/*
 * Lets the player flip through wolf skins with next and previous buttons and confirm with play.
 * curText tracks the shown skin from 1 to totalText, and changeTexture writes the matching
 * StaticVariables.wolfNumber and texture. The arrow buttons hide at either end of the range. Play
 * triggers a howl, waits three seconds, shows the loading screen and loads LevelSelection a second
 * later.
 */
using UnityEngine;

public class WolfSelectionBehaviour : MonoBehaviour {

	MusicSoundState MSState;

	public GameObject nextButton;
	public GameObject prevButton;
	public GameObject playButton;
	public GameObject wolfText;
	public GameObject loadingScreen;
	
	/// <summary>
	/// Starts at 1 to match the STANDARD_WOLF_A texture and the wolfNumber set in Start.
	/// </summary>
	int curText = 1;
	/// <summary>
	/// Values above 3 reach the fallback branch in changeTexture.
	/// </summary>
	public int totalText = 3;

	// Use this for initialization
	void Start () 
	{
		prevButton.SetActive(false);

		MSState = GameObject.Find("HUDCamera").GetComponent<MusicSoundState>();
		nextButton		.GetComponent<DialogButton>().TouchDown_Click_Event		+= new System.Action<GameObject>(nextBtnFunction);
		prevButton		.GetComponent<DialogButton>().TouchDown_Click_Event 	+= new System.Action<GameObject>(prevBtnFunction);
		playButton		.GetComponent<DialogButton>().TouchDown_Click_Event		+= new System.Action<GameObject>(playFunction);

		// Resets the choice to wolf 1 so that it matches the starting value of curText.
		StaticVariables.wolfNumber = 1;
		wolfText.transform.renderer.material.mainTexture = (Texture) Resources.Load ("Animals/STANDARD WOLF/TEXTURES/STANDARD_WOLF_A", typeof(Texture));
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void playFunction(GameObject sender)
	{
		MSState.buttonClickSound();
		MSState.AudioCheckSound(1);
		wolfText.transform.parent.transform.animation.Play("howl");
		// With the arrows hidden, curText cannot change during the three-second wait.
		prevButton.SetActive(false);
		nextButton.SetActive(false);
		Invoke("replace", 3f);
	}

	void replace()
	{
		loadingScreen.SetActive(true);
		Invoke("loadNextLevel", 1f);
	}

	void loadNextLevel()
	{
		GssAdSdk.TenlogixAds.destroyBanners();
		Application.LoadLevel("LevelSelection");
	}

	void nextBtnFunction(GameObject sender)
	{
		MSState.buttonClickSound();
		if(curText == totalText)
		{
			nextButton.SetActive(false);
		}
		else
		{
			prevButton.SetActive(true);
			curText++;
			changeTexture();
			// Hides Next as soon as the last skin is reached, rather than on the following tap.
			if(curText == totalText)
			{
				nextButton.SetActive(false);
			}
		}
	}

	void prevBtnFunction(GameObject sender)
	{
		MSState.buttonClickSound();
		if(curText == 1)
		{
			prevButton.SetActive(false);
		}
		else
		{
			nextButton.SetActive(true);
			curText--;
			changeTexture();
			if(curText == 1)
			{
				prevButton.SetActive(false);
			}
		}
	}

	void changeTexture()
	{
		// Skin 2 loads texture C and skin 3 loads texture B; any other value falls back to wolf 1
		// with texture C.
		if(curText == 1)
		{
			StaticVariables.wolfNumber = 1;
			wolfText.transform.renderer.material.mainTexture = (Texture) Resources.Load ("Animals/STANDARD WOLF/TEXTURES/STANDARD_WOLF_A", typeof(Texture));
		}
		else if(curText == 2)
		{
			StaticVariables.wolfNumber = 2;
			wolfText.transform.renderer.material.mainTexture = (Texture) Resources.Load ("Animals/STANDARD WOLF/TEXTURES/STANDARD_WOLF_C", typeof(Texture));
		}
		else if(curText == 3)
		{
			StaticVariables.wolfNumber = 3;
			wolfText.transform.renderer.material.mainTexture = (Texture) Resources.Load ("Animals/STANDARD WOLF/TEXTURES/STANDARD_WOLF_B", typeof(Texture));
		}
		else
		{
			StaticVariables.wolfNumber = 1;
			wolfText.transform.renderer.material.mainTexture = (Texture) Resources.Load ("Animals/STANDARD WOLF/TEXTURES/STANDARD_WOLF_C", typeof(Texture));
		}
	}
}
