/*
 * Handles taps in the gameplay HUD. Start wires each button's touch event to a handler, and the
 * handlers show or hide the pause and home popups, stop the timer through setStopTime, toggle
 * music or queue a scene load. All scene changes take one path: DeleteAll removes tagged objects,
 * levelName is set, the loading screen is shown and loadNextLevel runs a second later. Update and
 * HowlButtonFunction together tell the joystick when a howl starts and when it has ended.
 */
using UnityEngine;

public class GamePlayTapBehaviour : MonoBehaviour {

	MusicSoundState MSState;

	public GameObject pauseButton;
	public GameObject inGameHomeButton;
	public GameObject completeHomeButton;
	public GameObject completeNextButton;
	public GameObject overHomeButton;
	public GameObject overRetryButton;
	public GameObject pauseRetryButton;
	public GameObject pauseHomeButton;
	public GameObject pauseResumeButton;
	public GameObject pauseMusicToggle;
	public GameObject homeYesButton;
	public GameObject homeNoButton;
	public GameObject howlButton;
	public GameObject player;
	public GameObject pausePopup;
	public GameObject homePopup;
	public GameObject controls;
	public GameObject scoreTime;
	public GameObject joyStick;
	public GameObject loadingScreen;

	/// <summary>
	/// False while a howl is in progress; Update sets it back to true once the howl animation
	/// stops.
	/// </summary>
	bool animationStateCheck = false;

	string levelName;

	// Use this for initialization
	void Start () {
		MSState = GameObject.Find("HUDCamera").GetComponent<MusicSoundState>();

		pauseButton				.GetComponent<DialogButton>().TouchDown_Click_Event		+= new System.Action<GameObject>(pauseButtonFunction);
		inGameHomeButton		.GetComponent<DialogButton>().TouchDown_Click_Event 	+= new System.Action<GameObject>(homeButtonClickFunction);
		completeHomeButton		.GetComponent<DialogButton>().TouchDown_Click_Event 	+= new System.Action<GameObject>(goHomeFunction);
		completeNextButton		.GetComponent<DialogButton>().TouchDown_Click_Event 	+= new System.Action<GameObject>(NextButtonFunction);
		overHomeButton			.GetComponent<DialogButton>().TouchDown_Click_Event 	+= new System.Action<GameObject>(goHomeFunction);
		overRetryButton			.GetComponent<DialogButton>().TouchDown_Click_Event 	+= new System.Action<GameObject>(RetryButtonFunction);
		pauseRetryButton		.GetComponent<DialogButton>().TouchDown_Click_Event 	+= new System.Action<GameObject>(RetryButtonFunction);
		pauseHomeButton			.GetComponent<DialogButton>().TouchDown_Click_Event 	+= new System.Action<GameObject>(goHomeFunction);
		pauseResumeButton		.GetComponent<DialogButton>().TouchDown_Click_Event 	+= new System.Action<GameObject>(ResumeButtonFunction);
		pauseMusicToggle		.GetComponent<DialogButton>().TouchDown_Click_Event 	+= new System.Action<GameObject>(musicToggleFunction);
		homeYesButton			.GetComponent<DialogButton>().TouchDown_Click_Event 	+= new System.Action<GameObject>(goHomeFunction);
		// Declining to leave reuses the resume handler, which closes both popups and restores the
		// HUD.
		homeNoButton			.GetComponent<DialogButton>().TouchDown_Click_Event 	+= new System.Action<GameObject>(ResumeButtonFunction);
		howlButton				.GetComponent<DialogButton>().TouchDown_Click_Event 	+= new System.Action<GameObject>(HowlButtonFunction);
	}
	
	// Update is called once per frame
	void Update () {
		// Fires once per howl. Because the flag starts false, the first frame without a howl also
		// sends setAnimationState true and runIdleAnim.
		if(!animationStateCheck && !player.animation.IsPlaying("howl"))
		{
			animationStateCheck = true;
			changeAnimationState(animationStateCheck);
			joyStick.SendMessage("runIdleAnim");
		}
	}

	void homeButtonClickFunction(GameObject Sender)
	{
		MSState.buttonClickSound();
		// Hides the gameplay inputs while the home popup is open; ResumeButtonFunction restores
		// them.
		homePopup.SetActive(true);
		howlButton.SetActive(false);
		controls.SetActive(false);
		inGameHomeButton.SetActive(false);
		pauseButton.SetActive(false);
		scoreTime.SendMessage("setStopTime", true);
	}

	void pauseButtonFunction(GameObject Sender)
	{
		MSState.buttonClickSound();
		pausePopup.SetActive(true);
		howlButton.SetActive(false);
		controls.SetActive(false);
		inGameHomeButton.SetActive(false);
		pauseButton.SetActive(false);
		// Requests an interstitial ad for the pause screen through the ad SDK.
		GssAdSdk.TenlogixAds.getInterestitial("Pause");
		scoreTime.SendMessage("setStopTime", true);
	}

	void musicToggleFunction(GameObject Sender)
	{
		MSState.buttonClickSound();
		// A stored music value of 0 means on and 1 means off; any other value leaves both the
		// setting and the sprite unchanged.
		if(PlayerPrefs.GetInt("music") == 0)
		{
			PlayerPrefs.SetInt("music", 1);
			pauseMusicToggle.gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load("Gameplay/music0ffG", typeof(Sprite)) as Sprite;
			// Pauses the AudioSource on this component's own GameObject.
			audio.Pause();
		}
		else if(PlayerPrefs.GetInt("music") == 1)
		{
			PlayerPrefs.SetInt("music", 0);
			pauseMusicToggle.gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load("Gameplay/musiconnG", typeof(Sprite)) as Sprite;
			audio.Play();
		}
	}

	void goHomeFunction(GameObject Sender)
	{
		MSState.buttonClickSound();
		DeleteAll();
		levelName = "Splash";
		loadingScreen.SetActive(true);
		Invoke("loadNextLevel", 1f);
	}

	void NextButtonFunction(GameObject Sender)
	{
		MSState.buttonClickSound();
		if(!StaticVariables.isGameComplete)
		{
			// The next scene name comes from the level number, so finishing level 3 loads L4.
			int tempLevel = StaticVariables.currentLevel+1;
			DeleteAll();

			levelName = "L"+tempLevel;
			loadingScreen.SetActive(true);

		}		
		else
		{
			DeleteAll();
			levelName = "Splash";
			loadingScreen.SetActive(true);
		}
		// The load runs one second after the loading screen is activated.
		Invoke("loadNextLevel", 1f);
	}

	void RetryButtonFunction(GameObject Sender)
	{
		MSState.buttonClickSound();
		DeleteAll();
		levelName = Application.loadedLevelName;
		loadingScreen.SetActive(true);
		Invoke("loadNextLevel", 1f);
	}

	void loadNextLevel()
	{
		Application.LoadLevel(levelName);
	}

	void ResumeButtonFunction(GameObject Sender)
	{
		MSState.buttonClickSound();

		homePopup.SetActive(false);
		pausePopup.SetActive(false);
		howlButton.SetActive(true);
		controls.SetActive(true);
		inGameHomeButton.SetActive(true);
		pauseButton.SetActive(true);

		// Restarts the timer that the pause and home handlers stopped.
		scoreTime.SendMessage("setStopTime", false);
	}

	void HowlButtonFunction(GameObject Sender)
	{
		// A tap plays the howl unless one is playing; a tap during the howl does nothing.
		if(!player.animation.IsPlaying("howl"))
		{
			MSState.AudioCheckSound(1);
			player.animation.Stop();
			player.animation.Play("howl");
			 
			animationStateCheck = false;
			changeAnimationState(animationStateCheck);
		}
	}

	void changeAnimationState(bool animationState)
	{
		// Sends the field rather than the parameter; both callers set the field to the same value
		// first.
		joyStick.SendMessage("setAnimationState", animationStateCheck);
	}

	public void DeleteAll()
	{
		// FindObjectsOfType returns only active objects, so an inactive doDestroy object is not
		// removed here.
		GameObject[] holder = (GameObject[])FindObjectsOfType(typeof(GameObject));
		foreach(GameObject objects in holder)
		{

			// A child destroyed with its tagged parent earlier in the loop reads null here.
			if (objects != null && objects.tag == "doDestroy")
			{
				DestroyImmediate(objects);
				Destroy(objects);
			}

		}
	}

}
