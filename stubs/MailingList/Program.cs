// Stand-in for the game's web services: POST /subscribe (EmailSubscription's form) stores the subscriber; GET /apis/... (jsonTest) lists them as JSON.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Web;

static class Program {
	// One subscriber a line, tab-separated: name, email, list (the game's language list), game.
	static string file;

	static int Main(string[] args) {
		if (args.Length < 1 || !int.TryParse(args[0], out int port)) {
			Console.Error.WriteLine("usage: MailingList PORT [FILE]");
			return 2;
		}
		file = args.Length > 1 ? args[1] : "subscribers.txt";
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		Console.WriteLine("Mailing list server on http://127.0.0.1:" + port + "/, subscribers in " + Path.GetFullPath(file));
		while (true) {
			HttpListenerContext c = listener.GetContext();
			try {
				Handle(c.Request, c.Response);
			} catch (Exception e) {
				Console.Error.WriteLine(e.Message);
				c.Response.StatusCode = 500;
			}
			c.Response.Close();
		}
	}

	static void Handle(HttpListenerRequest req, HttpListenerResponse res) {
		string path = req.Url.AbsolutePath;
		Console.WriteLine(req.HttpMethod + " " + path);
		if (req.HttpMethod == "POST" && path == "/subscribe") {
			string body;
			using (StreamReader r = new StreamReader(req.InputStream, Encoding.UTF8)) body = r.ReadToEnd();
			// WWWForm.data is application/x-www-form-urlencoded: name, email, Igrica, list.
			var form = HttpUtility.ParseQueryString(body);
			string name = form["name"] ?? "", email = form["email"] ?? "";
			string[] row = { name, email, form["list"] ?? "", form["Igrica"] ?? "" };
			for (int i = 0; i < row.Length; i++) row[i] = row[i].Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' ');
			File.AppendAllText(file, string.Join("\t", row) + "\n");
			Console.WriteLine("subscribed " + name + " <" + email + "> to " + row[2]);
			Write(res, 200, JsonSerializer.Serialize(new { result = "subscribed", name = name, email = email, list = row[2] }));
		} else if (req.HttpMethod == "GET" && path.StartsWith("/apis/")) {
			var list = new List<Dictionary<string, string>>();
			if (File.Exists(file)) {
				foreach (string line in File.ReadAllLines(file)) {
					string[] p = line.Split('\t');
					if (p.Length < 3) continue;
					list.Add(new Dictionary<string, string> { { "name", p[0] }, { "email", p[1] }, { "language", p[2] } });
				}
			}
			Write(res, 200, JsonSerializer.Serialize(new { result = list }));
		} else {
			Write(res, 404, "{\"error\":\"not found\"}");
		}
	}

	static void Write(HttpListenerResponse res, int status, string json) {
		byte[] b = Encoding.UTF8.GetBytes(json);
		res.StatusCode = status;
		res.ContentType = "application/json; charset=utf-8";
		res.ContentLength64 = b.Length;
		res.OutputStream.Write(b, 0, b.Length);
	}
}
