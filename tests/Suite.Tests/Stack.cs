using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web.Services;
using System.Web.Services.Protocols;
using ASK.WebServiceWrapper;
using Xunit;

namespace Suite.Tests
{
	/// <summary>
	/// Starts the web apps and the stand-ins with start.sh, as a user would, for the tests of one
	/// run, and stops them afterwards. The stand-ins start from their seed data every run.
	/// </summary>
	public class Stack : IDisposable
	{
		public const string Base = "http://127.0.0.1:8091";
		public const string CrmUrl = Base + "/mscrmservices/2006/crmservice.asmx";
		public const string MetaUrl = Base + "/mscrmservices/2006/MetadataService.asmx";
		public const string ClientUrl = Base + "/BeyondWebService/BeyondClientService.asmx";
		public static readonly string Top = FindTop();

		private readonly Process start;

		public Stack()
		{
			ProcessStartInfo info = new ProcessStartInfo("bash", "\"" + Path.Combine(Top, "start.sh") + "\"");
			info.UseShellExecute = false;
			info.EnvironmentVariables["NO_BUILD"] = "1";
			start = Process.Start(info);
			DateTime until = DateTime.Now.AddSeconds(90);
			while (true)
			{
				try
				{
					Get("/mscrmservices/2006/crmservice.asmx");
					Get("/BeyondWebService/BeyondClientService.asmx");
					break;
				}
				catch (WebException)
				{
					if (DateTime.Now > until || start.HasExited)
						throw new InvalidOperationException("start.sh did not serve the stand-ins.");
					Thread.Sleep(500);
				}
			}
		}

		public void Dispose()
		{
			Process.Start("kill", "-TERM " + start.Id).WaitForExit();
			start.WaitForExit(20000);
		}

		private static string FindTop()
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			while (!File.Exists(Path.Combine(dir, "Suite.sln")))
				dir = Path.GetDirectoryName(dir.TrimEnd('/'));
			return dir;
		}

		/// <summary>
		/// The body of a page served by the stack; an error status throws.
		/// </summary>
		public static string Get(string path)
		{
			using (WebClient client = new WebClient())
			{
				return client.DownloadString(Base + path);
			}
		}

		public static CrmWrapper Wrapper()
		{
			CrmWrapper wrapper = new CrmWrapper();
			wrapper.CRMUrl = CrmUrl;
			wrapper.MetaCrmUrl = MetaUrl;
			wrapper.WSUrl = ClientUrl;
			wrapper.crmService = wrapper.AuthenticateCRM();
			wrapper.metaService = wrapper.AuthenticateMetadataCRM();
			wrapper.clientService = new ASK.WebServiceWrapper.ClientService.BeyondClientService();
			wrapper.clientService.Url = ClientUrl;
			return wrapper;
		}

		/// <summary>
		/// The value of the named input in a rendered page, or null.
		/// </summary>
		public static string InputValue(string html, string name)
		{
			Match match = Regex.Match(html, "<input[^>]*name=\"" + Regex.Escape(name) + "\"[^>]*>");
			if (!match.Success)
				return null;
			Match value = Regex.Match(match.Value, "value=\"([^\"]*)\"");
			return value.Success ? System.Web.HttpUtility.HtmlDecode(value.Groups[1].Value) : string.Empty;
		}
	}

	[CollectionDefinition("stack")]
	public class StackCollection : ICollectionFixture<Stack>
	{
	}

	/// <summary>
	/// The stand-in's operations that only tests call.
	/// </summary>
	[WebServiceBinding(Name="BeyondClientServiceSoap", Namespace=Ns)]
	public class ClientServiceForTests : SoapHttpClientProtocol
	{
		private const string Ns = "http://www.vendor-services.example/webservices/";

		public ClientServiceForTests()
		{
			Url = Stack.ClientUrl;
		}

		[SoapDocumentMethod(Ns + "TopUpSMSCredits", RequestNamespace=Ns, ResponseNamespace=Ns)]
		public int TopUpSMSCredits(string email, int amount)
		{
			return (int)Invoke("TopUpSMSCredits", new object[] { email, amount })[0];
		}

		[SoapDocumentMethod(Ns + "SentSMS", RequestNamespace=Ns, ResponseNamespace=Ns)]
		public string[] SentSMS()
		{
			return (string[])Invoke("SentSMS", new object[0])[0];
		}
	}
}
