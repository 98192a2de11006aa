using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>The game server stand-in on a free loopback port, with its data folder; its request log is kept.</summary>
	public sealed class ServerFixture : IDisposable
	{
		public readonly int Port;
		public readonly List<string> Requests = new List<string>();
		readonly Process process;

		public ServerFixture()
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			Port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			string dir = AppContext.BaseDirectory;
			var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, UseShellExecute = false };
			start.ArgumentList.Add(Path.Combine(dir, "GameServer.dll"));
			start.ArgumentList.Add(Port.ToString());
			start.ArgumentList.Add(Path.Combine(dir, "ServerData"));
			process = Process.Start(start);
			process.OutputDataReceived += (sender, e) => { if (e.Data != null) lock (Requests) Requests.Add(e.Data); };
			process.BeginOutputReadLine();
			Wait(() => { lock (Requests) return Requests.Count > 0; }, 20, false);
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
				File.WriteAllText(target, File.ReadAllText(file).Replace("127.0.0.1:8642", "127.0.0.1:" + Port));
			}
			return to;
		}

		public bool Asked(string path)
		{
			lock (Requests) return Requests.Any(r => r.StartsWith("POST ") && r.Split(' ')[1].EndsWith(path));
		}

		/// <summary>Runs frames (or sleeps) until the condition holds or the seconds run out.</summary>
		public static bool Wait(Func<bool> condition, int seconds, bool frames = true)
		{
			var clock = Stopwatch.StartNew();
			while (!condition())
			{
				if (clock.Elapsed.TotalSeconds > seconds) return false;
				if (frames) Player.Program.Frames(1);
				Thread.Sleep(10);
			}
			return true;
		}

		public void Dispose()
		{
			process.Kill();
			process.Dispose();
		}
	}

	public class BootTests : IClassFixture<ServerFixture>
	{
		readonly ServerFixture server;

		public BootTests(ServerFixture server)
		{
			this.server = server;
		}

		[Fact]
		public void BootWithNoSavedLoginReachesForceLogin()
		{
			string data = Path.Combine(Path.GetTempPath(), "tests-player-data-" + server.Port);
			if (Directory.Exists(data)) Directory.Delete(data, true);
			Player.Program.Boot(server.Resources(), data);

			Assert.True(ServerFixture.Wait(() => server.Asked("/admin_tools/force_login_world.php"), 60),
				"scene " + EngineHost.CurrentScene + "; requests: " + string.Join("\n", server.Requests));
			Assert.Equal("ForceLogin", EngineHost.CurrentScene);
			Assert.NotNull(UnityEngine.Object.FindObjectOfType<ForceLoginController>());
		}
	}
}
