/*
 * Requests the apps' pages over HTTP from the stack that start.sh serves, and checks what a
 * browser receives. That covers the licensed pages' refusals, the duplicate-check forms, the
 * auto-search cookie, query values echoed HTML-encoded, and the contact list. The postback takes
 * its view state and event validation from a GET's HTML. It goes through WebClient, so no session
 * ties the requests together.
 */
using System;
using System.Net;
using Xunit;

namespace Suite.Tests
{
	/// <summary>
	/// Every page as the start command serves it, requested as a browser would.
	/// </summary>
	[Collection("stack")]
	public class ServedPagesTests
	{
		[Fact]
		public void TheLicensedPagesAnswerWithTheirRefusal()
		{
			// The notes page writes only the refusal XML and none of the account's notes.
			string notes = Stack.Get("/BeyondNotes/ShowNotes.aspx?type=1&typename=account&id=a0000000-0000-0000-0000-00000000000e");
			Assert.StartsWith("<BeyondNotes><Error>You are unauthorised to use this service.</Error></BeyondNotes>", notes);
			Assert.DoesNotContain("Credit terms agreed", notes);

			string sms = Stack.Get("/BeyondSms/SendSMS.aspx?oId=c0000000-0000-0000-0000-000000000001");
			// The SMS page still renders, with the credits label showing the refusal and the
			// number box and Send button disabled. Its counter script is still present.
			Assert.Contains("<span id=\"lblCredits\">You are not authorised to use this module.</span>", sms);
			Assert.Matches("<input[^>]*disabled=\"disabled\"[^>]*id=\"txtMobileNumber\"", sms);
			Assert.Matches("<input[^>]*disabled=\"disabled\"[^>]*id=\"btnSend\"", sms);
			Assert.Contains("function smsCounter(", sms);
		}

		[Fact]
		public void TheDuplicateCheckPagesRenderTheirForms()
		{
			string search = Stack.Get("/BeyondDuplicateCheck3/Default.aspx");
			Assert.Contains("name=\"txtSearchTerms\"", search);
			Assert.Contains("id=\"btnSearch\"", search);

			string scan = Stack.Get("/BeyondDuplicateCheck3/DuplicateItems.aspx");
			// The scan form starts at 1, with its button labelled Start.
			Assert.Equal("1", Stack.InputValue(scan, "txtMin"));
			Assert.Equal("Start", Stack.InputValue(scan, "btnAJAXNext"));
		}

		[Fact]
		public void TickingAutoSearchSetsItsCookie()
		{
			string form = Stack.Get("/BeyondDuplicateCheck3/Default.aspx");
			using (WebClient client = new WebClient())
			{
				System.Collections.Specialized.NameValueCollection fields = new System.Collections.Specialized.NameValueCollection();
				fields["__VIEWSTATE"] = Stack.InputValue(form, "__VIEWSTATE");
				fields["__EVENTVALIDATION"] = Stack.InputValue(form, "__EVENTVALIDATION");
				// Naming chkAutoCheck as the event target runs the box's postback, and the
				// response carries a Set-Cookie for DuplicateAutoSearch.
				fields["__EVENTTARGET"] = "chkAutoCheck";
				fields["chkAutoCheck"] = "on";
				client.UploadValues(Stack.Base + "/BeyondDuplicateCheck3/Default.aspx", fields);
				Assert.Contains("DuplicateAutoSearch=1;", client.ResponseHeaders[HttpResponseHeader.SetCookie]);
			}
		}

		[Fact]
		public void CheckParametersAndManualMergeEchoTheirQueryEncoded()
		{
			// The name value, with its ampersand and quotes, is echoed HTML-encoded.
			Assert.Contains("name : Smith &amp; &quot;Sons&quot;<br>", Stack.Get("/BeyondDuplicateCheck3/CheckParameters.aspx?name=Smith%20%26%20%22Sons%22"));

			using (WebClient client = new WebClient())
			{
				// ManualMerge also echoes the Referer, which must come back with its ampersand
				// encoded.
				client.Headers[HttpRequestHeader.Referer] = Stack.Base + "/BeyondDuplicateCheck3/Default.aspx?a=1&b=2";
				string merge = client.DownloadString(Stack.Base + "/BeyondDuplicateCheck3/ManualMerge.aspx?Master=m&Item0=i%26j");
				Assert.Contains("Master - m<br>Item0 - i&amp;j<br>", merge);
				Assert.Contains("Default.aspx?a=1&amp;b=2", merge);
			}
		}

		[Fact]
		public void ContactListListsTheAccountsContactsWithTheirOpenLinks()
		{
			string contoso = Stack.Get("/BeyondDuplicateCheck3/ContactList.aspx?accountid=a0000000-0000-0000-0000-00000000000e");
			Assert.Contains("<td>Priya Nair</td>", contoso);
			Assert.Contains("<td>Tom Baker</td>", contoso);
			Assert.Contains("<td>Accounts Payable &lt;ap@contoso.example&gt;</td>", contoso);
			// The edit link is built on the stack's base URL, with its quotes encoded as &#39; in
			// the markup.
			Assert.Contains("window.open(&#39;http://127.0.0.1:8091/sfa/conts/edit.aspx?id=c0000000-0000-0000-0000-000000000001&#39;", contoso);

			// An account without contacts renders no table cells.
			string zenith = Stack.Get("/BeyondDuplicateCheck3/ContactList.aspx?accountid=a0000000-0000-0000-0000-000000000010");
			Assert.DoesNotContain("<td>", zenith);
		}
	}
}
