// The game's two scenes, "title" and "level1", which lived in Unity's scene files: built here in code,
// with the objects and field values that the scripts expect. The lines are placeholders and the art is blank.
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds each level in code: Register puts one builder per level name into Application.levels, and
/// Scene.Frame runs that builder after it has emptied the scene. Small helpers make a positioned
/// object and add the collider, dialogue, sound or camera a script needs. Level1 then links the
/// scripts through their public fields. The main camera, the fade overlay, the ISR object and the
/// music sources are each handed to more than one component rather than made twice.
/// </summary>
public static class Levels
{
	public static void Register()
	{
		// Scene.Frame looks the loaded name up with this dictionary's indexer, so a level must be
		// registered before it is loaded; registering again just replaces the builder.
		Application.levels["title"] = Title;
		Application.levels["level1"] = Level1;
	}

	static GameObject Make(string name, float x, float y = 0, GameObject parent = null)
	{
		var made = new GameObject(name);
		made.transform.position = new Vector3(x, y, 0);
		if (parent != null) made.transform.parent = parent.transform;
		return made;
	}

	static GameObject Trigger(string name, float x)
	{
		var trigger = Make(name, x);
		// A Collider starts 1 by 1, as does the player's, so at the same height Overlap fires once
		// the centres are under 1 apart in x: the sign at 4 reacts to the player strictly between
		// 3 and 5.
		trigger.AddComponent<Collider>().isTrigger = true;
		return trigger;
	}

	static dialogueSystem Dialogue(GameObject speaker, params string[] lines)
	{
		var dialogue = speaker.AddComponent<dialogueSystem>();
		dialogue.dialogueLines = lines;
		// One rate per line keeps the two arrays the same length; two lines give { 0.05, 0.05 }.
		dialogue.dialogueRate = lines.Select(line => 0.05f).ToArray();
		return dialogue;
	}

	static GameObject Sound(string name, float volume = 1)
	{
		var sound = Make(name, 0);
		sound.AddComponent<AudioSource>().volume = volume;
		return sound;
	}

	static Camera Cam(string name, float x, float y, float depth, bool on)
	{
		var cam = Make(name, x, y).AddComponent<Camera>();
		cam.depth = depth;
		cam.enabled = on;
		return cam;
	}

	static void Title()
	{
		Cam("Title Camera", 0, 0, 0, true);
		Make("Start Game", 0).AddComponent<startGameButton>();
	}

	// the street, left to right: the player at 0, the sign at 4, a door every 10 with its monologue 4 past it,
	// the music trigger at 17, the back street at 27, the street's end at 40; the houses' insides lie below it, and the outro below them
	static void Level1()
	{
		var player = Make("Player", 0);
		player.AddComponent<Collider>();
		player.AddComponent<CharacterMotor>();
		player.AddComponent<characterInput>();
		player.AddComponent<playerSpriteManager>();
		player.AddComponent<houseChecker>();
		player.AddComponent<transitionBackground>();
		Make("Player Sprite", 0, 0, player).AddComponent<Renderer>();

		var main = Cam("Main Camera", 20, 2, 0, true);
		// Replaces the position Cam set, moving the camera back to z -32 while keeping x 20 and y
		// 2.
		main.transform.position = new Vector3(20, 2, -32);
		main.gameObject.AddComponent<smoothCamera>();
		var parallax = main.gameObject.AddComponent<parallaxScrolling>();
		parallax.bgObjects = Enumerable.Range(1, 6).Select(n => Make("Background " + n, 0)).ToArray();
		parallax.foregroundObject = Make("Foreground", 0);
		parallax.cameraObject = main.gameObject;
		Make("Text Panel", 20, 0, main.gameObject);
		var fade = Make("Fade", 20, 2, main.gameObject);
		fade.AddComponent<Renderer>().material.color = new Color { a = 0 };
		fade.AddComponent<fadeScript>().speed = 0.5f;

		var intro = Make("Intro", 20);
		Dialogue(intro, "Another night on this street.", "Time to see the neighbours.");
		var sequence = intro.AddComponent<introSequence>();
		sequence.player = player;
		sequence.cam = main.gameObject;
		sequence.stButton = Make("Start Button", 20, 1);
		sequence.stButton.AddComponent<startButton>().introObj = intro;
		sequence.ISR = Make("ISR", 20, 3);
		sequence.crickets = Sound("Crickets");
		((AudioSource)sequence.crickets.GetComponent(typeof(AudioSource))).Play();
		// Index order matters: the music trigger below fades index 0 and starts index 1, which
		// begins at volume 0.
		sequence.musicObj = new[] { Sound("Music 1"), Sound("Music 2", 0), Sound("Music 3") };
		sequence.doorSlam = Sound("Door Slam").GetComponent(typeof(AudioSource)) as AudioSource;

		var sign = Trigger("Sign", 4);
		Dialogue(sign, "Maple Street.");
		sign.AddComponent<testDialogue>();

		for (int n = 1; n <= 3; n++)
		{
			// Each house n sits at x 10n: for n = 2 the door is at 20, the inside at (20, -20),
			// the neighbour at 21 and the monologue at 24.
			var inside = Make("House " + n, 10 * n, -20);
			Dialogue(inside, "Hello from house " + n + ".", "Come again!");
			var home = inside.AddComponent<house>();
			// Depth 10 and off, so once enabled it sorts after the main camera (depth 0) in the
			// host's camera list and is drawn on top.
			home.eventCam = Cam("House " + n + " Camera", 10 * n, -20, 10, false);
			home.playerCam = main;
			home.player = player;
			home.npc = Make("Neighbour " + n, 10 * n + 1, -20);
			home.npc.AddComponent<tk2dSpriteAnimator>();

			var door = Trigger("Door " + n, 10 * n);
			var teleport = door.AddComponent<houseTeleport>();
			teleport.houseNum = n;
			teleport.teleLocation = inside.transform;
			var tutorial = door.AddComponent<showEnteringTutorial>();
			tutorial.tutObject = Make("Tutorial " + n, 10 * n, 1.5f);
			tutorial.teleTrigger = door;

			var monologue = Trigger("Monologue " + n, 10 * n + 4);
			Dialogue(monologue, "I keep thinking of house " + n + ".");
			monologue.AddComponent<monologueStart>().monologueNum = n;
		}

		var music = Trigger("Music Trigger", 17).AddComponent<musicTrigger>();
		music.songToTrigger = sequence.musicObj[1];
		music.songToFade = sequence.musicObj[0];
		music.speed = 0.2f;
		Trigger("Back Street", 27).AddComponent<switchBackground>();

		var outro = Make("Outro", 20, -40);
		Dialogue(outro, "Years went by.", "The street stayed.").autoScroll = true;
		var ending = outro.AddComponent<outroStart>();
		ending.cam = Cam("Outro Camera", 20, -40, 50, false);
		ending.credits = Make("Credits", 20, -39);
		// An inactive object gets no Start or Update from Scene and is left out of the host's
		// screen.
		ending.credits.active = false;
		// The same ISR and fade objects that the intro and preOutro use.
		ending.ISR = sequence.ISR;
		ending.fadeObj = fade;
		var end = Trigger("Street End", 40);
		Dialogue(end, "You came all this way?");
		var preOutro = end.AddComponent<preOutro>();
		preOutro.fadeObj = fade;
		preOutro.outroObj = outro;
		preOutro.npc = Make("Stranger", 41);
		preOutro.npc.AddComponent<tk2dSpriteAnimator>();

		Make("Clouds", 0, 8).AddComponent<cloudMove>();
		Make("Cop", 25, 0.5f).AddComponent<copBounce>();
		Make("Wheel", 26, -0.5f).AddComponent<wheelRotate>();
		var streetLight = Make("Street Light", 12, 3);
		streetLight.AddComponent<Light>().intensity = 0.8f;
		streetLight.AddComponent<lightFlicker>();
		Make("Outro Layer", 0, -42).AddComponent<outroParallax>().speed = 2;
	}
}
