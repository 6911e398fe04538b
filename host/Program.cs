using System;
using System.Diagnostics;
using Elnotec;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: dotnet run --project host -- [--env Develop|Staging|Release|InReview ...]
/// [--server http://127.0.0.1:5080] [--seconds N] [--frames N] [--push-token T]. Runs the player loop until the game
/// quits, a bound is reached, or the commands given on standard input (Commands) have ended and
/// the last one is done; the game's log goes to the console.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		ServerEnvironment env = ServerEnvironment.Develop;
		string server = Environment.GetEnvironmentVariable("GAME_SERVER");
		double seconds = double.MaxValue;
		long frames = long.MaxValue;
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			switch (args[i])
			{
				case "--env": env = (ServerEnvironment)Enum.Parse(typeof(ServerEnvironment), args[i + 1], true); break;
				case "--server": server = args[i + 1]; break;
				case "--seconds": seconds = double.Parse(args[i + 1]); break;
				case "--frames": frames = long.Parse(args[i + 1]); break;
				case "--push-token": GameHost.SetPushToken(args[i + 1]); break;
				default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
			}
		}
		GameHost.Configure(string.IsNullOrEmpty(server) ? "http://127.0.0.1:5080" : server);
		GameHost.RegisterScenes();
		GameHost.RegisterMenuPrefabs();
		GameHost.RegisterPrefabContent();
		GameHost.CreateSceneManagers();
		GameHost.CreateStartup(env);
		Console.WriteLine("[host] start: " + env + ", server " + Environment.GetEnvironmentVariable("GAME_SERVER"));

		Commands.StartReading();
		Stopwatch clock = Stopwatch.StartNew();
		string scene = null;
		for (long frame = 0; frame < frames && clock.Elapsed.TotalSeconds < seconds && !EngineHost.QuitRequested && !Commands.Finished; frame++)
		{
			EngineHost.RunFrames(1);
			Commands.Step();
			string active = SceneManager.GetActiveScene().name;
			if (active != scene)
			{
				scene = active;
				Console.WriteLine("[host] scene: " + scene);
			}
		}
		Console.WriteLine("[host] stop after " + clock.Elapsed.TotalSeconds.ToString("0.0") + " s, scene " + scene + ", environment " + UserSession.CurrentEnvironment);
		return 0;
	}
}
