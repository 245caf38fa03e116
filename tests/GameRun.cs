// Test helper: each test starts the game as the host does, on a data folder of its own.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameRun : IDisposable
{
	protected readonly string data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
	protected readonly List<string> log = new List<string>();
	readonly Action<string> listener;

	protected GameRun()
	{
		Directory.CreateDirectory(data);
		Environment.SetEnvironmentVariable("GAME_DATA", data);
		listener = line => log.Add(line);
		Debug.logged += listener;
	}

	/// <summary>Starts the game as `dotnet run --project example` does, then runs the typed commands.</summary>
	protected void Start(params string[] commands) { Host.Start(); Run(commands); }
	/// <summary>The intro up to the next scene: the bar fills, Continue, the native interstitial that it brings closed with the back key, the load.</summary>
	protected static readonly string[] Intro = { "wait 13", "tap ContinueDugme", "wait 0.5", "key Escape", "wait 1" };
	protected void StartThroughIntro(params string[] commands) { Start(Intro); Run(commands); }

	/// <summary>Starts as a returning player: a first start goes through the intro into the tutorial and quits; the next opens the main scene.</summary>
	protected void StartMainScene(params string[] commands) { StartMainSceneWith(new string[0], commands); }

	/// <summary>As StartMainScene, with saved int values (key, value, ...) set before the second start.</summary>
	protected void StartMainSceneWith(string[] saved, params string[] commands)
	{
		Start(Intro);
		Run("quit");
		for (int i = 0; i < saved.Length; i += 2) PlayerPrefs.SetInt(saved[i], int.Parse(saved[i + 1]));
		PlayerPrefs.Save();
		Start(Intro);
		Run("wait 1");
		Run(commands);
	}

	protected void Run(params string[] commands) { foreach (string c in commands) Host.Execute(c); }
	protected bool Logged(string part) { return log.Exists(l => l.Contains(part)); }

	public void Dispose()
	{
		Debug.logged -= listener;
		Engine.Reset();
		Directory.Delete(data, true);
	}
}
