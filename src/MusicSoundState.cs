/*
 * Plays background music and one-shot effects on this object according to the saved music and
 * sound settings, where 0 means on.
 */
using UnityEngine;

public class MusicSoundState : MonoBehaviour {

	public AudioClip buttonSound;
	public AudioClip howlSound;
	public AudioClip biting;
	public AudioClip cameraStarting;
	public AudioClip attackSound;

	// Use this for initialization
	void Start () 
	{
		CheckSound();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void CheckSound()
	{
		if(PlayerPrefs.GetInt("music") == 0)
		{
			// Stored values other than 0 and 1 leave the music as it is.
			audio.Play();
		}
		else if(PlayerPrefs.GetInt("music") == 1)
		{
			audio.Pause();
		}
	}

	//Sound Number
	//1 Howl
	//2 biting
	//3 intro sound
	//4 attack sound

	public void AudioCheckSound(int soundNumber)
	{
		if (PlayerPrefs.GetInt("sound") == 0)
		{
			if(soundNumber == 1)
			{
				audio.PlayOneShot(howlSound);
			}
			if(soundNumber == 2)
			{
				audio.PlayOneShot(biting);
			}
			if(soundNumber == 3)
			{
				audio.PlayOneShot(cameraStarting);
			}
			if(soundNumber == 4)
			{
				audio.Pause();
				audio.PlayOneShot(attackSound);
				// Resumes the music after a tenth of the two clips' combined length, counted in
				// scaled time; resumeBGSound then pauses it again if music is off.
				Invoke("resumeBGSound", attackSound.length/10 + howlSound.length/10);
			}
		}
	}

	public void buttonClickSound()
	{
		if (PlayerPrefs.GetInt("sound") == 0)
		{
			audio.PlayOneShot(buttonSound);
		}
	}

	void resumeBGSound()
	{
		audio.Play();
		CheckSound();
	}
}
