namespace BeyondDuplicateCheck3
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using CrmSdk = ASK.WebServiceWrapper.CrmSdk;

	public partial class _Default
	{
		/// <summary>
		/// Fills tblResults from accounts: a header row, then a row per account with its master
		/// radio button, details and duplicate check box. The controls take their ids from the
		/// account id, so the table rebuilt on a postback gets the posted values and events.
		/// </summary>
		private void BuildTable()
		{
			tblResults.Rows.Clear();
			tblResults.Rows.Add(DuplicateTable.HeaderRow());

			foreach (CrmSdk.BusinessEntity entity in accounts.BusinessEntities)
			{
				CrmSdk.account account = entity as CrmSdk.account;
				string accountId = account.accountid.Value.ToString();

				BRadioButton master = new BRadioButton();
				master.ID = "rdo" + account.accountid.Value.ToString("N");
				master.GroupName = "Accounts";
				master.TAG = accountId;
				master.AutoPostBack = true;
				master.CheckedChanged += new System.EventHandler(this.AccountItem_CheckedChanged);

				BCheckBox duplicate = new BCheckBox();
				duplicate.ID = "chk" + account.accountid.Value.ToString("N");
				duplicate.TAG = accountId;
				duplicate.AutoPostBack = true;
				duplicate.CheckedChanged += new System.EventHandler(this.chkMergeCheckBoxes_CheckedChanged);

				tblResults.Rows.Add(DuplicateTable.AccountRow(account, master, duplicate,
					account.ownerid == null ? string.Empty : GetOwnerName(account.ownerid.Value.ToString()),
					GetNumberOfContacts(accountId)));
			}
		}
	}

	/// <summary>
	/// The rows that the duplicate search and the duplicate scan show alike.
	/// </summary>
	public class DuplicateTable
	{
		public static TableRow HeaderRow()
		{
			TableRow row = new TableHeaderRow();
			foreach (string caption in new string[] {"Master", "Name", "Address", "City", "Phone", "Fax", "Owner", "Contacts", "Modified On", "State", "Duplicate"})
			{
				TableHeaderCell cell = new TableHeaderCell();
				cell.Text = caption;
				row.Cells.Add(cell);
			}
			return row;
		}

		/// <summary>
		/// One account's row: the master control first and the duplicate control last, the
		/// values between them HTML-encoded.
		/// </summary>
		public static TableRow AccountRow(ASK.WebServiceWrapper.CrmSdk.account account, System.Web.UI.Control master, System.Web.UI.Control duplicate, string ownerName, string contacts)
		{
			TableRow row = new TableRow();

			TableCell masterCell = new TableCell();
			masterCell.Controls.Add(master);
			row.Cells.Add(masterCell);

			string address = string.Empty;
			foreach (string line in new string[] {account.address1_line1, account.address1_line2, account.address1_line3})
			{
				if (line != null && line.Trim() != string.Empty)
					address += (address == string.Empty ? string.Empty : "<br>") + HttpUtility.HtmlEncode(line);
			}

			AddText(row, HttpUtility.HtmlEncode(account.name));
			AddText(row, address);
			AddText(row, HttpUtility.HtmlEncode(account.address1_city));
			AddText(row, HttpUtility.HtmlEncode(account.telephone1));
			AddText(row, HttpUtility.HtmlEncode(account.fax));
			AddText(row, HttpUtility.HtmlEncode(ownerName));

			TableCell contactCell = new TableCell();
			HyperLink contactLink = new HyperLink();
			contactLink.Text = contacts;
			contactLink.NavigateUrl = "ContactList.aspx?accountid=" + account.accountid.Value.ToString();
			contactLink.Target = "_blank";
			contactCell.Controls.Add(contactLink);
			row.Cells.Add(contactCell);

			AddText(row, account.modifiedon == null ? string.Empty : HttpUtility.HtmlEncode(account.modifiedon.Value));
			AddText(row, account.statecode == null ? string.Empty : account.statecode.Value.ToString());

			TableCell duplicateCell = new TableCell();
			duplicateCell.Controls.Add(duplicate);
			row.Cells.Add(duplicateCell);

			return row;
		}

		private static void AddText(TableRow row, string text)
		{
			TableCell cell = new TableCell();
			cell.Text = text;
			row.Cells.Add(cell);
		}
	}
}
