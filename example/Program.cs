using System;
using System.Globalization;
using System.IO;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// The example: in the Unity player's place it registers and loads the scene "Game", then runs one
/// command a line from standard input until its end, `quit`, or the game quits.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Commands.Start();
		Commands.Run(Console.In);
	}
}

public static class Commands
{
	public static void Start()
	{
		SceneManager.scenes["Game"] = GameScene.Build;
		Host.Load("Game");
	}

	public static void Run(TextReader input)
	{
		string line;
		while (!Host.quit && (line = input.ReadLine()) != null && line.Trim() != "quit")
		{
			if (line.Trim().Length == 0) continue;
			Console.WriteLine("> " + line.Trim());
			try { Do(line); }
			catch (FormatException) { Console.WriteLine("not a number: " + line.Trim()); }
		}
	}

	/// <summary>Runs one command; a line that names no active object, or no command, gets a short
	/// message and does nothing.</summary>
	public static void Do(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string arg = words.Length > 1 ? words[1] : null;
		switch (words[0])
		{
			case "wait":
				Host.Run(Number(arg));
				break;
			case "tap":
				Host.Tap(arg == null ? Screen.height / 2f : Number(arg));
				break;
			case "click":
				Click(arg);
				break;
			case "set":
				var slider = Find(arg, false)?.GetComponent<Slider>();
				if (slider == null) { Console.WriteLine("no slider named " + arg); return; }
				slider.value = Number(words.Length > 2 ? words[2] : null);
				Host.Frame();
				break;
			case "mic":
				Microphone.level = Number(arg);
				break;
			case "hit":
				GameObject a = Find(arg, true), b = Find(words.Length > 2 ? words[2] : "Flappy", true);
				if (a == null || b == null) { Console.WriteLine("nothing to hit: " + line.Trim()); return; }
				Host.Contact(a, b);
				Host.Frame();
				break;
			case "watch":
				if (!RewardBasedVideoAd.Instance.Watch()) { Console.WriteLine("no rewarded video is showing"); return; }
				Host.Frame();
				break;
			case "key" when arg == "escape":
				Host.Key(KeyCode.Escape);
				break;
			case "show":
				Show(arg ?? "");
				break;
			default:
				Console.WriteLine("no such command: " + line.Trim());
				break;
		}
	}

	static float Number(string text) => float.Parse(text ?? "", CultureInfo.InvariantCulture);

	/// <summary>The first active object with the name (a clone's "(Clone)" aside), or, for a
	/// contact, the first with a collider and that name or tag.</summary>
	static GameObject Find(string name, bool collider) =>
		Object.FindObjectsOfType<GameObject>().FirstOrDefault(g => collider
			? (g.name.Replace("(Clone)", "") == name || g.tag == name) && g.GetComponent<Collider2D>() != null
			: g.name.Replace("(Clone)", "") == name);

	static void Click(string name)
	{
		var g = Find(name, false);
		AnimatedButton button = g?.GetComponent<AnimatedButton>();
		Toggle toggle = g?.GetComponent<Toggle>();
		Host.StartScripts();
		if (button != null) button.OnPointerDown(new PointerEventData { button = PointerEventData.InputButton.Left });
		else if (toggle != null) toggle.isOn = true;
		else { Console.WriteLine("no button named " + name); return; }
		Host.Run(0.2f);
	}

	/// <summary>The game state, then a line for each active object whose name starts with the
	/// prefix: name, position, turn, and what its components show.</summary>
	static void Show(string prefix)
	{
		Console.WriteLine("state: " + GameStateManager.GameState);
		foreach (var g in Object.FindObjectsOfType<GameObject>().Where(g => g.name.StartsWith(prefix)))
		{
			float turn = g.transform.eulerAngles.z;
			var line = g.name + " " + g.transform.position + (turn != 0 ? " rot " + turn.ToString("F1") : "");
			foreach (var c in g.components)
				line += c switch
				{
					Text x => " text \"" + x.text + "\"",
					SpriteRenderer x => " sprite " + x.sprite?.name,
					Image x => " colour " + x.color,
					Toggle x => " toggle " + (x.isOn ? "on" : "off"),
					Slider x => " slider " + x.value,
					Animator x when x.TrueBools.Any() => " animator " + string.Join(",", x.TrueBools),
					Rigidbody2D x => " velocity " + x.velocity,
					_ => ""
				};
			Console.WriteLine(line);
		}
	}
}
