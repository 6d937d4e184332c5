using UnityEngine;

/// <summary>
/// The level's score and time limit. The time runs down in scaled time unless setStopTime(true)
/// froze it; at zero it stops and shows gameOverPopup.
/// </summary>
public class ScoreTime : MonoBehaviour {

	public float timeLimit = 120f;
	public GameObject gameOverPopup;

	int score = 0;
	bool stopTime = false;

	// Update is called once per frame
	void Update () 
	{
		if(stopTime)
			return;

		timeLimit -= Time.deltaTime;
		if(timeLimit <= 0)
		{
			timeLimit = 0;
			stopTime = true;
			gameOverPopup.SetActive(true);
		}
	}

	void OnGUI()
	{
		GUI.Label(new Rect(10, 10, 200, 30), "Score " + score + "  Time " + (int)timeLimit);
	}

	// AnimalHit sends 50 for each kill.
	void setScore(int points)
	{
		score += points;
	}

	void setStopTime(bool stop)
	{
		stopTime = stop;
	}
}
