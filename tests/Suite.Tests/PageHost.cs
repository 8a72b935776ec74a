using System;
using System.Collections.Specialized;
using System.IO;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.Hosting;

namespace Suite.Tests
{
	/// <summary>
	/// Runs a web app's real pages inside this process (ASP.NET's own application host), so that a
	/// test can hand the app what the licence check would have handed over, then drive the pages
	/// with postbacks as a browser does. The app's folder is copied with this assembly in its bin.
	/// </summary>
	public class PageHost : MarshalByRefObject
	{
		private string cookie = string.Empty;

		public static PageHost Create(string appFolder)
		{
			string dir = Path.Combine(Path.GetTempPath(), "pagehost-" + Guid.NewGuid().ToString("N")) + "/";
			Copy(Path.Combine(Stack.Top, appFolder), dir);
			string tests = AppDomain.CurrentDomain.BaseDirectory;
			foreach (string file in Directory.GetFiles(tests, "*.dll"))
			{
				string name = Path.GetFileName(file);
				if (name.StartsWith("xunit") || name == "Suite.Tests.dll")
					File.Copy(file, dir + "bin/" + name, true);
			}
			return (PageHost)ApplicationHost.CreateApplicationHost(typeof(PageHost), "/", dir);
		}

		private static void Copy(string from, string to)
		{
			Directory.CreateDirectory(to);
			foreach (string file in Directory.GetFiles(from))
				File.Copy(file, Path.Combine(to, Path.GetFileName(file)), true);
			foreach (string dir in Directory.GetDirectories(from))
			{
				if (Path.GetFileName(dir) != "obj")
					Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
			}
		}

		public override object InitializeLifetimeService()
		{
			return null;
		}

		/// <summary>
		/// Sets a static property of a type in the app, such as Duplication's word lists.
		/// </summary>
		public void SetStatic(string typeName, string property, string value)
		{
			Type type = Type.GetType(typeName, true);
			type.GetProperty(property, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).SetValue(null, value, null);
		}

		/// <summary>
		/// Requests a page, with the form fields posted when form is not null, and the session
		/// cookie of the earlier requests. Answers the status, the Location header and the body.
		/// </summary>
		public Reply Request(string page, string query, NameValueCollection form)
		{
			StringBuilder body = new StringBuilder();
			if (form != null)
			{
				foreach (string key in form.Keys)
					body.Append(body.Length == 0 ? "" : "&").Append(HttpUtility.UrlEncode(key)).Append('=').Append(HttpUtility.UrlEncode(form[key]));
			}
			StringWriter output = new StringWriter();
			Worker worker = new Worker(page, query, output, form == null ? null : Encoding.UTF8.GetBytes(body.ToString()), cookie);
			HttpRuntime.ProcessRequest(worker);
			if (worker.SessionCookie != null)
				cookie = worker.SessionCookie;

			Reply reply = new Reply();
			reply.Status = worker.Status;
			reply.Location = worker.Location;
			reply.Body = output.ToString();
			return reply;
		}

		[Serializable]
		public class Reply
		{
			public int Status;
			public string Location;
			public string Body;
		}

		private class Worker : SimpleWorkerRequest
		{
			private readonly byte[] posted;
			private readonly string cookie;
			public int Status = 200;
			public string Location;
			public string SessionCookie;

			public Worker(string page, string query, TextWriter output, byte[] posted, string cookie)
				: base(page, query, output)
			{
				this.posted = posted;
				this.cookie = cookie;
			}

			public override string GetHttpVerbName()
			{
				return posted == null ? "GET" : "POST";
			}

			public override string GetKnownRequestHeader(int index)
			{
				if (index == HeaderCookie)
					return cookie;
				if (posted != null && index == HeaderContentType)
					return "application/x-www-form-urlencoded";
				if (posted != null && index == HeaderContentLength)
					return posted.Length.ToString();
				return base.GetKnownRequestHeader(index);
			}

			public override byte[] GetPreloadedEntityBody()
			{
				return posted;
			}

			public override bool IsEntireEntityBodyIsPreloaded()
			{
				return posted != null;
			}

			public override void SendStatus(int statusCode, string statusDescription)
			{
				Status = statusCode;
			}

			public override void SendKnownResponseHeader(int index, string value)
			{
				if (index == HeaderLocation)
					Location = value;
				else if (index == HeaderSetCookie)
					Keep(value);
			}

			public override void SendUnknownResponseHeader(string name, string value)
			{
				if (string.Equals(name, "Location", StringComparison.OrdinalIgnoreCase))
					Location = value;
				else if (string.Equals(name, "Set-Cookie", StringComparison.OrdinalIgnoreCase))
					Keep(value);
			}

			private void Keep(string setCookie)
			{
				if (setCookie.StartsWith("ASP.NET_SessionId="))
					SessionCookie = setCookie.Split(';')[0];
			}
		}
	}
}
