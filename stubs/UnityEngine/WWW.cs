// Working stand-in for the Unity engine: WWW and WWWForm as real asynchronous HTTP requests, all sent to the loopback server named by GAME_SERVER (path and query kept); file:// URLs read the local file; Facebook and Twitter profile pictures come from their sign-in stand-ins.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> m_fields = new List<KeyValuePair<string, string>>();
		internal readonly List<(string field, byte[] data, string file, string mime)> m_files = new List<(string, byte[], string, string)>();

		public void AddField(string fieldName, string value) { m_fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }

		public void AddBinaryData(string fieldName, byte[] contents, string fileName = null, string mimeType = null)
		{
			m_files.Add((fieldName, contents ?? new byte[0], fileName ?? fieldName + ".dat", mimeType ?? "application/octet-stream"));
		}

		internal HttpContent Content()
		{
			if (m_files.Count == 0) return new FormUrlEncodedContent(m_fields);
			string boundary = "----StandInBoundary" + Guid.NewGuid().ToString("N");
			System.IO.MemoryStream body = new System.IO.MemoryStream();
			void Put(string t) { byte[] b = Encoding.UTF8.GetBytes(t); body.Write(b, 0, b.Length); }
			foreach (KeyValuePair<string, string> f in m_fields)
				Put("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + f.Key + "\"\r\n\r\n" + f.Value + "\r\n");
			foreach (var f in m_files)
			{
				Put("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + f.field + "\"; filename=\"" + f.file + "\"\r\nContent-Type: " + f.mime + "\r\n\r\n");
				body.Write(f.data, 0, f.data.Length);
				Put("\r\n");
			}
			Put("--" + boundary + "--\r\n");
			ByteArrayContent content = new ByteArrayContent(body.ToArray());
			content.Headers.TryAddWithoutValidation("Content-Type", "multipart/form-data; boundary=" + boundary);
			return content;
		}
	}

	public sealed class WWW : IDisposable
	{
		static readonly HttpClient s_http = new HttpClient(new SocketsHttpHandler { UseProxy = false, AllowAutoRedirect = false }) { Timeout = TimeSpan.FromSeconds(30) };
		static int s_pending;

		readonly CancellationTokenSource m_cancel = new CancellationTokenSource();
		volatile bool m_done;
		byte[] m_bytes = new byte[0];
		string m_error;

		public WWW(string url) : this(url, null) { }

		public WWW(string url, WWWForm form)
		{
			if (url != null && url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
			{
				try { m_bytes = System.IO.File.ReadAllBytes(System.IO.Path.GetFullPath(url.Substring(7))); }
				catch (Exception e) { m_error = e.Message; }
				m_done = true; return;
			}
			byte[] picture = SPFacebook.StandInPicture(url) ?? SPTwitter.StandInPicture(url);
			if (picture != null) { m_bytes = picture; m_done = true; return; }
			string target = Target(url, out string why);
			if (target == null) { m_error = why; m_done = true; return; }
			HttpRequestMessage req = new HttpRequestMessage(form == null ? HttpMethod.Get : HttpMethod.Post, target);
			if (form != null) req.Content = form.Content();
			Interlocked.Increment(ref s_pending);
			Task.Run(() => Send(req));
		}

		static string Target(string url, out string why)
		{
			why = null;
			string server = Environment.GetEnvironmentVariable("GAME_SERVER");
			if (string.IsNullOrEmpty(server)) { why = "GAME_SERVER is not set: no request made"; return null; }
			if (!Uri.TryCreate(server, UriKind.Absolute, out Uri s) || !(s.IsLoopback || (IPAddress.TryParse(s.Host, out IPAddress ip) && IPAddress.IsLoopback(ip))))
			{ why = "GAME_SERVER is not a loopback URL: no request made"; return null; }
			if (!Uri.TryCreate(url, UriKind.Absolute, out Uri u) || (u.Scheme != "http" && u.Scheme != "https")) { why = "Malformed URL: " + url; return null; }
			// Every http or https request goes to the GAME_SERVER host and keeps only the path and
			// query, while Unity's WWW contacts the host named in the URL.
			return s.GetLeftPart(UriPartial.Authority) + u.PathAndQuery;
		}

		async Task Send(HttpRequestMessage req)
		{
			try
			{
				using (HttpResponseMessage res = await s_http.SendAsync(req, m_cancel.Token))
				{
					m_bytes = await res.Content.ReadAsByteArrayAsync(m_cancel.Token);
					if (!res.IsSuccessStatusCode) m_error = (int)res.StatusCode + " " + res.ReasonPhrase;
				}
			}
			catch (Exception e) { m_error = e is OperationCanceledException ? "Request aborted or timed out" : e.Message; }
			finally { m_done = true; Interlocked.Decrement(ref s_pending); }
		}

		public bool isDone { get { return m_done; } }
		/// <summary>
		/// Progress jumps straight from 0 to 1 here, while Unity's WWW reports fractional download
		/// progress in between.
		/// </summary>
		public float progress { get { return m_done ? 1f : 0f; } }
		public string error { get { return m_done ? m_error : null; } }
		public byte[] bytes { get { return m_done ? m_bytes : new byte[0]; } }
		public string text { get { return m_done ? Encoding.UTF8.GetString(m_bytes) : ""; } }

		public Texture2D texture
		{
			get { Texture2D t = new Texture2D(2, 2); t.LoadImage(bytes); return t; }
		}

		public void LoadImageIntoTexture(Texture2D tex) { tex.LoadImage(bytes); }

		public void Dispose() { if (!m_done) m_cancel.Cancel(); }

		// For the Player and the tests: requests still in flight, and a wait until none is (false on timeout).
		public static int StandInPending { get { return Volatile.Read(ref s_pending); } }

		public static bool StandInWaitIdle(int timeoutMs)
		{
			DateTime end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
			while (StandInPending > 0) { if (DateTime.UtcNow > end) return false; Thread.Sleep(2); }
			return true;
		}
	}
}
