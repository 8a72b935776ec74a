// Stand-in for the vendor's client service, which cannot be had here: only the operations the
// project calls. The licence operation always refuses. SMS credits are 0 (unpaid) unless a test's
// own call to TopUpSMSCredits adds some, and a sent SMS is only recorded, for SentSMS to list;
// nothing is sent anywhere. State lives in memory until the stand-in restarts.
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml;

namespace ClientServiceStandIn
{
	[WebService(Namespace="http://www.vendor-services.example/webservices/")]
	[WebServiceBinding(Name="BeyondClientServiceSoap", Namespace="http://www.vendor-services.example/webservices/")]
	public class BeyondClientService : WebService
	{
		private const string Ns = "http://www.vendor-services.example/webservices/";

		private static readonly object sync = new object();
		private static readonly Dictionary<string, int> credits = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
		private static readonly List<string> sent = new List<string>();

		/// <summary>
		/// Always the refusal that the licence check recognises.
		/// </summary>
		[WebMethod]
		[SoapDocumentMethod(Ns + "CompanyAuthentication", RequestNamespace=Ns, ResponseNamespace=Ns, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public XmlNode CompanyAuthentication(string orgid, string userid, string organisationName, string serviceName)
		{
			return ASK.CompanyAuthentication.Authentication.UnAuthorisedXML(serviceName).DocumentElement;
		}

		[WebMethod]
		[SoapDocumentMethod(Ns + "GetShorthandList", RequestNamespace=Ns, ResponseNamespace=Ns, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public XmlNode GetShorthandList()
		{
			return WordList("GetShorthandList");
		}

		[WebMethod]
		[SoapDocumentMethod(Ns + "GetAliasNames", RequestNamespace=Ns, ResponseNamespace=Ns, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public XmlNode GetAliasNames()
		{
			return WordList("GetAliasNames");
		}

		[WebMethod]
		[SoapDocumentMethod(Ns + "GetIgnoredWordList", RequestNamespace=Ns, ResponseNamespace=Ns, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public XmlNode GetIgnoredWordList()
		{
			return WordList("GetIgnoredWordList");
		}

		private static XmlNode WordList(string name)
		{
			XmlDocument lists = new XmlDocument();
			lists.Load(HttpRuntime.AppDomainAppPath + "App_Data/wordlists.xml");
			return lists.DocumentElement.SelectSingleNode(name);
		}

		/// <summary>
		/// Registers the email with no credits; registering it again keeps its credits.
		/// </summary>
		[WebMethod]
		[SoapDocumentMethod(Ns + "ProcessSMSActivation", RequestNamespace=Ns, ResponseNamespace=Ns, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public bool ProcessSMSActivation(string sFirstname, string sLastname, string sCompany, string sEmail)
		{
			lock (sync)
			{
				if (sEmail == null || sEmail.IndexOf("@") < 0)
					return false;
				if (!credits.ContainsKey(sEmail))
					credits[sEmail] = 0;
				return true;
			}
		}

		/// <summary>
		/// -2 for an address without "@", -1 for one never activated, else its credits.
		/// </summary>
		[WebMethod]
		[SoapDocumentMethod(Ns + "CheckSMSBalance", RequestNamespace=Ns, ResponseNamespace=Ns, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public int CheckSMSBalance(string email)
		{
			lock (sync)
			{
				if (email == null || email.IndexOf("@") < 0)
					return -2;
				int balance;
				return credits.TryGetValue(email, out balance) ? balance : -1;
			}
		}

		/// <summary>
		/// Records the message; it is never sent anywhere.
		/// </summary>
		[WebMethod]
		[SoapDocumentMethod(Ns + "SendSMS", RequestNamespace=Ns, ResponseNamespace=Ns, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public bool SendSMS(string mobileNumber, string from, string message)
		{
			lock (sync)
			{
				sent.Add(mobileNumber + "|" + from + "|" + message);
				return true;
			}
		}

		/// <summary>
		/// For tests only: adds credits to an activated email and answers the new balance, or -1.
		/// </summary>
		[WebMethod]
		[SoapDocumentMethod(Ns + "TopUpSMSCredits", RequestNamespace=Ns, ResponseNamespace=Ns, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public int TopUpSMSCredits(string email, int amount)
		{
			lock (sync)
			{
				if (email == null || !credits.ContainsKey(email))
					return -1;
				credits[email] += amount;
				return credits[email];
			}
		}

		/// <summary>
		/// For tests only: every SMS recorded so far, as number|from|text.
		/// </summary>
		[WebMethod]
		[SoapDocumentMethod(Ns + "SentSMS", RequestNamespace=Ns, ResponseNamespace=Ns, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		public string[] SentSMS()
		{
			lock (sync)
			{
				return sent.ToArray();
			}
		}
	}
}
