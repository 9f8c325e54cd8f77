using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;
using Object = UnityEngine.Object;

// The scripts and the engine stand-in keep static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A new session of the example in this process: the run's and the game's static state
/// as at a fresh start, the scene built as the example builds it, and what it prints.</summary>
static class Session
{
	public static StringWriter Output;

	public static void Start(params string[] lines)
	{
		Host.Reset();
		UnityPurchasing.Pays = false;
		GameStateManager.GameState = GameState.Intro;
		StartScreen.IsClicked = StartScreen.IsMute = StartScreen.IsRestarting = false;
		FlappyScript.IsTouching = FlappyScript.IsPlaying = false;
		SpawnerScript.IsOne = SpawnerScript1.IsTwo = MoneyManger.IsTakin = false;
		MoneyManger.Money = ScoreManagerScript.Score = 0;
		MicInput.MicLoudness = 0;
		Output = new StringWriter();
		Console.SetOut(Output);
		Commands.Start();
		Do(lines);
	}

	/// <summary>Touch mode, Play, and a tap a second later: the game is on.</summary>
	public static void Playing() => Start("click TouchButton", "click Play", "wait 1", "tap");

	public static void Do(params string[] lines)
	{
		foreach (var line in lines) Commands.Do(line);
	}

	/// <summary>Runs frames until the condition holds, a minute at most.</summary>
	public static void Until(Func<bool> condition)
	{
		for (int i = 0; i < 3000 && !condition(); i++) Host.Frame();
		Assert.True(condition());
	}

	public static GameObject Find(string name) => Object.FindObjectsOfType<GameObject>().FirstOrDefault(g => g.name == name);
	public static T Get<T>(string name) => Find(name).GetComponent<T>();
	public static string Text(string name) => Get<UnityEngine.UI.Text>(name).text;
	public static GameObject[] All(string name) => Object.FindObjectsOfType<GameObject>().Where(g => g.name == name).ToArray();
	public static bool Printed(string line, int from = 0) => Output.ToString().Substring(from).Split('\n').Any(l => l.TrimEnd() == line);
}
