/*
 * Runs the kill sequence when the player touches an animal tagged Bear, Fox or Stag. It sets the
 * StaticVariables pause flags, switches to the video camera, slows time to a fifth and lunges the
 * player toward the prey each frame from Update. A timed chain of Invoke calls follows: tween
 * stop, death animation, blood, then the player's idle and howl. The chain ends in resumeGame,
 * which restores the flags, cameras and time scale. The collided flag keeps a second collision
 * from starting another chain before that reset.
 */
using UnityEngine;
using System.Collections;

public class AnimalHit : MonoBehaviour {

	public Camera VideoCam;
	public Camera MainCam;
	public Camera HUDCam;
	public GameObject redBlood;
	public GameObject TargetBlood;
	public GameObject Player;

	public GameObject scoreTime;

	public AudioClip attackSequence;

	MusicSoundState MSState;
	
	GameObject ani;
	/// <summary>
	/// Guards OnCollisionEnter so that only one kill chain runs at a time; only resumeGame clears
	/// it.
	/// </summary>
	bool collided = false;
	GameObject bloodSpat;
	
	int killCount = 0;

	/// <summary>
	/// Set on a kill; MoveTowardsTarget clears it once the player is close enough to the prey.
	/// </summary>
	bool Jump = false;

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Jump)
			MoveTowardsTarget();
	}


	void OnCollisionEnter(Collision animal)
	{
		if(animal.gameObject.tag == "Bear" || animal.gameObject.tag == "Fox" || animal.gameObject.tag == "Stag")
		{
			if(!collided)
			{
				Jump = true;
				MSState = GameObject.Find("HUDCamera").GetComponent<MusicSoundState>();
				// attack audio check
				MSState.AudioCheckSound(4);
				StaticVariables.isHorseAnimatingJumporRearUp = true;
				StaticVariables.game_Pause = true;
				// if player collides with any animal then this method will be call

				ani = animal.gameObject;
				killCount++;
				print("killed "+ killCount);
				// The running total is sent, not 1, because setKilledValue in LevelController
				// fires only when the total exactly matches the level's target.
				MainCam.SendMessage("setKilledValue", killCount);
				scoreTime.SendMessage("setScore", 50);

				// The khoon child is the object that bloodFall later activates and scales.
				bloodSpat = ani.transform.FindChild("khoon").gameObject;

				// Toggling the Video Camera 
				VideoCam.enabled = true;
				MainCam.enabled = false;

				// toggling the HUD Camera
				HUDCam.enabled = false;

				// Assigning the Video Camera position according to the wolf and Animal Position
				Vector3 temp = new Vector3(ani.transform.position.x + 5f, ani.transform.position.y + 3f, ani.transform.position.z + 5f);
				VideoCam.transform.localPosition = temp;

				// Looking the position of Video Camera towards the animal
				VideoCam.transform.LookAt(ani.transform);

				Player.transform.LookAt(ani.transform);

				collided = true;
				// Invoke delays run on scaled time, so at 0.2 the 2.2 s resume arrives after about
				// 11 real seconds and the 0.1 s tween stop after about 0.5.
				slowMo();

				// Tells the animal's components that it was hit; AnimalPointer's handler stops
				// drawing its arrow when it receives true.
				ani.SendMessage("animalCollided", collided);

				// Collister of animal is disable
				CapsuleCollider aniCollider = animal.gameObject.GetComponent<CapsuleCollider>();
				// With the capsule off, the dying animal raises no further collisions during the
				// sequence.
				aniCollider.enabled = false;

				// Player attack animation is Playe
				Player.animation.Play("runBite");

				// caling animal stop tween method after passing time
				Invoke("animalStopTween", 0.1f);

				// Callilng Method Called "blood Splash" after some time
				Invoke("bloodSplash", 0.6f);

				// Animal death animation is called after passing time
				if(animal.gameObject.tag == "Bear")
				{
					Invoke("animalDeadBearAnimation", 0.4f);
				}
				else if(animal.gameObject.tag == "Fox")
				{
					Invoke("animalDeadFoxAnimation", 0.4f);
				}
				else if(animal.gameObject.tag == "Stag")
				{
					Invoke("animalDeadStagAnimation", 0.4f);
				}

				Invoke("playerChangeAnimation", 0.85f);
				Invoke("playerHowlAnimation", 1.5f);
				
				Invoke("bloodFall",0.8f);
				// resumeGame is scheduled last because it clears collided and the pause flags and
				// restores the time scale, which reopens collisions.
				Invoke("resumeGame", 2.2f);
			}
		}
	}

	void animalStopTween()
	{
		ani.SendMessage("stopTweenState", true);
		iTween.Stop(ani.gameObject);
	}

	void animalDeadBearAnimation()
	{
		Player.transform.LookAt(ani.transform);
		ani.gameObject.animation.Play("Dead_Bear");
		StaticVariables.isStandAnimRunning = true;
	}

	void animalDeadStagAnimation()
	{
		Player.transform.LookAt(ani.transform);
		ani.gameObject.animation.Play("Dead Stag");
		StaticVariables.isStandAnimRunning = true;
	}

	void animalDeadFoxAnimation()
	{
		Player.transform.LookAt(ani.transform);
		ani.gameObject.animation.Play("death");
		StaticVariables.isStandAnimRunning = true;
	}

	void slowMo()
	{
		Time.timeScale = 0.2f;
	}
	
	void playerChangeAnimation()
	{
		Player.animation.Play("idleLookAround");
	}

	void playerHowlAnimation()
	{
		MSState.AudioCheckSound(1);
		Player.animation.Play("howl");
	}
	
	void resumeGame()
	{
		StaticVariables.isStandAnimRunning = false;
		StaticVariables.isHorseAnimatingJumporRearUp = false;
		StaticVariables.game_Pause = false;
		collided = false;
		Time.timeScale = 1f;
		VideoCam.enabled = false;
		MainCam.enabled = true;
		HUDCam.enabled = true;
	}
	
	void bloodFall()
	{
		bloodSpat.SetActive(true);
		
		Vector3 scaleBlood = new Vector3 (0.22f, 0.22f, 0.22f);
		float timeBlood = 6f;
		Hashtable HashBlood = new Hashtable();
		HashBlood.Add ("scale", scaleBlood);
		HashBlood.Add ("time", timeBlood);
		HashBlood.Add ("easeType", "easeInOutExpo");
		
		// iTween eases the khoon object up to a uniform 0.22 scale over 6 seconds.
		iTween.ScaleTo(bloodSpat, HashBlood);
	}
	
	void bloodSplash()
	{
		GameObject temp = (GameObject)Instantiate(redBlood, TargetBlood.transform.position, ani.transform.rotation);
		Destroy(temp, 1f);
	}
	
	private void MoveTowardsTarget()
	{
		if(!Jump)
			return;
		
		// Stop distance is how far the player's bounds reach toward the animal, plus 3.1. If the
		// nearest bound point is 1 unit from the player's pivot, the lunge ends once the animal is
		// within 4.1 units.
		Vector3 closestPoint = Player.collider.ClosestPointOnBounds(ani.transform.position);
		float temp = Vector3.Distance(Player.transform.position, closestPoint);

		if (Vector3.Distance(Player.transform.position, ani.transform.position) <= temp+3.1f)
		{
			Jump = false;
			return;
		}
		
		float speed = 18f;
		
		Vector3 targetPos = ani.transform.position;
		Vector3 selfPos = Player.transform.position;
		
		if ( Vector3.Distance(selfPos, targetPos) > 0.1f )
			{
			StaticVariables.isStandAnimRunning = true;
			StaticVariables.isHorseAnimatingJumporRearUp = true;
			StaticVariables.game_Pause = true;
			Vector3 direction = targetPos - selfPos;
			direction.Normalize();
			// Moves 18 units per scaled second in world space; at the 0.2 time scale that is 3.6
			// units per real second.
			Player.transform.Translate(direction.x * speed * Time.deltaTime, direction.y * speed * Time.deltaTime, direction.z * speed *Time.deltaTime, Space.World);
		}
	}
}
