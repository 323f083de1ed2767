// What the game does, played through the scenes that the example builds and the commands that it reads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game through the stub engine: each test loads a level with Load, drives it with
/// Host.Command strings or direct Scene.Frame calls, then reads object state through
/// GameObject.Find and GetComponent. Scene objects, Input.axes and the level builders are static
/// and shared, so the assembly disables parallel tests and every test begins by loading a level.
/// Time is the frame count times 0.02, so "wait 1" runs 50 frames and a one-second walk covers 50 ×
/// 0.08 = 4 units. The expected positions and timings below follow from those two numbers.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Runs once before any test: registers the level builders in the shared Application.levels and
	/// sends the player's log, and what Scene.Send catches, to nowhere.
	/// </summary>
	static GameTests()
	{
		Console.SetError(TextWriter.Null);
		Levels.Register();
	}

	/// <summary>
	/// LoadLevel only sets the next level, so this one frame runs the old scene and then empties it
	/// and builds the new level at its end. The new objects get Start on the following frame.
	/// Clearing the axes first drops any axis a test set by hand and left held.
	/// </summary>
	static void Load(string level)
	{
		Input.axes.Clear();
		Application.LoadLevel(level);
		Scene.Frame();
	}

	/// <summary>
	/// Fails on a line Host.Command can't read, and on a click whose target is not active; the
	/// command becomes the failure message.
	/// </summary>
	static void Run(params string[] commands)
	{
		foreach (var command in commands) Assert.True(Host.Command(command), command);
	}

	/// <summary>
	/// Find returns null for a missing or inactive object, so this throws rather than returning
	/// null.
	/// </summary>
	static T Get<T>(string name) where T : Component => (T)GameObject.Find(name).GetComponent(typeof(T));
	static Vector3 At(string name) => GameObject.Find(name).transform.position;
	static dialogueSystem Lines(string name) => Get<dialogueSystem>(name);
	/// <summary>
	/// Instantiate names each copy after its source with "(Clone)" added.
	/// </summary>
	static string Label() => Get<UILabel>("DialoguePrefab(Clone)").text;

	// the player walks 4 units a second; Jump twice shows a typing line whole, then moves on
	static void Walk(float seconds) => Run((seconds > 0 ? "Horizontal 1 " : "Horizontal -1 ") + Math.Abs(seconds));
	/// <summary>
	/// Each press holds Jump for 0.1 / 0.02 = 5 frames, then runs one frame released.
	/// </summary>
	static void Read(int lines)
	{
		for (int i = 0; i < lines; i++) Run("Jump 1 0.1", "Jump 1 0.1");
	}

	/// <summary>
	/// Ends 12 seconds (600 frames) after the second intro line is read.
	/// </summary>
	static void PlayIntro()
	{
		Load("level1");
		Run("click Start Button", "wait 1");
		Read(2);
		Run("wait 12");
	}

	[Fact]
	public void StartGameLoadsLevel1()
	{
		Load("title");
		Run("click Start Game");
		Assert.Equal("level1", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("Player"));
	}

	[Fact]
	public void StartButtonPlaysTheIntroThenPansToThePlayer()
	{
		Load("level1");
		Run("click Start Button", "Horizontal 1 2");
		Assert.Null(GameObject.Find("Start Button"));
		Assert.Null(GameObject.Find("ISR"));
		Assert.True(Get<AudioSource>("Crickets").mute);
		var music = new[] { "Music 1", "Music 2", "Music 3" }.Select(Get<AudioSource>).ToList();
		Assert.All(music, track => Assert.True(track.isPlaying));
		Assert.Equal(new[] { false, true, true }, music.Select(track => track.mute));
		Assert.Equal("Another night on this street.", Label());
		// Two seconds of Horizontal during the intro leave the player where it started.
		Assert.Equal(0, At("Player").x);
		Run("Jump 1 0.1", "Jump 1 0.1", "Jump 1 0.1", "wait 12");
		Assert.True(Lines("Intro").dialogueDone);
		Assert.True(Get<AudioSource>("Door Slam").isPlaying);
		Assert.Same(GameObject.Find("Player").transform, Get<smoothCamera>("Main Camera").target);
		Walk(1);
		Assert.Equal(4, At("Player").x, 1);
	}

	[Fact]
	public void DialogueTypesLettersAndJumpShowsTheLineThenMovesOn()
	{
		Load("level1");
		Run("click Start Button", "wait 0.5");
		// 0.12 seconds is 6 frames, and the label is expected to grow by two letters over them.
		var typed = Label().Length;
		Run("wait 0.12");
		Assert.Equal(typed + 2, Label().Length);
		Assert.Null(GameObject.Find("Space Hint(Clone)"));
		Run("Jump 1 0.1", "wait 0.1");
		Assert.Equal("Another night on this street.", Label());
		Assert.NotNull(GameObject.Find("Space Hint(Clone)"));
		Run("Jump 1 0.1", "wait 0.1");
		Assert.Null(GameObject.Find("Space Hint(Clone)"));
		// StartsWith takes the expected start first, so this checks that the label is a prefix of
		// the whole line, which holds while the line is still typing.
		Assert.StartsWith(Label(), "Time to see the neighbours.");
		Run("Jump 1 0.1", "wait 0.1");
		Assert.NotNull(GameObject.Find("Space Hint(Clone)"));
		Assert.False(Lines("Intro").dialogueDone);
		Run("Jump 1 0.1", "wait 0.1");
		Assert.Null(GameObject.Find("DialoguePrefab(Clone)"));
		Assert.True(Lines("Intro").dialogueDone);
	}

	[Fact]
	public void AutoScrollingDialogueIgnoresJumpAndAdvancesByItself()
	{
		Load("level1");
		// Started directly, with no click; the Jump that follows is expected to change nothing.
		Lines("Outro").InitiateDialogue();
		Run("Jump 1 0.1");
		Assert.NotEqual("Years went by.", Label());
		Run("wait 2");
		Assert.Equal("Years went by.", Label());
		Run("wait 1.5");
		Assert.Equal("Years went by.", Label());
		Run("wait 1");
		Assert.StartsWith(Label(), "The street stayed.");
		Run("wait 4");
		Assert.True(Lines("Outro").dialogueDone);
	}

	[Fact]
	public void HorizontalWalksThePlayerUntilInputIsDisabled()
	{
		PlayIntro();
		var input = Get<characterInput>("Player");
		// Sets the axis and runs frames by hand so the state can be read between frames.
		Input.axes["Horizontal"] = -1;
		Scene.Frame();
		Scene.Frame();
		Assert.Equal(PlayerState.Walking, input.currentState);
		Input.axes["Horizontal"] = 0;
		Scene.Frame();
		Assert.Equal(PlayerState.Idle, input.currentState);
		var x = At("Player").x;
		Assert.True(x < 0);
		input.DisableInput();
		Walk(1);
		Assert.Equal(x, At("Player").x);
	}

	[Fact]
	public void VerticalAtADoorVisitsTheHouseOnce()
	{
		PlayIntro();
		// 2.5 seconds at 4 units a second puts the player at x 10, on the first door.
		Walk(2.5f);
		Run("Vertical 1 0.1");
		var eventCam = Get<Camera>("House 1 Camera");
		var npc = Get<tk2dSpriteAnimator>("Neighbour 1");
		Assert.True(Get<houseChecker>("Player").houseVisited[0]);
		Assert.True(eventCam.enabled);
		Assert.Equal("Talk", npc.playing);
		// The half-second walk during the visit leaves the player at 10; the same walk after the
		// visit reaches 12.
		Walk(0.5f);
		Assert.Equal(10, At("Player").x, 1);
		Run("Jump 1 0.1");
		Assert.Equal("Idle", npc.playing);
		Run("Jump 1 0.1");
		Read(1);
		Assert.False(eventCam.enabled);
		Run("Vertical 1 0.1");
		Assert.False(eventCam.enabled);
		Walk(0.5f);
		Assert.Equal(12, At("Player").x, 1);
	}

	[Fact]
	public void DoorIgnoresVerticalDownAndAnyoneButThePlayer()
	{
		Load("level1");
		var player = GameObject.Find("Player");
		player.transform.position = new Vector3(10, 0, 0);
		Run("Vertical -1 0.1");
		Assert.False(Get<houseChecker>("Player").houseVisited[0]);
		player.transform.position = new Vector3(-10, 0, 0);
		// A second non-trigger collider with its own houseChecker. Its Awake runs inside
		// AddComponent and its Start on the next frame.
		var cat = new GameObject("Cat");
		cat.AddComponent<Collider>();
		var catChecker = cat.AddComponent<houseChecker>();
		cat.transform.position = new Vector3(10, 0, 0);
		Run("Vertical 1 0.1");
		Assert.False(catChecker.houseVisited[0]);
		Assert.False(Get<Camera>("House 1 Camera").enabled);
	}

	[Fact]
	public void TutorialShowsAtAnUnvisitedDoorOnly()
	{
		PlayIntro();
		var tutorial = Get<showEnteringTutorial>("Door 1").tutObject;
		Assert.False(tutorial.active);
		Walk(2.5f);
		Assert.True(tutorial.active);
		Walk(1);
		Assert.False(tutorial.active);
		Walk(-1);
		Assert.True(tutorial.active);
		Run("Vertical 1 0.1");
		Assert.False(tutorial.active);
	}

	[Fact]
	public void MonologueStartsOnceAfterItsHouseIsVisited()
	{
		PlayIntro();
		Walk(3.5f);
		Assert.False(Lines("Monologue 1").displayDialogue);
		Walk(-1);
		Run("Vertical 1 0.1");
		Read(2);
		Walk(1);
		Assert.True(Lines("Monologue 1").displayDialogue);
		Read(1);
		Walk(-1);
		Walk(1);
		Assert.False(Lines("Monologue 1").displayDialogue);
	}

	[Fact]
	public void MusicTriggerFadesMusic2InAndBackOut()
	{
		// The second pass adds one frame before the walk, and both passes must end with the same
		// volumes.
		foreach (var frameLater in new[] { false, true })
		{
			PlayIntro();
			if (frameLater) Scene.Frame();
			var music1 = Get<AudioSource>("Music 1");
			var music2 = Get<AudioSource>("Music 2");
			// 4.5 seconds puts the player near x 18.
			Walk(4.5f);
			Run("wait 5");
			Assert.False(music2.mute);
			Assert.Equal((1f, 0f), (music2.volume, music1.volume));
			Walk(-1);
			Walk(1);
			Run("wait 5");
			Assert.Equal((0f, 1f), (music2.volume, music1.volume));
		}
	}

	[Fact]
	public void VerticalInTheBackStreetMovesThePlayerTowardDepth250()
	{
		PlayIntro();
		// 6.75 seconds is 27 units.
		Walk(6.75f);
		Run("Vertical 1 0.5");
		Assert.InRange(At("Player").z, 1, 250);
	}

	[Fact]
	public void JumpAtTheSignStartsItsDialogue()
	{
		PlayIntro();
		Walk(1);
		Assert.False(Lines("Sign").displayDialogue);
		Run("Jump 1 0.1");
		Assert.True(Lines("Sign").displayDialogue);
		Run("wait 1", "Jump 1 0.1");
		Assert.False(Lines("Sign").displayDialogue);
		Run("Jump 1 0.1", "wait 1");
		Assert.Equal("Maple Street.", Label());
	}

	[Fact]
	public void StreetEndPlaysTheOutroAndCreditsThenRestarts()
	{
		PlayIntro();
		Walk(10.5f);
		// 10.5 seconds of walking would reach 42, so this range expects the player to stop near
		// 40.
		Assert.InRange(At("Player").x, 39, 40);
		Assert.Equal("Talk", Get<tk2dSpriteAnimator>("Stranger").playing);
		Read(1);
		var fade = Get<Renderer>("Fade").material;
		Run("wait 3");
		Assert.Equal(1, fade.color.a);
		Run("wait 5");
		Assert.True(Get<Camera>("Outro Camera").enabled);
		Run("wait 4");
		Assert.Equal(0, fade.color.a);
		Assert.True(Lines("Outro").displayDialogue);
		Run("wait 14");
		Assert.Equal(75, Get<Camera>("Main Camera").depth);
		Assert.Equal(1, fade.color.a);
		Assert.True(Get<TweenAlpha>("Credits").alpha > 0);
		Assert.True(Get<TweenAlpha>("ISR").alpha > 0);
		Run("wait 20");
		Assert.Equal(0, At("Player").x);
		Assert.NotNull(GameObject.Find("Start Button"));
	}

	[Fact]
	public void FadeOutBringsAlphaTo1AndFadeInTo0()
	{
		Load("level1");
		var fade = Get<fadeScript>("Fade");
		var art = Get<Renderer>("Fade").material;
		fade.FadeOut();
		Run("wait 1");
		// After 50 frames the alpha is expected halfway, to two decimal places.
		Assert.Equal(0.5, art.color.a, 2);
		Run("wait 2");
		Assert.Equal(1, art.color.a);
		fade.FadeIn();
		Run("wait 3");
		Assert.Equal(0, art.color.a);
	}

	[Fact]
	public void CameraFollowsThePlayerAndLayersScrollByDepth()
	{
		Load("level1");
		// Measured from the level load, before the Start Button is clicked.
		Run("wait 2.5");
		Assert.InRange(At("Outro Layer").x, 45, 49.25);
		PlayIntro();
		Walk(2);
		Run("wait 3");
		var cam = Get<Camera>("Main Camera");
		var seen = cam.WorldToViewportPoint(At("Player"));
		// Viewport 0.375 is (0.375 − 0.5) × 2 × 5 × 16/9 ≈ −2.22 units from the camera in x, and
		// 0.25 is (0.25 − 0.5) × 10 = −2.5 units in y.
		Assert.Equal(0.375, seen.x, 2);
		Assert.Equal(0.25, seen.y, 2);
		var x = cam.transform.position.x;
		// Each layer's x is the camera's x times its own factor: 0.1 for the farthest background
		// and the foreground, 0.6 for Background 6.
		Assert.Equal(x * 0.1, At("Background 1").x, 3);
		Assert.Equal(x * 0.6, At("Background 6").x, 3);
		Assert.Equal(18, At("Background 6").z);
		Assert.Equal(x * 0.1, At("Foreground").x, 3);
	}

	[Fact]
	public void SceneryMoves()
	{
		Load("level1");
		var intensities = new HashSet<float>();
		var copHeights = new HashSet<float>();
		// Fifty frames is one second of scenery. The light is expected to take exactly two
		// intensities and the cop two heights 0.02 apart.
		for (int i = 0; i < 50; i++)
		{
			Scene.Frame();
			intensities.Add(Get<Light>("Street Light").intensity);
			copHeights.Add(At("Cop").y);
		}
		Assert.Equal(new HashSet<float> { 0.8f, 1.35f }, intensities);
		Assert.Equal(new HashSet<float> { 0.5f, 0.5f - 0.02f }, copHeights);
		Assert.Equal(0.5, At("Clouds").x, 2);
		// Rotating the x axis by the wheel's rotation must lift it above 0.1, so the wheel has
		// turned.
		Assert.True((GameObject.Find("Wheel").transform.rotation * new Vector3(1, 0, 0)).y > 0.1f);
	}
}
