// Stand-in for Unity's WWW and WWWForm: real HTTP through HttpClient on a background task; WWW_HOST_<host> (dots and dashes as underscores) sends a host's requests to the address it names. While a request is out, frames keep the clock's pace (Engine.Frame).
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
		volatile bool done;
		/// <summary>Requests sent and not yet answered.</summary>
		internal static int pending;
		public string url { get; private set; }
		public bool isDone { get { return done; } }
		public string error { get; private set; }
		public byte[] bytes { get; private set; } = new byte[0];
		public string text { get { return Encoding.UTF8.GetString(bytes); } }
		public string data { get { return text; } }

		public WWW(string url) : this(url, null, null) { }
		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			this.url = url;
			Dictionary<string, string> sent = headers == null ? null : new Dictionary<string, string>(headers);
			Interlocked.Increment(ref pending);
			Task.Run(() => Send(postData, sent));
		}

		void Send(byte[] postData, Dictionary<string, string> headers)
		{
			try
			{
				using HttpRequestMessage request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, Redirect(url));
				if (postData != null) request.Content = new ByteArrayContent(postData);
				if (headers != null)
					foreach (var h in headers)
						if (request.Content != null && h.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase)) request.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
						else request.Headers.TryAddWithoutValidation(h.Key, h.Value);
				using HttpResponseMessage response = client.Send(request);
				bytes = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
				if ((int)response.StatusCode >= 400) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (HttpRequestException e)
			{
				error = e.HttpRequestError == HttpRequestError.NameResolutionError ? "Cannot resolve destination host"
					: e.HttpRequestError == HttpRequestError.ConnectionError ? "Cannot connect to destination host" : e.Message;
			}
			catch (TaskCanceledException) { error = "Request timeout"; }
			catch (Exception e) { error = e.Message; }
			done = true;
			Interlocked.Decrement(ref pending);
		}

		static Uri Redirect(string url)
		{
			Uri uri = new Uri(url);
			string to = Environment.GetEnvironmentVariable("WWW_HOST_" + uri.Host.Replace('.', '_').Replace('-', '_'));
			if (string.IsNullOrEmpty(to)) return uri;
			Uri target = new Uri(to);
			return new UriBuilder(uri) { Scheme = target.Scheme, Host = target.Host, Port = target.Port }.Uri;
		}

		/// <summary>
		/// This does nothing, so a request in flight still finishes and fills bytes and error,
		/// unlike Unity, whose Dispose stops the download.
		/// </summary>
		public void Dispose() { }
	}

	public class WWWForm
	{
		readonly List<string> fields = new List<string>();
		public void AddField(string fieldName, string value) { fields.Add(Uri.EscapeDataString(fieldName) + "=" + Uri.EscapeDataString(value ?? "")); }
		public byte[] data { get { return Encoding.UTF8.GetBytes(string.Join("&", fields)); } }
		/// A new dictionary on each read, as Unity's: what a caller writes into it is not kept.
		public Dictionary<string, string> headers { get { return new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } }; } }
	}
}
