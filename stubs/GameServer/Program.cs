// Game server stand-in: a plain HTTP server on 127.0.0.1 (localhost) that answers from a folder of JSON files (no game rules).
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace GameServer
{
	/// <summary>
	/// POST /&lt;area&gt;/&lt;name&gt;.php answers &lt;datadir&gt;/&lt;area&gt;/&lt;name&gt;.json (<c>{}</c> where there is none);
	/// other paths are files of &lt;datadir&gt;. Each request is printed on standard output. What it computes:
	/// the answers' server time (<c>server_time</c>) and the fame's last count (<c>latest_update_time</c>) are its own
	/// clock's, as a file can't hold "now"; so is a date written "now" or "now+&lt;seconds&gt;" in the data (plus the seconds).
	/// </summary>
	public static class Server
	{
		public static void Main(string[] args)
		{
			int port = args.Length > 0 ? int.Parse(args[0]) : 8642;
			string dataDir = args.Length > 1 ? args[1] : "stubs/GameServer/data";
			HttpListener listener = Start(port, dataDir);
			Console.WriteLine("game server stand-in: http://127.0.0.1:" + port + "/ data " + Path.GetFullPath(dataDir));
			Console.Out.Flush();
			Thread.Sleep(Timeout.Infinite);
			listener.Stop();
		}

		/// <summary>Starts listening on 127.0.0.1:port (also named localhost:port) and serving dataDir on a background thread.</summary>
		public static HttpListener Start(int port, string dataDir)
		{
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Prefixes.Add("http://localhost:" + port + "/");
			listener.Start();
			Thread thread = new Thread(() =>
			{
				while (listener.IsListening)
				{
					HttpListenerContext context;
					try { context = listener.GetContext(); }
					catch (Exception) { return; }
					try { Answer(context, dataDir); }
					catch (Exception e) { Console.WriteLine("  (" + e.Message + ")"); }
				}
			});
			thread.IsBackground = true;
			thread.Start();
			return listener;
		}

		static void Answer(HttpListenerContext context, string dataDir)
		{
			HttpListenerRequest request = context.Request;
			string body;
			using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
			{
				body = reader.ReadToEnd();
			}
			string path = Uri.UnescapeDataString(request.Url.AbsolutePath);
			lock (typeof(Server))
			{
				Console.WriteLine(request.HttpMethod + " " + request.Url.PathAndQuery + " " + body.Trim());
				Console.Out.Flush();
			}
			string file = Path.GetFullPath(Path.Combine(dataDir, path.TrimStart('/')));
			if (Directory.Exists(file)) file = Path.Combine(file, "index.html");
			byte[] answer = null;
			int status = 200;
			string type;
			if (request.HttpMethod == "POST" && path.EndsWith(".php"))
			{
				string json = Path.ChangeExtension(file, ".json");
				answer = Encoding.UTF8.GetBytes(Regex.Replace(Regex.Replace(File.Exists(json) ? File.ReadAllText(json) : "{}",
					"(\"(?:server_time|latest_update_time)\"\\s*:\\s*)\"[^\"]*\"", "$1\"" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "\""),
					"\"now(?:\\+(\\d+))?\"", m => "\"" + DateTime.Now.AddSeconds(m.Groups[1].Success ? int.Parse(m.Groups[1].Value) : 0).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "\""));
				type = "application/json; charset=utf-8";
			}
			else if (file.StartsWith(Path.GetFullPath(dataDir)) && File.Exists(file))
			{
				answer = File.ReadAllBytes(file);
				if (file.EndsWith(".json")) type = "application/json; charset=utf-8";
				else if (file.EndsWith(".txt")) type = "text/plain; charset=utf-8";
				else type = "text/html; charset=utf-8";
			}
			else
			{
				status = 404;
				answer = Encoding.UTF8.GetBytes("not found");
				type = "text/plain";
			}
			context.Response.StatusCode = status;
			context.Response.ContentType = type;
			context.Response.ContentLength64 = answer.Length;
			context.Response.OutputStream.Write(answer, 0, answer.Length);
			context.Response.Close();
		}
	}
}
