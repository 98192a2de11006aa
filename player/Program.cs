using System;
using System.Globalization;
using System.IO;
using UnityEngine;

namespace Player
{
	/// <summary>
	/// The host's part: starts the engine stand-in on the boot scene, as a device does, and reads commands on
	/// standard input: tap &lt;object&gt;, drag &lt;object&gt; &lt;object or x,y&gt;, type &lt;object&gt; &lt;text&gt;, open &lt;url&gt;, back,
	/// wait &lt;frames&gt;, screen, quit.
	/// </summary>
	public static class Program
	{
		/// <summary>Frames run after each command.</summary>
		const int FramesPerCommand = 30;

		public static void Main(string[] args)
		{
			string dataPath = "player-data";
			for (int i = 0; i + 1 < args.Length; i++)
			{
				if (args[i] == "--data") dataPath = args[i + 1];
			}
			Boot(Path.Combine(AppContext.BaseDirectory, "Resources"), dataPath);
			Frames(FramesPerCommand);
			string line;
			while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null && Run(line))
			{
			}
		}

		/// <summary>Sets the engine's folders and scene table and loads the boot scene.</summary>
		public static void Boot(string resourcesPath, string dataPath)
		{
			Directory.CreateDirectory(dataPath);
			EngineHost.ResourcesPath = resourcesPath;
			EngineHost.DataPath = Path.GetFullPath(dataPath);
			EngineHost.Scenes = SceneTable.Build();
			EngineHost.LoadScene(SceneTable.BootScene);
		}

		/// <summary>Runs one command line; false on quit.</summary>
		public static bool Run(string line)
		{
			string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) return true;
			string rest = words.Length > 1 ? words[1].Trim() : string.Empty;
			int frames = FramesPerCommand;
			try
			{
				switch (words[0])
				{
					case "tap":
						// a name (it may hold spaces), or a name and a text that the object shows: a tap on that text
						int at = rest.Length;
						while (EngineHost.Find(rest.Substring(0, at)) == null && (at = rest.LastIndexOf(' ', at - 1)) > 0) ;
						if (at <= 0 || at == rest.Length) EngineHost.Tap(Find(rest));
						else if (!EngineHost.Tap(Find(rest.Substring(0, at)), rest.Substring(at + 1))) throw new ArgumentException(rest.Substring(0, at) + " shows no " + rest.Substring(at + 1));
						break;
					case "drag":
						// names may hold spaces: the first split into an active object and a point or another active object
						int cut = rest.IndexOf(' ');
						while (cut > 0 && rest.IndexOf(' ', cut + 1) > 0 && (EngineHost.Find(rest.Substring(0, cut)) == null
							|| (!rest.Substring(cut + 1).Contains(',') && EngineHost.Find(rest.Substring(cut + 1).Trim()) == null))) cut = rest.IndexOf(' ', cut + 1);
						Drag(Find(cut > 0 ? rest.Substring(0, cut) : rest), cut > 0 ? rest.Substring(cut + 1).Trim() : string.Empty);
						break;
					case "type":
						string[] parts = rest.Split(new[] { ' ' }, 2);
						EngineHost.Type(Find(parts[0]), parts.Length > 1 ? parts[1] : string.Empty);
						break;
					case "open":
						UniWebView.HostOpen(rest);
						break;
					case "back":
						EngineHost.PressKey(KeyCode.Escape);
						break;
					case "wait":
						frames = int.Parse(rest);
						break;
					case "screen":
						Console.WriteLine(EngineHost.Screen());
						frames = 0;
						break;
					case "quit":
						return false;
					default:
						Console.WriteLine("commands: tap <object> [text], drag <object> <object or x,y>, type <object> <text>, open <url>, back, wait <frames>, screen, quit");
						frames = 0;
						break;
				}
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
			}
			Frames(frames);
			// as a user waits for the screen to settle: frames run on while the game's requests are answered
			for (int i = 0, idle = 0; frames > 0 && idle < 3 && i < 600; i++, idle = EngineHost.RequestsInFlight > 0 ? 0 : idle + 1) Frames(1);
			return true;
		}

		/// <summary>Runs frames (each waits for the answers to requests in flight), and tells of a scene change.</summary>
		public static void Frames(int n)
		{
			string scene = EngineHost.CurrentScene;
			for (int i = 0; i < n; i++)
			{
				try { EngineHost.Frame(); }
				catch (Exception e) { Console.WriteLine(e); }
			}
			if (EngineHost.CurrentScene != scene) Console.WriteLine("scene " + EngineHost.CurrentScene);
		}

		/// <summary>A finger pressed on the object and lifted over another object, or at a point of the screen ("x,y" in pixels).</summary>
		static void Drag(GameObject from, string to)
		{
			string[] xy = to.Split(',');
			float x, y;
			if (xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x) && float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
				EngineHost.Drag(from, new Vector3(x, y, 0f), null);
			else
			{
				GameObject over = Find(to);
				EngineHost.Drag(from, EngineHost.ScreenPoint(over), over);
			}
		}

		static GameObject Find(string name)
		{
			GameObject go = EngineHost.Find(name);
			if (go == null) throw new ArgumentException("no active object " + name);
			return go;
		}
	}
}
