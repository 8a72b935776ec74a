/*
 * Tests the licence check, the refusal XML, SMS activation and the SMS page's helper methods
 * against the running client service and CRM. The SMS page is built directly and given its service
 * wrapper by reflection. Its private methods are then invoked by reflection, so no HTTP request or
 * Page_Load runs. Client-service state such as registrations, credits and sent messages persists
 * across these tests for the whole run of the stack.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Xml;
using ASK.CompanyAuthentication;
using ASK.WebServiceWrapper;
using Xunit;

namespace Suite.Tests
{
	/// <summary>
	/// The licence check and the SMS activation against the client service stand-in, which always
	/// refuses the licence and holds no credits until a test tops them up.
	/// </summary>
	[Collection("stack")]
	public class LicenceAndSmsTests
	{
		/// <summary>
		/// Calls a private method of the page, as its own handlers do.
		/// </summary>
		private static object Call(object page, string method, params object[] args)
		{
			// Looks up instance non-public methods by name only. An overloaded name is ambiguous
			// and throws, and an exception thrown by the method arrives wrapped in
			// TargetInvocationException.
			return page.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, args);
		}

		/// <summary>
		/// The SMS page with its services set as its Page_Load sets them.
		/// </summary>
		private static BeyondSms.SendSMS SmsPage(CrmWrapper wrapper)
		{
			BeyondSms.SendSMS page = new BeyondSms.SendSMS();
			// Sets the private serviceWrapper field that the page's methods read.
			typeof(BeyondSms.SendSMS).GetField("serviceWrapper", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, wrapper);
			return page;
		}

		[Fact]
		public void TheLicenceCheckRefusesWithoutListsAndWhenTheServiceCannotBeReached()
		{
			CrmWrapper wrapper = Stack.Wrapper();
			Hashtable lists = new Hashtable();

			Assert.False(Authentication.isAuthorised("BeyondNotes", wrapper.crmService, wrapper.clientService));
			// The overload with a ref Hashtable leaves it empty on refusal, so no word lists come
			// back.
			Assert.False(Authentication.isAuthorised("BeyondDuplicateCheck", wrapper.crmService, wrapper.clientService, ref lists));
			Assert.Empty(lists);

			// This wrapper is new for this test, so changing its Url affects no other test.
			// Nothing is expected to answer on port 9, so an unreachable service must give false
			// rather than throw.
			wrapper.clientService.Url = "http://127.0.0.1:9/BeyondWebService/BeyondClientService.asmx";
			Assert.False(Authentication.isAuthorised("BeyondSMS", wrapper.crmService, wrapper.clientService));
		}

		[Fact]
		public void TheRefusalIsAnElementNamedAfterTheProductWithAnError()
		{
			XmlDocument refusal = Authentication.UnAuthorisedXML("BeyondSMS");

			Assert.Equal("<BeyondSMS><Error>You are unauthorised to use this service.</Error></BeyondSMS>", refusal.OuterXml);
		}

		[Fact]
		public void ActivateRegistersTheCallingUsersEmailWithTheClientService()
		{
			CrmWrapper wrapper = Stack.Wrapper();
			string sam = "sam.okafor@northwind.example";
			// The balance is -1 for a well-formed address not yet registered and -2 for an invalid
			// one. After activation it is 0.
			Assert.Equal(-1, wrapper.clientService.CheckSMSBalance(sam));
			Assert.Equal(-2, wrapper.clientService.CheckSMSBalance("not-an-address"));

			// Authenticates as the given seeded user, so Activate registers that user's email.
			SMSActivation.Activate(wrapper.AuthenticateCRM(new Guid("5e000000-0000-0000-0000-000000000002")), wrapper.clientService);

			Assert.Equal(0, wrapper.clientService.CheckSMSBalance(sam));
		}

		[Fact]
		public void BehindTheCheckTheSmsPageFindsTheMobileSendsAndStillRefusesWithoutALicence()
		{
			CrmWrapper wrapper = Stack.Wrapper();
			BeyondSms.SendSMS page = SmsPage(wrapper);
			ClientServiceForTests client = new ClientServiceForTests();

			Assert.Equal("+61 (4) 1234-5678", Call(page, "GetContactMobileNumber", new Guid("c0000000-0000-0000-0000-000000000001")));
			// An unknown contact id gives an empty string rather than an exception.
			Assert.Equal(string.Empty, Call(page, "GetContactMobileNumber", Guid.NewGuid()));

			// SendAnSMS answers true, and the service records the message as number|email|text.
			Assert.True((bool)Call(page, "SendAnSMS", "+61412345678", "dana.reyes@northwind.example", "Parcel ready"));
			Assert.Contains("+61412345678|dana.reyes@northwind.example|Parcel ready", client.SentSMS());

			string email = (string)Call(page, "GetEmailAddress");
			Assert.Equal("dana.reyes@northwind.example", email);
			// Activation with the default CRM user registers the address GetEmailAddress returned.
			// Five credits are then topped up, yet CanSendSMS stays false because the licence is
			// still refused.
			SMSActivation.Activate(wrapper.crmService, wrapper.clientService);
			Assert.Equal(5, client.TopUpSMSCredits(email, 5));
			Assert.False((bool)Call(page, "CanSendSMS", email));
		}
	}
}
