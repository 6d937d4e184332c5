// The engine's part on a console: builds each scene's objects in code, runs frames of 1/30 s and
// turns typed commands into taps and collisions. Start: dotnet run --project example
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Example {

	// Clip and sound lengths in seconds: scene data.
	static Dictionary<string, float> lengths = new Dictionary<string, float> {
		{ "howl", 2f }, { "runBite", 1f }, { "idleLookAround", 2f }, { "Dead_Bear", 1.5f }, { "death", 1.5f }, { "Dead Stag", 1.5f },
		{ "buttonSound", 0.2f }, { "howlSound", 2f }, { "biting", 1f }, { "cameraStarting", 1f }, { "attackSound", 3f }, { "attackSequence", 3f },
	};

	/// <summary>
	/// Runs the Splash start-up, then one command per input line until input ends; time only moves
	/// through the frames each command runs.
	/// </summary>
	static void Main()
	{
		Start();
		for(string line; (line = Console.ReadLine()) != null; )
			Run(line);
	}

	/// <summary>An 800×600 screen, then Splash, loaded and started.</summary>
	public static void Start()
	{
		Screen.width = 800;
		Screen.height = 600;
		Application.sceneBuilder = Build;
		Application.LoadLevel("Splash");
		// LoadLevel only swaps the scene at the end of a frame, so the first frame builds Splash
		// and the second runs its scripts' Start and Update.
		Frames(2);
	}

	public static void Run(string line)
	{
		// Splits at the first space only, so a name may hold spaces; "wait 0.1" gives ["wait",
		// "0.1"], and a bare word leaves the name empty.
		string[] words = line.Trim().Split(new[] { ' ' }, 2);
		string name = words.Length > 1 ? words[1] : "";
		// GameObject.Find matches the exact name among active objects only, so a hidden button
		// can't be tapped or bitten.
		GameObject target = GameObject.Find(name);
		if(words[0] == "tap" || words[0] == "bite")
		{
			if(target == null)
				Console.WriteLine(name + " can't be " + (words[0] == "tap" ? "tapped" : "bitten"));
			else if(words[0] == "tap")
				target.SendMessage("OnMouseDown");
			else
				GameObject.Find("Player").SendMessage("OnCollisionEnter", new Collision { gameObject = target });
			// One frame follows, so what the tap or bite scheduled for now gets to run.
			Frames(1);
		}
		else if(words[0] == "wait")
			Frames((int)Math.Round(float.Parse(name, CultureInfo.InvariantCulture) * 30));
		else if(words[0] == "look")
		{
			// GUI.drawn holds what the last frame's OnGUI calls drew, since each frame clears it
			// before they run.
			foreach(string drawn in GUI.drawn)
				Console.WriteLine(drawn);
			GameObject seen = Named(name);
			if(seen != null)
				Console.WriteLine(seen.name + " at " + seen.transform.position + " scale " + seen.transform.localScale + (seen.activeInHierarchy ? " active" : " inactive"));
		}
		else
			Console.WriteLine("commands: tap NAME, bite NAME, wait SECONDS, look [NAME]");
	}

	static void Frames(int count)
	{
		for(int i = 0; i < count; i++)
			Application.RunFrame(1f / 30);
	}

	static GameObject Named(string name)
	{
		// Unlike GameObject.Find, this ignores case and includes inactive objects; the first in
		// creation order wins.
		return (GameObject)Resources.FindObjectsOfTypeAll(typeof(GameObject)).FirstOrDefault(o => string.Equals(o.name, name, StringComparison.OrdinalIgnoreCase));
	}

	static GameObject Make(string name, GameObject parent, params Type[] components)
	{
		GameObject made = new GameObject(name);
		made.transform.parent = parent == null ? null : parent.transform;
		foreach(Type component in components)
			made.AddComponent(component);
		return made;
	}

	/// <summary>A hidden popup with a DialogButton child for each name.</summary>
	static void Popup(string name, params string[] buttons)
	{
		GameObject popup = Make(name, null);
		foreach(string button in buttons)
			Make(button, popup, typeof(DialogButton));
		popup.SetActive(false);
	}

	static void Build(string scene)
	{
		// A load destroys every object that isn't kept, so these two are remade for each scene.
		Make("HUDCamera", null, typeof(Camera), typeof(AudioSource), typeof(MusicSoundState));
		Make("loadingScreen", null).SetActive(false);
		if(scene == "Splash")
		{
			// An earlier UnityAds is only still there if it was kept through the load; the check
			// avoids a second one.
			if(Named("UnityAds") == null)
				Make("UnityAds", null, typeof(UnityAdsSample));
			Make("WolfSelection", null, typeof(WolfSelectionBehaviour));
			Make("wolfText", Make("WolfModel", null, typeof(Animation)), typeof(Renderer));
			Make("nextButton", null, typeof(DialogButton));
			Make("prevButton", null, typeof(DialogButton));
			Make("playButton", null, typeof(DialogButton));
		}
		else if(scene == "LevelSelection")
		{
			LevelSelectionBehaviour selection = Make("LevelSelection", null, typeof(LevelSelectionBehaviour)).GetComponent<LevelSelectionBehaviour>();
			selection.levels = new GameObject[StaticVariables.MaxLevels];
			// Level 1 has no lock, so locks is one shorter than levels: Lock2 goes in locks[0].
			selection.locks = new GameObject[StaticVariables.MaxLevels - 1];
			for(int i = 0; i < StaticVariables.MaxLevels; i++)
			{
				selection.levels[i] = Make("L" + (i + 1), null, typeof(DialogButton));
				selection.levels[i].SetActive(false);
				if(i > 0)
					selection.locks[i - 1] = Make("Lock" + (i + 1), null);
			}
		}
		else
			Level(int.Parse(scene.Substring(1)));
		// Wiring runs after the whole scene exists, so fields can find any of its objects.
		Wire();
	}

	static void Level(int level)
	{
		GameObject hud = GameObject.Find("HUDCamera");
		GameObject main = Make("MainCam", null, typeof(Camera), typeof(LevelController));
		main.transform.position = new Vector3(0, 5, -20);
		Make("VideoCam", null, typeof(Camera)).GetComponent<Camera>().enabled = false;
		GameObject wolf = Make("Player", null, typeof(AnimalHit), typeof(Collider), typeof(Animation));
		wolf.collider.size = new Vector3(1, 1, 2);
		wolf.GetComponent<AnimalHit>().HUDCam = hud.GetComponent<Camera>();
		Make("TargetBlood", wolf).transform.localPosition = new Vector3(0, 0, 1.5f);
		Make("redBlood", null).tag = "doDestroy";
		GameObject homePause = Make("HomePause", null);
		Make("pauseButton", homePause, typeof(DialogButton));
		Make("inGameHomeButton", homePause, typeof(DialogButton));
		Make("howlButton", null, typeof(DialogButton));
		Make("joyStick", Make("Controls", null), typeof(JoyStick));
		Make("scoreTime", null, typeof(ScoreTime));
		Popup("pausePopup", "pauseResumeButton", "pauseRetryButton", "pauseHomeButton", "pauseMusicToggle");
		Named("pauseMusicToggle").AddComponent<SpriteRenderer>();
		Popup("homePopup", "homeYesButton", "homeNoButton");
		Popup("LevelComplete", "completeHomeButton", "Next_CButton");
		Popup("gameOverPopup", "overHomeButton", "overRetryButton");
		// Set here because Wire matches objects by field name, and no object is named
		// completeNextButton.
		hud.AddComponent<GamePlayTapBehaviour>().completeNextButton = Named("Next_CButton");

		// The kill target; the first animal stands in the main camera's view, the others off to its sides.
		string[] tags = { "Bear", "Fox", "Stag" };
		// Level 1 gets 2 animals, levels 2 to 4 and 9 get 3, the rest get 4.
		int animals = level == 1 ? 2 : level <= 4 || level == 9 ? 3 : 4;
		for(int i = 0; i < animals; i++)
		{
			GameObject animal = Make(tags[i % 3] + (i + 1), null, typeof(CapsuleCollider), typeof(CharacterController), typeof(GroundAnimal), typeof(AnimalPointer), typeof(Animation));
			animal.tag = tags[i % 3];
			// The first stands at x 0, odd indices at 60, the others at -60, each 10 further along
			// z: index 3 goes to (60, 5, 40).
			animal.transform.position = new Vector3(i == 0 ? 0 : i % 2 == 1 ? 60 : -60, 5, 10 + 10 * i);
			animal.GetComponent<AnimalPointer>().cam = main.GetComponent<Camera>();
			animal.GetComponent<AnimalPointer>().camObject = main;
			Make("khoon", animal).SetActive(false);
		}
	}

	/// <summary>Fills each script's unset public field from the object named like it, or with a clip or texture of that name.</summary>
	static void Wire()
	{
		// Every Animation shares the one lengths dictionary, so a clip's length comes from there.
		foreach(Animation animation in Resources.FindObjectsOfTypeAll(typeof(Animation)))
			animation.clips = lengths;
		foreach(MonoBehaviour script in Resources.FindObjectsOfTypeAll(typeof(MonoBehaviour)))
			foreach(FieldInfo field in script.GetType().GetFields().Where(f => f.GetValue(script) == null))
			{
				GameObject named = Named(field.Name);
				if(field.FieldType == typeof(AudioClip))
					field.SetValue(script, new AudioClip { name = field.Name, length = lengths[field.Name] });
				else if(field.FieldType == typeof(Texture))
					field.SetValue(script, new Texture { name = field.Name });
				else if(named != null)
					field.SetValue(script, field.FieldType == typeof(GameObject) ? named : (object)named.GetComponent(field.FieldType));
			}
	}
}
