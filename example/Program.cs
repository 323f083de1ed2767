// Does the Unity player's part: registers the game's two levels, loads the title, then runs frames for each
// command read from standard input and prints the screen. The player's log (print) goes to standard error.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Host
{
	public static void Main()
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Levels.Register();
		Application.LoadLevel("title");
		Frames(0);
		Console.WriteLine(Screen());
		for (string line; (line = Console.ReadLine()) != null;)
			Console.WriteLine(Command(line) ? Screen() : "? " + line + " (click NAME, Horizontal|Vertical|Jump VALUE SECONDS, wait SECONDS)");
	}

	// click NAME: NGUI's OnClick on the active object of that name; AXIS VALUE SECONDS: holds the axis, then lets it go;
	// wait SECONDS: frames with nothing held. False for a line it can't read.
	public static bool Command(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length > 1 && words[0] == "click")
		{
			var target = GameObject.Find(string.Join(" ", words.Skip(1)));
			if (target == null) return false;
			target.SendMessage("OnClick");
			Frames(0);
			return true;
		}
		if (words.Length == 2 && words[0] == "wait" && Number(words[1], out var wait))
		{
			Frames(wait);
			return true;
		}
		if (words.Length == 3 && new[] { "Horizontal", "Vertical", "Jump" }.Contains(words[0])
			&& Number(words[1], out var value) && Number(words[2], out var seconds))
		{
			Input.axes[words[0]] = value;
			Frames(seconds);
			Input.axes[words[0]] = 0;
			Frames(0);
			return true;
		}
		return false;
	}

	static bool Number(string word, out float value) => float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);

	// at least one frame
	static void Frames(float seconds)
	{
		for (int i = 0; i < Math.Max(1, (int)Math.Round(seconds / Time.deltaTime)); i++) Scene.Frame();
	}

	// the level and the time, the enabled cameras (the last is drawn on top), and each active object
	public static string Screen()
	{
		var active = Scene.objects.Where(o => o.active).ToList();
		var cameras = active.Select(o => o.GetComponent(typeof(Camera)) as Camera).Where(c => c != null && c.enabled).OrderBy(c => c.depth);
		var screen = new StringBuilder($"== {Application.loadedLevelName} at {Time.time:0.00}s; cameras: {string.Join(", ", cameras.Select(c => c.name))}");
		foreach (var o in active)
		{
			var at = o.transform.position;
			screen.Append($"\n{o.name} ({at.x:0.##}, {at.y:0.##}, {at.z:0.##})");
			if (o.GetComponent(typeof(UILabel)) is UILabel label) screen.Append($" label \"{label.text}\"");
			if (o.GetComponent(typeof(Light)) is Light light) screen.Append($" light {light.intensity:0.##}");
			if (o.GetComponent(typeof(Renderer)) is Renderer art) screen.Append($" alpha {art.material.color.a:0.##}");
			if (o.GetComponent(typeof(AudioSource)) is AudioSource audio)
				screen.Append($" audio {(audio.isPlaying ? "playing" : "stopped")}{(audio.mute ? " muted" : "")} volume {audio.volume:0.##}");
			if (o.GetComponent(typeof(tk2dSpriteAnimator)) is tk2dSpriteAnimator animator) screen.Append($" clip {animator.playing}");
			if (o.GetComponent(typeof(TweenAlpha)) is TweenAlpha tween) screen.Append($" tween alpha {tween.alpha:0.##}");
		}
		return screen.ToString();
	}
}
