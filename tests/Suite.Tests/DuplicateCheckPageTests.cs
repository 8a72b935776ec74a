/*
 * Drives the duplicate-check app's search page and duplicate scan page inside this process through
 * a PageHost, checking them against the seeded CRM data. The checks cover matching, row order,
 * master and duplicate choice, merge routing and scan paging. Each test first requests its page
 * with a GET, then calls HandOverWordLists, and only then posts back. Every post reuses the
 * __VIEWSTATE and __EVENTVALIDATION of the reply before it, so replies must be chained in order.
 * IClassFixture gives all tests of one class the same host, and with it the same session cookie
 * and static word lists, while the "stack" collection keeps the served CRM and client service
 * running.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text.RegularExpressions;
using System.Xml;
using ASK.WebServiceWrapper.CrmSdk;
using Xunit;

namespace Suite.Tests
{
	/// <summary>
	/// The duplicate-check app's pages, run in process. The licence check always refuses here, so
	/// each page is first loaded as a user would, then handed the three word lists that the check
	/// would have handed over, then driven with postbacks.
	/// </summary>
	public class DuplicateCheckApp
	{
		/// <summary>
		/// PageHost.Create copies the app's src folder to a fresh temp directory and starts an
		/// ASP.NET host there, so one fixture instance means one host and one session cookie for
		/// every test of the class.
		/// </summary>
		public readonly PageHost Host = PageHost.Create("BeyondDuplicateCheck3/src");

		/// <summary>
		/// Sets Duplication's three static raw lists inside the hosted app's domain. Each caller
		/// runs it after the first GET and before the first postback, so the lists are in place
		/// when a search or scan is posted.
		/// </summary>
		public void HandOverWordLists()
		{
			XmlDocument lists = new XmlDocument();
			// Each list is the inner text of one child of the root element. A missing child makes
			// the indexer return null, and reading InnerText then throws.
			lists.Load(System.IO.Path.Combine(Stack.Top, "stubs/ClientService/App_Data/wordlists.xml"));
			// This assembly-qualified name is resolved by Type.GetType inside the hosted domain,
			// which loads the app's assembly from the copied bin.
			string type = "BeyondDuplicateCheck3.Duplication, BeyondDuplicateCheck3";
			Host.SetStatic(type, "RawShortHandList", lists.DocumentElement["GetShorthandList"].InnerText);
			Host.SetStatic(type, "RawAliasList", lists.DocumentElement["GetAliasNames"].InnerText);
			Host.SetStatic(type, "RawIgnoredList", lists.DocumentElement["GetIgnoredWordList"].InnerText);
		}

		/// <summary>
		/// Posts the page back with the hidden fields of the page before and the given fields,
		/// in name, value pairs.
		/// </summary>
		public PageHost.Reply Post(string page, PageHost.Reply before, params string[] fields)
		{
			NameValueCollection form = new NameValueCollection();
			form["__VIEWSTATE"] = Stack.InputValue(before.Body, "__VIEWSTATE");
			form["__EVENTVALIDATION"] = Stack.InputValue(before.Body, "__EVENTVALIDATION");
			form["__EVENTTARGET"] = string.Empty;
			form["__EVENTARGUMENT"] = string.Empty;
			// Fields come in name, value pairs, so an odd count makes fields[i + 1] throw. A pair
			// named __EVENTTARGET overwrites the empty value set above, which is how the tests
			// fire a control's autopostback.
			for (int i = 0; i < fields.Length; i += 2)
				form[fields[i]] = fields[i + 1];
			// A non-null form makes PageHost send a POST with the fields URL-encoded and joined by
			// ampersands.
			return Host.Request(page, string.Empty, form);
		}
	}

	[Collection("stack")]
	public class DefaultPageTests : IClassFixture<DuplicateCheckApp>
	{
		/// <summary>
		/// Seeded account ids in the 32-hex-digit form that the page puts into its rdo and chk
		/// control ids. Guid() converts them to the dashed form used in links.
		/// </summary>
		private const string AcmeHoldings = "a0000000000000000000000000000003";
		private const string AcmeSpaced = "a0000000000000000000000000000004";
		private const string AcmeEurope = "a0000000000000000000000000000005";
		private const string AcmeInactive = "a0000000000000000000000000000006";
		private readonly DuplicateCheckApp app;

		public DefaultPageTests(DuplicateCheckApp app)
		{
			this.app = app;
		}

		/// <summary>
		/// Every test starts from a fresh GET and search rather than from the page a previous test
		/// left behind.
		/// </summary>
		private PageHost.Reply Search(string text)
		{
			PageHost.Reply first = app.Host.Request("Default.aspx", string.Empty, null);
			app.HandOverWordLists();
			return app.Post("Default.aspx", first, "txtSearchTerms", text, "btnSearch", "Search");
		}

		/// <summary>
		/// Returns the ids of the rdo radio buttons in page order, which is the order of the result
		/// rows.
		/// </summary>
		private static List<string> Rows(string body)
		{
			List<string> ids = new List<string>();
			foreach (Match match in Regex.Matches(body, "id=\"rdo([0-9a-f]{32})\""))
				ids.Add(match.Groups[1].Value);
			return ids;
		}

		/// <summary>
		/// Returns Guid's default dashed lowercase form, for example
		/// a0000000-0000-0000-0000-000000000003 for AcmeHoldings.
		/// </summary>
		private static string Guid(string n)
		{
			return new Guid(n).ToString();
		}

		[Fact]
		public void SearchShowsActiveAndInactiveMatchesNewestChangeFirstAndNoOthers()
		{
			// The mixed case and repeated spaces in the search text must still find all four rows
			// in this order, one of them shown with an Inactive cell.
			PageHost.Reply result = Search("acme   HOLDINGS");

			Assert.Equal(new string[] { AcmeHoldings, AcmeSpaced, AcmeEurope, AcmeInactive }, Rows(result.Body).ToArray());
			Assert.Contains("<td>Inactive</td>", result.Body);
			// Each row's contact count links to ContactList for that account and opens in a new
			// window.
			Assert.Contains("ContactList.aspx?accountid=" + Guid(AcmeHoldings) + "\" target=\"_blank\">1 Contacts", result.Body);
		}

		[Fact]
		public void ChoosingAMasterDisablesItsOwnDuplicateBoxOnly()
		{
			PageHost.Reply result = Search("Acme Holdings");
			// The radio is both selected and named as the event target, so its postback runs and
			// it becomes the master.
			PageHost.Reply chosen = app.Post("Default.aspx", result, "Accounts", "rdo" + AcmeSpaced, "__EVENTTARGET", "rdo" + AcmeSpaced);

			// Only the master's own duplicate box is disabled; the other rows' boxes stay enabled.
			Assert.Matches("<input id=\"chk" + AcmeSpaced + "\"[^>]*disabled", chosen.Body);
			Assert.DoesNotMatch("<input id=\"chk" + AcmeHoldings + "\"[^>]*disabled", chosen.Body);
		}

		[Fact]
		public void MergeOpensTheMergeDialogForOneDuplicateAndTheMultiItemPageForTwo()
		{
			PageHost.Reply result = Search("Acme Holdings");
			// Ticking one duplicate, with its box as the event target, puts the merge dialog URL
			// into the page. Here iTotal is 2, counting the master and that duplicate.
			PageHost.Reply one = app.Post("Default.aspx", result, "Accounts", "rdo" + AcmeHoldings, "chk" + AcmeSpaced, "on", "__EVENTTARGET", "chk" + AcmeSpaced);
			Assert.Contains("/_grid/cmds/dlg_merge.aspx?iObjType=1&amp;iTotal=2&amp;sIds=" + Guid(AcmeHoldings) + ";" + Guid(AcmeSpaced), one.Body);

			// With two duplicates ticked, the Merge button answers with a 302 redirect to
			// ManualMerge. The master comes first, then the items in page order as Item0 and
			// Item1.
			PageHost.Reply two = app.Post("Default.aspx", one, "Accounts", "rdo" + AcmeHoldings, "chk" + AcmeSpaced, "on", "chk" + AcmeEurope, "on", "btnOpenIt", "Merge");
			Assert.Equal(302, two.Status);
			Assert.EndsWith("ManualMerge.aspx?Master=" + Guid(AcmeHoldings) + "&Item0=" + Guid(AcmeSpaced) + "&Item1=" + Guid(AcmeEurope), two.Location);
		}

		[Fact]
		public void AutoMergeMergesTheTickedDuplicateIntoTheMasterAndReloadsOnIt()
		{
			string master = "a0000000000000000000000000000008";
			string duplicate = "a0000000000000000000000000000009";
			// The ampersand name gives exactly two rows, master first.
			PageHost.Reply result = Search("Smith & Sons");
			Assert.Equal(new string[] { master, duplicate }, Rows(result.Body).ToArray());

			// The btnAddAnyways button, posted with the value AutoMerge, merges the ticked
			// duplicate into the chosen master.
			PageHost.Reply merged = app.Post("Default.aspx", result, "Accounts", "rdo" + master, "chk" + duplicate, "on", "btnAddAnyways", "AutoMerge");

			Assert.Equal(302, merged.Status);
			// After the merge the page redirects to itself on the master's record, with oType 1
			// and the type name account.
			Assert.EndsWith("Default.aspx?oType=1&oTypeName=account&oId=" + Guid(master), merged.Location);
			// Reads the duplicate back through the CRM service with all columns, as a dynamic
			// entity, to see that its statecode is now Inactive.
			RetrieveRequest retrieve = new RetrieveRequest();
			TargetRetrieveDynamic target = new TargetRetrieveDynamic();
			target.EntityName = "account";
			target.EntityId = new Guid(duplicate);
			retrieve.Target = target;
			retrieve.ColumnSet = new AllColumns();
			retrieve.ReturnDynamicEntities = true;
			DynamicEntity after = (DynamicEntity)((RetrieveResponse)Stack.Wrapper().crmService.Execute(retrieve)).BusinessEntity;
			Assert.Contains(after.Properties, delegate(Property p) { return p.Name == "statecode" && ((StateProperty)p).Value == "Inactive"; });
		}
	}

	[Collection("stack")]
	public class DuplicateItemsPageTests : IClassFixture<DuplicateCheckApp>
	{
		private readonly DuplicateCheckApp app;

		public DuplicateItemsPageTests(DuplicateCheckApp app)
		{
			this.app = app;
		}

		/// <summary>
		/// Returns the inner HTML of the error label, or null when the reply has no such span. The
		/// tests use the null to see that a message was dismissed.
		/// </summary>
		private static string Message(PageHost.Reply reply)
		{
			Match match = Regex.Match(reply.Body, "<span id=\"lblErrorMessage\">(.*?)</span>");
			return match.Success ? match.Groups[1].Value : null;
		}

		[Fact]
		public void StartAndEndValuesAreChecked()
		{
			// The fresh GET makes the view state posted below belong to this test's page.
			PageHost.Reply first = app.Host.Request("DuplicateItems.aspx", string.Empty, null);
			app.HandOverWordLists();

			// With the end left at max, a start of -1 shows the positive-value message.
			PageHost.Reply negative = app.Post("DuplicateItems.aspx", first, "txtMin", "-1", "txtMax", "max", "btnAJAXNext", "Start");
			Assert.Equal("Start value must be positive.", Message(negative));
			// Posting OK dismisses the message, and the next reply has no error label.
			PageHost.Reply ok = app.Post("DuplicateItems.aspx", negative, "txtMin", "-1", "txtMax", "max", "lblOK", "OK");
			Assert.Null(Message(ok));
			PageHost.Reply text = app.Post("DuplicateItems.aspx", ok, "txtMin", "abc", "txtMax", "max", "btnAJAXNext", "Start");
			Assert.Equal("Start value is not a number.", Message(text));
			// This is posted from the first page again, so it does not depend on the state the
			// earlier messages left. StartsWith allows more text after the first sentence.
			PageHost.Reply end = app.Post("DuplicateItems.aspx", first, "txtMin", "1", "txtMax", "x", "btnAJAXNext", "Start");
			Assert.StartsWith("End value is not a number.", Message(end));
		}

		[Fact]
		public void ScanShowsTheFirstGroupOfActiveDuplicatesMergesIntoTheChosenMasterAndStops()
		{
			string hp = "a0000000000000000000000000000001";
			string hpe = "a0000000000000000000000000000002";
			PageHost.Reply first = app.Host.Request("DuplicateItems.aspx", string.Empty, null);
			app.HandOverWordLists();

			// A start of 1 with an end of max scans from the first active account. The reply shows
			// the first group found, with a radio for each member and a Merge button.
			PageHost.Reply group = app.Post("DuplicateItems.aspx", first, "txtMin", "1", "txtMax", "max", "btnAJAXNext", "Start");
			Assert.Contains("id=\"rdo" + hp + "\"", group.Body);
			Assert.Contains("id=\"rdo" + hpe + "\"", group.Body);
			Assert.Contains("id=\"btnMerge\"", group.Body);

			// A merge without a choice in the Master radio group is refused.
			PageHost.Reply noMaster = app.Post("DuplicateItems.aspx", group, "chk" + hpe, "on", "btnMerge", "Merge");
			Assert.StartsWith("No master account has been selected.", Message(noMaster));

			// This is posted from group rather than noMaster, so it carries the view state of the
			// shown group.
			PageHost.Reply merged = app.Post("DuplicateItems.aspx", group, "Master", "rdo" + hp, "chk" + hpe, "on", "btnMerge", "Merge");
			Assert.Contains("<span id=\"lblStatus\">Merged</span>", merged.Body);
			Assert.DoesNotContain("id=\"rdo" + hpe + "\"", merged.Body);

			// Stop resets the status text, leaves txtMin at 1 and clears the shown group.
			PageHost.Reply stopped = app.Post("DuplicateItems.aspx", merged, "btnNormalStop", "Stop");
			Assert.Contains("<span id=\"lblStatus\">Click Start to begin Searching</span>", stopped.Body);
			Assert.Equal("1", Stack.InputValue(stopped.Body, "txtMin"));
			Assert.DoesNotContain("id=\"rdo" + hp + "\"", stopped.Body);
		}

		[Fact]
		public void ScanPausesAfterAHundredAccountsWithoutDuplicatesAndContinuesToTheLastAccount()
		{
			// The seed's last 101 active accounts: 99 without duplicates, one whose name is only
			// ignored words, and last a duplicate of Zenith Logistics.
			int active = Stack.Wrapper().crmService.RetrieveMultiple(CrmTests.Query("account", new string[] { "accountid" }, LogicalOperator.And,
				CrmTests.Condition("statecode", ConditionOperator.Equal, "Active"))).BusinessEntities.Length;
			PageHost.Reply first = app.Host.Request("DuplicateItems.aspx", string.Empty, null);
			app.HandOverWordLists();

			// Starting at active - 100 covers the last 101 active accounts. For example, with 250
			// active the scan runs over accounts 150 to 250, and it pauses after 100 accounts
			// without duplicates, showing Continue and no rows.
			PageHost.Reply paused = app.Post("DuplicateItems.aspx", first, "txtMin", (active - 100).ToString(), "txtMax", "max", "btnAJAXNext", "Start");
			Assert.Contains("id=\"btnContinue\"", paused.Body);
			Assert.DoesNotContain("id=\"rdo", paused.Body);

			// Continue resumes the scan up to the last account, which is shown grouped with its
			// match.
			PageHost.Reply group = app.Post("DuplicateItems.aspx", paused, "btnContinue", "Continue");
			Assert.Contains("id=\"rdoa0000000000000000000000000000010\"", group.Body);
			Assert.Contains("id=\"rdoa0000000000000000000000000000201\"", group.Body);
		}
	}
}
