using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Text.Json.Nodes;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>The game server stand-in on a free loopback port, with its data folder; its request log is kept.</summary>
	public class ServerFixture : IDisposable
	{
		public readonly int Port;
		readonly List<string> requests = new List<string>();
		readonly ConcurrentQueue<string> printed = new ConcurrentQueue<string>();
		readonly Process process;
		static readonly HttpClient client = new HttpClient();
		int marksSent, marksRead;

		public ServerFixture() : this("ServerData")
		{
		}

		/// <summary>A server answering from a data folder of the tests' own (tests/data/..., copied beside the tests).</summary>
		protected ServerFixture(string dataFolder)
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			Port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			string dir = AppContext.BaseDirectory;
			var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, UseShellExecute = false };
			start.ArgumentList.Add(Path.Combine(dir, "GameServer.dll"));
			start.ArgumentList.Add(Port.ToString());
			start.ArgumentList.Add(Path.Combine(dir, dataFolder));
			process = Process.Start(start);
			process.OutputDataReceived += (sender, e) =>
			{
				if (e.Data == null) return;
				if (e.Data.StartsWith("GET /mark ")) Interlocked.Increment(ref marksRead);
				else printed.Enqueue(e.Data);
			};
			process.BeginOutputReadLine();
			Wait(() => !printed.IsEmpty, 20, false);
		}

		/// <summary>
		/// The server's request log, read up to every answer the game has had: the log comes on another thread, so a
		/// mark is asked and awaited (the server prints each request before it answers it, one after another).
		/// </summary>
		public List<string> Requests
		{
			get
			{
				client.GetAsync("http://127.0.0.1:" + Port + "/mark").Result.Dispose();
				int sent = ++marksSent;
				Assert.True(Wait(() => Volatile.Read(ref marksRead) >= sent, 30, false), "no mark in the server's log");
				string line;
				lock (requests) while (printed.TryDequeue(out line)) requests.Add(line);
				return requests;
			}
		}

		/// <summary>A copy of the player's Resources folder whose config points at this server.</summary>
		public string Resources()
		{
			string from = Path.Combine(AppContext.BaseDirectory, "Resources");
			string to = Path.Combine(Path.GetTempPath(), "tests-resources-" + Port);
			foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
			{
				string target = Path.Combine(to, Path.GetRelativePath(from, file));
				Directory.CreateDirectory(Path.GetDirectoryName(target));
				File.WriteAllText(target, File.ReadAllText(file).Replace("127.0.0.1:8642", "127.0.0.1:" + Port).Replace("localhost:8642", "localhost:" + Port));
			}
			return to;
		}

		public bool Asked(string path)
		{
			List<string> log = Requests;
			lock (log) return log.Any(r => r.StartsWith("POST ") && r.Split(' ')[1].EndsWith(path));
		}

		/// <summary>Boots the game with no saved data, as a new install does, and waits for the ForceLogin scene.</summary>
		public void Boot()
		{
			string data = Path.Combine(Path.GetTempPath(), "tests-player-data-" + Port);
			if (Directory.Exists(data)) Directory.Delete(data, true);
			// As a new start of the app, in a new process: no objects, no saved data in memory, no game model.
			EngineHost.Shutdown();
			if (EngineHost.DataPath != null) PlayerPrefs.DeleteAll();
			typeof(Solleren.TSS.Models.GameModel).GetField("_current", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			typeof(RecommendedAllianceController).GetField("eventController", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			lock (Requests) Requests.Clear();
			Player.Program.Boot(Resources(), data);
			Assert.True(Wait(() => EngineHost.CurrentScene == "ForceLogin" && Asked("/admin_tools/force_login_world.php"), 60),
				"scene " + EngineHost.CurrentScene);
		}

		/// <summary>
		/// Boots and logs in: at ForceLogin `tap loginButton` (the first world and user of
		/// the server's lists); the campaign page (shown when the login's campaign date is new) is closed with its panel's
		/// `tap closeButton`; waits for the City scene.
		/// </summary>
		public void LoginToCity()
		{
			Boot();
			// the world list's answer selects the world that the login enters
			Assert.True(Wait(() => !EZGUI.UIManager.InputLocked() && Solleren.TSS.Models.GameModel.Current.World != null, 30), "no world at ForceLogin");
			Run("tap loginButton");
			Assert.True(Wait(() => EngineHost.CurrentScene == "City" || (Shown("Campaign") && EngineHost.Find("closeButton") != null), 60), "scene " + EngineHost.CurrentScene);
			if (EngineHost.CurrentScene == "Campaign") Run("tap closeButton");
			Assert.True(Wait(() => Shown("City"), 60), "scene " + EngineHost.CurrentScene);
			Assert.NotNull(UnityEngine.Object.FindObjectOfType<CityController>());
		}

		/// <summary>
		/// Whether the scene is on and takes taps: its change is over (the scene told it is ready, the fade-in ended). An
		/// unlocked input alone is no sign: a scene just loaded has a new UIManager, which the fade locks from its next Update.
		/// </summary>
		public static bool Shown(string scene)
		{
			var game = Solleren.TSS.Models.GameModel.Current;
			return EngineHost.CurrentScene == scene && !EZGUI.UIManager.InputLocked() && !game.SceneChanger.IsAlreadyChanged && !game.Fader.IsFadeIn;
		}

		/// <summary>A player's command (tap, type, open, back, wait), as typed at the player's prompt.</summary>
		public void Run(string command)
		{
			Player.Program.Run(command);
		}

		/// <summary>
		/// Runs frames until the condition holds or the game's seconds (frames of EngineHost.FrameTime) run out, as the game
		/// goes on by frames however slowly a loaded machine runs them (without frames, the clock's seconds).
		/// </summary>
		public static bool Wait(Func<bool> condition, int seconds, bool frames = true)
		{
			var clock = Stopwatch.StartNew();
			for (int frame = 0; !condition(); frame++)
			{
				if (frames ? frame * EngineHost.FrameTime > seconds : clock.Elapsed.TotalSeconds > seconds) return false;
				if (frames) Player.Program.Frames(1);
				Thread.Sleep(10);
			}
			return true;
		}

		/// <summary>The shipped answer of a server data file (a path under ServerData), for a test to change.</summary>
		public static JsonNode Data(string path)
		{
			return JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "ServerData", path)));
		}

		/// <summary>Runs the body while the server stand-in answers each path with the given answer; the shipped files are put back after.</summary>
		public static void WithData(Action body, params (string path, JsonNode answer)[] answers)
		{
			var shipped = answers.Select(a => Path.Combine(AppContext.BaseDirectory, "ServerData", a.path)).ToDictionary(f => f, File.ReadAllText);
			try
			{
				foreach (var a in answers) File.WriteAllText(Path.Combine(AppContext.BaseDirectory, "ServerData", a.path), a.answer.ToJsonString());
				body();
			}
			finally
			{
				foreach (var file in shipped) File.WriteAllText(file.Key, file.Value);
			}
		}

		/// <summary>Runs body while a file of the server's data (the tests' copy) is changed; puts it back after.</summary>
		public static void WithData(string file, Action<LitJson.JsonData> change, Action body)
		{
			string path = Path.Combine(AppContext.BaseDirectory, "ServerData", file);
			string saved = File.ReadAllText(path);
			try
			{
				var data = LitJson.JsonMapper.ToObject(saved);
				change(data);
				File.WriteAllText(path, data.ToJson());
				body();
			}
			finally
			{
				File.WriteAllText(path, saved);
			}
		}

		public void Dispose()
		{
			process.Kill();
			process.Dispose();
		}
	}
}
