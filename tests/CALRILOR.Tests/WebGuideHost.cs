/*
 * Runs the web guide for a test class. The constructor blocks until index.aspx answers, request,
 * get and postBack then share one cookie container, and Dispose signals the host before removing
 * its install folder.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace CALRILOR.Tests
{
	/// <summary>
	/// The web guide started by its own start.sh on free local ports, with an install folder of
	/// its own, and a browser session (cookies) to talk to it.
	/// </summary>
	public class WebGuideHost : IDisposable
	{
		public readonly InstallFolder install = new InstallFolder();
		private readonly Process host;
		private readonly string baseUrl;
		private CookieContainer cookies = new CookieContainer();

		public WebGuideHost()
		{
			string root = AppDomain.CurrentDomain.BaseDirectory;
			while (!File.Exists(Path.Combine(root, "calrilor.sln"))) root = Path.GetDirectoryName(root);
			int port = freePort();
			baseUrl = "http://127.0.0.1:" + port + "/";
			ProcessStartInfo start = new ProcessStartInfo("sh", Path.Combine(root, "calrilor_web", "start.sh"));
			start.UseShellExecute = false;
			start.EnvironmentVariables["PORT"] = port.ToString();
			start.EnvironmentVariables["FASTCGI_PORT"] = freePort().ToString();
			host = Process.Start(start);
			// Polls up to 120 times with 500 ms pauses, at least a minute in all. Any
			// WebException, whether a refused connection or an error status, means try again.
			for (int i = 0; i < 120; i++)
			{
				try
				{
					get("index.aspx");
					return;
				}
				catch (WebException)
				{
					Thread.Sleep(500);
				}
			}
			throw new TimeoutException("the web guide did not start at " + baseUrl);
		}

		private static int freePort()
		{
			// Port 0 lets the system pick a free port, which is released at once so the host can
			// bind it.
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		public void newSession()
		{
			// A new container drops the server session, so choices made in an earlier test do not
			// carry over.
			cookies = new CookieContainer();
		}

		/// <summary>
		/// Sends form as an ASCII url-encoded POST body when given, else a GET. GetResponse throws
		/// WebException on an error status, and the caller disposes the response.
		/// </summary>
		public HttpWebResponse request(string path, string form)
		{
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(baseUrl + path);
			request.CookieContainer = cookies;
			request.Timeout = 60000;
			if (form != null)
			{
				request.Method = "POST";
				request.ContentType = "application/x-www-form-urlencoded";
				byte[] body = Encoding.ASCII.GetBytes(form);
				using (Stream stream = request.GetRequestStream()) stream.Write(body, 0, body.Length);
			}
			return (HttpWebResponse)request.GetResponse();
		}

		public string get(string path)
		{
			return text(path, null);
		}

		private string text(string path, string form)
		{
			using (HttpWebResponse response = request(path, form))
			using (StreamReader reader = new StreamReader(response.GetResponseStream()))
				return reader.ReadToEnd();
		}

		/// <summary>
		/// Posts a page's form back with its hidden fields and the given values, as the browser
		/// does when a control that posts back changes.
		/// </summary>
		public string postBack(string path, string page, string eventTarget, Hashtable values)
		{
			StringBuilder form = new StringBuilder("__EVENTTARGET=" + eventTarget + "&__EVENTARGUMENT=");
			// Copies each hidden '__' field whose attributes come in the pattern's order, escaping
			// its value. The event fields are skipped because the form already opens with them.
			// Keys from values go in unescaped.
			foreach (Match hidden in Regex.Matches(page, "<input type=\"hidden\" name=\"(__\\w+)\" id=\"\\w+\" value=\"([^\"]*)\""))
				if (hidden.Groups[1].Value != "__EVENTTARGET" && hidden.Groups[1].Value != "__EVENTARGUMENT")
					form.Append("&" + hidden.Groups[1].Value + "=" + Uri.EscapeDataString(hidden.Groups[2].Value));
			foreach (DictionaryEntry value in values)
				form.Append("&" + value.Key + "=" + Uri.EscapeDataString((string)value.Value));
			return text(path, form.ToString());
		}

		public void Dispose()
		{
			// Waits for kill to finish, then up to ten seconds for the host to exit.
			Process.Start("kill", "-TERM " + host.Id).WaitForExit();
			host.WaitForExit(10000);
			install.Dispose();
		}
	}
}
