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
	/// <summary>Starts as a returning player: a first start goes through the intro into the tutorial and quits; the next opens the main scene.</summary>
	protected void StartMainScene(params string[] commands)
	{
		Start(IntroToNextScene);
		Run("quit");
		Start(IntroToNextScene);
		Run("wait 1");
		Run(commands);
	}
	static readonly string[] IntroToNextScene = { "wait 13", "tap ContinueDugme", "wait 1" };

	protected void Run(params string[] commands) { foreach (string c in commands) Host.Execute(c); }
	protected bool Logged(string part) { return log.Exists(l => l.Contains(part)); }

	public void Dispose()
	{
		Debug.logged -= listener;
		Engine.Reset();
		Directory.Delete(data, true);
	}
}
