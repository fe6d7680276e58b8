/*
 * Turns text lines into host input and frames, then prints the state of each scene object in list
 * order: enabled texts, enabled buttons with their screen rects, enabled sprites with positions,
 * and playing music.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Does the host's part: loads scene LEVEL, reads one command a line from standard input and
/// prints the screen after each.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Start(args.Length > 0 ? int.Parse(args[0]) : 0);
		Show();
		string line;
		while (!Host.QuitAsked && (line = Console.ReadLine()) != null)
		{
			Command(line);
			Show();
		}
	}

	/// <summary>
	/// Reset clears saved ints and the time scale left by any earlier run; SceneBuilder must be set
	/// before Load, which calls it.
	/// </summary>
	public static void Start(int level)
	{
		Host.Reset();
		Host.SceneBuilder = Scenes.Build;
		Host.Load(level);
	}

	/// <summary>
	/// Invariant culture, so 0.5 parses the same under any machine locale.
	/// </summary>
	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	public static void Command(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		switch (w[0])
		{
			// wait 1.5 runs Round(1.5 × 60) = 90 frames.
			case "wait": Host.Run(Number(w[1])); break;
			case "tap":
				// Taps the centre of the named button: rect (540, 100, 200, 100) gives (640, 150),
				// then one ended touch and one frame.
				Rect r = GameObject.Find(w[1]).GetComponent<GUITexture>().ScreenRect();
				Host.Touch(new Vector2(r.x + r.width / 2, r.y + r.height / 2), TouchPhase.Ended);
				Host.Frame();
				break;
			case "key":
				Host.Key(Enum.Parse<KeyCode>(w[1]), true);
				Host.Frame();
				break;
			case "hold":
				KeyCode k = Enum.Parse<KeyCode>(w[1]);
				// hold K 0.5 runs 30 frames, with the key held on each but marked pressed only on
				// the first.
				for (int i = 0; i < Math.Round(Number(w[2]) * 60); i++) { Host.Key(k, i == 0); Host.Frame(); }
				break;
			case "focus": Host.Focus(w[1] == "on"); break;
			case "screen": Host.SetScreen(int.Parse(w[1]), int.Parse(w[2])); Host.Frame(); break;
			default: Console.WriteLine("commands: wait S, tap NAME, key K, hold K S, focus off|on, screen W H"); break;
		}
	}

	static void Show()
	{
		Console.WriteLine("level " + Application.loadedLevel);
		foreach (GameObject o in Host.Objects)
		{
			GUIText text = o.GetComponent<GUIText>();
			GUITexture button = o.GetComponent<GUITexture>();
			SpriteRenderer sprite = o.GetComponent<SpriteRenderer>();
			AudioSource music = o.GetComponent<AudioSource>();
			if (text != null && text.enabled) Console.WriteLine("text " + o.name + ": " + text.text);
			if (button != null && button.enabled)
			{
				Rect r = button.ScreenRect();
				Console.WriteLine(FormattableString.Invariant($"button {o.name} {r.x:0} {r.y:0} {r.width:0} {r.height:0}"));
			}
			if (sprite != null && sprite.enabled)
				Console.WriteLine(FormattableString.Invariant($"sprite {o.name} {o.transform.position.x:0.0} {o.transform.position.y:0.0}"));
			if (music != null && music.isPlaying) Console.WriteLine("music " + o.name);
		}
	}
}
