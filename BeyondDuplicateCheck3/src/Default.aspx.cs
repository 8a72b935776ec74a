/*
 * Searches CRM accounts whose names resemble the entered text, shows them in a results table, and
 * lets the user pick one master account plus duplicates to merge. Page_Load rebuilds the service
 * wrapper from app settings on every request. On the first request it also checks authorisation,
 * loads the word lists into Duplication, restores the auto-search cookie and may start a search
 * from the query string. Search results are kept in session under "Accounts" so each postback can
 * rebuild the table before click handlers read it. The merge handlers walk the table to find the
 * checked radio button in group "Accounts" as the master and the checked checkboxes as duplicates.
 */
namespace BeyondDuplicateCheck3
{
	using System;
	using System.Configuration;
	using System.Web;
	using ASK.WebServiceWrapper;
	using CrmSdk = ASK.WebServiceWrapper.CrmSdk;
    using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Net;
	using System.Collections;

	public partial class _Default : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblCaption;
		protected System.Web.UI.WebControls.Button btnAddAnyways;
		protected System.Web.UI.WebControls.TextBox txtSearchTerms;
		protected System.Web.UI.WebControls.Button btnSearch;
		protected System.Web.UI.WebControls.Table tblResults;
		protected System.Web.UI.WebControls.CheckBox chkAutoCheck;
		protected System.Web.UI.WebControls.Button btnOpenIt;

		/// <summary>
		/// Session-backed id, set from the oId query value and by btnAddAnyways_Click after a
		/// merge. Reading it parses the stored value back to a Guid, and it yields Guid.Empty when
		/// nothing is stored.
		/// </summary>
		private System.Guid gParameterId
		{
			get
			{
				if (Session.Contents["gParameterId"] != null)
					return new Guid(Session.Contents["gParameterId"].ToString());
				else
					return Guid.Empty;
			}
			set
			{
				Session.Contents["gParameterId"] = value;
			}
		}

		/// <summary>
		/// Session-backed id of the account whose radio button last raised a change event. It is
		/// Guid.Empty when unset.
		/// </summary>
		private System.Guid gAccountId
		{
			get
			{
				if (Session.Contents["gAccountId"] != null)
					return new Guid(Session.Contents["gAccountId"].ToString());
				else
					return Guid.Empty;
			}
			set
			{
				Session.Contents["gAccountId"] = value;
			}
		}

		/// <summary>
		/// Last search result, kept in session so postbacks can rebuild the results table; setting
		/// it to null discards a previous search. The as cast yields null if the session slot holds
		/// another type.
		/// </summary>
		private CrmSdk.BusinessEntityCollection accounts
		{
			get
			{
				if (Session.Contents["Accounts"] != null) return Session.Contents["Accounts"] as CrmSdk.BusinessEntityCollection;
				else return null;
			}
			set
			{
				Session.Contents["Accounts"] = value;
			}
		}

		/// <summary>
		/// A page object serves one request, so this is null at each Page_Load, and the wrapper and
		/// its services are built anew every time.
		/// </summary>
		private CrmWrapper serviceWrapper;

		private void Page_Load(object sender, System.EventArgs e)
		{
            if (serviceWrapper == null)
            {
				serviceWrapper = new CrmWrapper();
            }
			// These three app settings are the keys that DuplicateCheckInstaller writes into
			// Web.config.
			serviceWrapper.MetaCrmUrl = ConfigurationSettings.AppSettings["MetaUrl"];
			serviceWrapper.CRMUrl = ConfigurationSettings.AppSettings["CRMUrl"];
			serviceWrapper.WSUrl = ConfigurationSettings.AppSettings["WSUrl"];
			
			if (serviceWrapper.clientService == null)
			{
				serviceWrapper.clientService = new ASK.WebServiceWrapper.ClientService.BeyondClientService();
				serviceWrapper.clientService.Url = serviceWrapper.WSUrl;
			}

			if (serviceWrapper.crmService == null)
			{
				// Authenticates with the process's default credentials, then points the proxy at
				// the configured URL.
				serviceWrapper.crmService = serviceWrapper.AuthenticateCRM(CredentialCache.DefaultCredentials);
				serviceWrapper.crmService.Url = serviceWrapper.CRMUrl;
			}
			if (serviceWrapper.metaService == null)
			{
				serviceWrapper.metaService = serviceWrapper.AuthenticateMetadataCRM(CredentialCache.DefaultCredentials);
				serviceWrapper.metaService.Url = serviceWrapper.MetaCrmUrl;
			}

			// This field is static, so its value is shared by every request in the application
			// rather than held per page.
			cancelCaption = "Cancel";

			if (!Page.IsPostBack)
			{
				//Cancel previous session
				accounts = null;

				Hashtable anyValues = new Hashtable();
				// The authorisation call fills anyValues, and the three keys read below must be
				// present, since ToString on a missing entry throws. If the check fails, nothing
				// else happens on this first load: no cookie is set and no search runs.
				if(ASK.CompanyAuthentication.Authentication.isAuthorised(productName, serviceWrapper.crmService, serviceWrapper.clientService, ref anyValues))
			    {
					Duplication.RawShortHandList = anyValues["GetShorthandList"].ToString();
					Duplication.RawAliasList = anyValues["GetAliasNames"].ToString();
					Duplication.RawIgnoredList = anyValues["GetIgnoredWordList"].ToString();
					string setCookie;
				    // An existing cookie is echoed back and decides the checkbox: "1" checks it
				    // and anything else clears it. A new visitor gets "1" while the checkbox keeps
				    // its markup default. Either way, the expiry is pushed 30 years ahead on each
				    // first load.
				    if (Request.Cookies["DuplicateAutoSearch"] != null) 
				    {
					    Response.Cookies.Set(Request.Cookies["DuplicateAutoSearch"]);
					    setCookie = Request.Cookies["DuplicateAutoSearch"].Value;
					    chkAutoCheck.Checked = (setCookie.Trim()=="1" ? true : false);
				    } 
				    else 
				    {
					    Response.Cookies.Set(new HttpCookie("DuplicateAutoSearch", "1"));
				    }				
                    Response.Cookies["DuplicateAutoSearch"].Expires = DateTime.Now.AddYears(30);

					// Exactly three parameters, as in the redirect built by btnAddAnyways_Click
					// (oType, oTypeName, oId), switch the page to merge mode for the account in
					// oId.
					if (Request.QueryString.Count == 3 )
					{
						if (Request.QueryString["oId"] != null )
						{
							this.btnAddAnyways.Text = "AutoMerge";
							cancelCaption = "Cancel";
							this.btnOpenIt.Text = "Merge";
							// The Guid constructor throws a FormatException if oId is not a valid
							// GUID string.
							this.gParameterId = new System.Guid(Request.QueryString["oId"]);

							//Get account name
							CrmSdk.ColumnSet columns = new CrmSdk.ColumnSet();
							columns.Attributes = new string[2] {"accountid", "name"};
		
							CrmSdk.ConditionExpression condition = new CrmSdk.ConditionExpression();
							condition.AttributeName = "accountid";
							condition.Operator = CrmSdk.ConditionOperator.Equal;
							condition.Values = new string[1] {this.gParameterId.ToString()};
		
							CrmSdk.FilterExpression filter = new CrmSdk.FilterExpression();
							filter.FilterOperator = CrmSdk.LogicalOperator.Or;
							filter.Conditions = new CrmSdk.ConditionExpression[1] {condition};
		
							CrmSdk.QueryExpression query = new CrmSdk.QueryExpression();
							query.EntityName = ASK.WebServiceWrapper.CrmSdk.EntityName.account.ToString();
							query.ColumnSet = columns;
							query.Criteria = filter;
		
							CrmSdk.BusinessEntityCollection bec = serviceWrapper.crmService.RetrieveMultiple(query);
							// The name is copied and searched for only when exactly one account
							// matches the id; otherwise the page shows no results.
							if (bec.BusinessEntities.Length == 1)
							{
								this.txtSearchTerms.Text = (bec.BusinessEntities[0] as CrmSdk.account).name;
								// The handler is called directly, and because btnSearch_Click
								// ignores its arguments, passing null is enough.
								btnSearch_Click(btnSearch, null);
							}
						}
					}
					else if (Request.QueryString.Count == 1 && Request.QueryString["search"] != "null")
					{
						txtSearchTerms.Text = Request.QueryString["search"];
						btnSearch_Click(btnSearch, null);
					}
				}
			}
			else
			{
				// The rows are rebuilt here in Load because control events fire after Load, and
				// the merge and selection handlers read these rows.
				if (accounts != null && accounts.BusinessEntities.Length != 0)
				{
					BuildTable();
				}
			}
		}

		/// <summary>
		/// Stores the checkbox state as "1" or "0" in the DuplicateAutoSearch cookie, which
		/// Page_Load reads on the next first visit.
		/// </summary>
		private void chkAutoCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			string setCookie;
			if (chkAutoCheck.Checked) 
			{
				setCookie = "1";
			} 
			else 
			{
				setCookie = "0";
			}
			Response.Cookies["DuplicateAutoSearch"].Value = setCookie;
			Response.Cookies["DuplicateAutoSearch"].Expires = System.DateTime.Now.AddYears(30);
		}
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            this.chkAutoCheck.CheckedChanged += new System.EventHandler(this.chkAutoCheck_CheckedChanged);
            this.btnAddAnyways.Click += new System.EventHandler(this.btnAddAnyways_Click);
            this.btnOpenIt.Click += new System.EventHandler(this.btnOpenIt_Click);
            this.Load += new System.EventHandler(this.Page_Load);
        }

		/// <summary>
		/// Product key passed to the authorisation check in Page_Load.
		/// </summary>
		private static string productName = "BeyondDuplicateCheck";
		public static string cancelCaption;

		/// <summary>
		/// Discards the previous result and table rows first, so a search that yields no terms
		/// leaves an empty table and no session result.
		/// </summary>
		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			//Cancel previous session
			accounts = null;

			// Clear out the table.
			tblResults.Rows.Clear();
			
			// Get the individual search terms
			ArrayList terms = Duplication.GetCombinations(txtSearchTerms.Text);
			if (terms.Count > 0)
			{
				CrmSdk.ColumnSet columns = new CrmSdk.ColumnSet();
				columns.Attributes = new string[11] {"accountid",
														"name",
														"address1_line1",
														"address1_line2",
														"address1_line3",
														"address1_city",
														"telephone1",
														"fax",
														"ownerid",
														"modifiedon",
														"statecode"};

				ArrayList conditions = new ArrayList();
				// Builds one Like condition on "name" per term. Combined with Or below, an account
				// matches if any term matches; for terms t1 and t2 the filter is name Like t1 Or
				// name Like t2.
				foreach (string term in terms)
				{
					CrmSdk.ConditionExpression condition = new CrmSdk.ConditionExpression();
					condition.AttributeName = "name";
					condition.Operator = CrmSdk.ConditionOperator.Like;
					condition.Values = new string[1] {term};
					conditions.Add(condition);
				}
				CrmSdk.FilterExpression filter = new CrmSdk.FilterExpression();
				filter.FilterOperator = CrmSdk.LogicalOperator.Or;
				// Copies the ArrayList into the typed array the query needs.
				filter.Conditions = new CrmSdk.ConditionExpression[conditions.Count];
				for (int c = 0; c < conditions.Count; c++)
					filter.Conditions[c] = conditions[c] as CrmSdk.ConditionExpression;

				//Order by modified on date
				CrmSdk.OrderExpression orders = new CrmSdk.OrderExpression();
				// Sorts so the most recently modified accounts come first.
				orders.AttributeName = "modifiedon";
				orders.OrderType = CrmSdk.OrderType.Descending;

				CrmSdk.QueryExpression query = new CrmSdk.QueryExpression();
				query.EntityName = ASK.WebServiceWrapper.CrmSdk.EntityName.account.ToString();
				query.ColumnSet = columns;
				query.Criteria = filter;
				query.Orders = new CrmSdk.OrderExpression[] { orders };

				// The result is stored in session before BuildTable runs, so postbacks can rebuild
				// the same rows.
				accounts = serviceWrapper.crmService.RetrieveMultiple(query);

				BuildTable();
			}
		}

		private void btnDontChangae_ServerClick(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Records the radio's TAG as gAccountId on any change, whether checked or not. When the
		/// radio becomes checked, the checkbox with the same TAG is unchecked and disabled, so the
		/// master cannot also be picked as its own duplicate. Every other checkbox is enabled
		/// again.
		/// </summary>
		private void AccountItem_CheckedChanged(object sender, System.EventArgs e)
		{
			BRadioButton senderControl = sender as BRadioButton;
			gAccountId = new System.Guid(senderControl.TAG);
			if (senderControl.Checked)
			{
				foreach (TableRow row in tblResults.Rows)
				{
					foreach (TableCell cell in row.Cells)
					{
						foreach (Control control in cell.Controls)
						{
							if (control.GetType() == typeof(BCheckBox))
							{
								BCheckBox cToCheck = control as BCheckBox;
								if (senderControl.TAG  == cToCheck.TAG)
								{
									cToCheck.Checked = false;
									cToCheck.Enabled = false;
								}
								else
								{
									cToCheck.Enabled = true;
								}
							}
						}
					}
				}
			}
		
		}

		/// <summary>
		/// Merges each checked duplicate into the checked master, then reloads this page in merge
		/// mode for the master. Both a master and at least one duplicate are needed; otherwise
		/// nothing happens. If several "Accounts" radios are checked, the last one in table order
		/// wins.
		/// </summary>
		private void btnAddAnyways_Click(object sender, System.EventArgs e)
		{
			string accountId = string.Empty;
			ArrayList duplicateAccountIds = new ArrayList();
			foreach (TableRow row in tblResults.Rows)
			{
				foreach (TableCell cell in row.Cells)
				{
					foreach (Control control in cell.Controls)
					{
						if (control.GetType() == typeof(BRadioButton))
						{
							if ((control as BRadioButton).Checked && (control as BRadioButton).GroupName  == "Accounts")
							{
								accountId = (control as BRadioButton).TAG;
							}
						}
						else if (control.GetType() == typeof(BCheckBox))
						{
							if ((control as BCheckBox).Checked)
							{
								duplicateAccountIds.Add((control as BCheckBox).TAG);
							}
						}
					}
				}
			}
			if (accountId.Trim() != string.Empty && duplicateAccountIds.Count > 0 )
			{
				foreach(string duplicateAccountId in duplicateAccountIds)
				{
					serviceWrapper.crmService.PreAuthenticate = true;
					Guid mergeToId = new Guid(accountId);
					Guid mergeFromId = new Guid(duplicateAccountId);
					// mergeToId is the master, and each duplicate is merged into it one at a time.
					Merge.MergeAccounts(mergeToId, mergeFromId, this.serviceWrapper.crmService, true);
				}
				gParameterId = new Guid(accountId);
				// Clears any client-side merge dialog handler set by
				// chkMergeCheckBoxes_CheckedChanged.
				btnOpenIt.Attributes.Remove("onClick");
				// The three query parameters make Page_Load look up the master's name and search
				// again. The true argument ends the current response.
				Response.Redirect("Default.aspx?oType=1&oTypeName=account&oId="+accountId, true);
			}
		}

		/// <summary>
		/// Returns the fullname of the system user with this id, or an empty string if no user
		/// matches.
		/// </summary>
		private string GetOwnerName(string id)
		{		
			CrmSdk.ColumnSet columns = new CrmSdk.ColumnSet();
			columns.Attributes = new string[1] {"fullname"};
				
			CrmSdk.ConditionExpression condition = new CrmSdk.ConditionExpression();
			condition.AttributeName = "systemuserid";
			condition.Operator = CrmSdk.ConditionOperator.Equal;
			condition.Values = new string[1] {id};

			CrmSdk.FilterExpression filter = new CrmSdk.FilterExpression();
			filter.FilterOperator = CrmSdk.LogicalOperator.And;
			filter.Conditions = new CrmSdk.ConditionExpression[1] {condition};

			CrmSdk.QueryExpression query = new CrmSdk.QueryExpression();
			query.EntityName = ASK.WebServiceWrapper.CrmSdk.EntityName.systemuser.ToString();
			query.ColumnSet = columns;
			query.Criteria = filter;

			CrmSdk.BusinessEntityCollection bec = serviceWrapper.crmService.RetrieveMultiple(query);
			if (bec.BusinessEntities.GetLength(0) > 0)
			{
				CrmSdk.systemuser suOwner = bec.BusinessEntities.GetValue(0) as CrmSdk.systemuser;
				return suOwner.fullname;
			}
			else
				return string.Empty;
		}

		/// <summary>
		/// Counts contacts whose parentcustomerid equals the account id and formats the count; for
		/// example, three matches give "3 Contacts".
		/// </summary>
		private string GetNumberOfContacts(string accountId)
		{
			CrmSdk.ColumnSet columns = new CrmSdk.ColumnSet();
			columns.Attributes = new string[2] {"parentcustomerid", "fullname"};
				
			CrmSdk.ConditionExpression condition = new CrmSdk.ConditionExpression();
			condition.AttributeName = "parentcustomerid";
			condition.Operator = CrmSdk.ConditionOperator.Equal;
			condition.Values = new string[1] {accountId};

			CrmSdk.FilterExpression filter = new CrmSdk.FilterExpression();
			filter.FilterOperator = CrmSdk.LogicalOperator.And;
			filter.Conditions = new CrmSdk.ConditionExpression[1] {condition};

			CrmSdk.QueryExpression query = new CrmSdk.QueryExpression();
			query.EntityName = ASK.WebServiceWrapper.CrmSdk.EntityName.contact.ToString();
			query.ColumnSet = columns;
			query.Criteria = filter;

			CrmSdk.BusinessEntityCollection bec = serviceWrapper.crmService.RetrieveMultiple(query);
			if (bec.BusinessEntities.GetLength(0) > 0)
			{
                return bec.BusinessEntities.GetLength(0) + " Contacts";
			}
			else
				return "0 Contacts";
		}

		/// <summary>
		/// With a master and more than one duplicate, redirects to ManualMerge.aspx with them as
		/// query parameters. With a single duplicate, nothing happens here, because
		/// chkMergeCheckBoxes_CheckedChanged has put a client-side dialog on this button for that
		/// case.
		/// </summary>
		private void btnOpenIt_Click(object sender, System.EventArgs e)
		{
			try
			{
				string accountId = string.Empty;
				ArrayList duplicateAccountIds = new ArrayList();
				foreach (TableRow row in tblResults.Rows)
				{
					foreach (TableCell cell in row.Cells)
					{
						foreach (Control control in cell.Controls)
						{
							if (control.GetType() == typeof(BRadioButton))
							{
                                if ((control as BRadioButton).Checked && (control as BRadioButton).GroupName == "Accounts")
								{
									accountId = (control as BRadioButton).TAG;
								}
							}
							else if (control.GetType() == typeof(BCheckBox))
							{
								if ((control as BCheckBox).Checked)
								{
									duplicateAccountIds.Add((control as BCheckBox).TAG);
								}
							}
						}
					}
				}
				
				if (accountId != string.Empty && duplicateAccountIds.Count > 1) //Present the user with this OPTION only if there are more than 1 duplicates
				{
					string url = string.Empty;
					url += @"ManualMerge.aspx?";
					url += @"Master=" + accountId;
					for (int item = 0; item < duplicateAccountIds.Count; item++)
					{
						// Adds a separator only when the URL does not already end with one. For
						// master M and duplicates D1 and D2, the result is
						// ManualMerge.aspx?Master=M&Item0=D1&Item1=D2.
						if (url.Substring(url.Length - 1, 1) != "&")
							url+="&";
						url += "Item" + item +"=" + duplicateAccountIds[item].ToString();
					}
					// Response.Redirect with true raises a ThreadAbortException, which is raised
					// again after the empty catch, so the redirect still takes effect. Any other
					// exception is dropped, and the page simply renders again.
					Response.Redirect(url, true);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// With a master and exactly one duplicate, gives btnOpenIt a client-side onClick that
		/// opens the CRM server's merge dialog in a new window, passing both ids separated by ";".
		/// Any other selection removes that handler, so a click posts back to btnOpenIt_Click
		/// instead.
		/// </summary>
		private void chkMergeCheckBoxes_CheckedChanged(object sender, System.EventArgs e)
		{
			string accountId = string.Empty;
			ArrayList duplicateAccountIds = new ArrayList();
			foreach (TableRow row in tblResults.Rows)
			{
				foreach (TableCell cell in row.Cells)
				{
					foreach (Control control in cell.Controls)
					{
						if (control.GetType() == typeof(BRadioButton))
						{
                            if ((control as BRadioButton).Checked && (control as BRadioButton).GroupName == "Accounts")
							{
								accountId = (control as BRadioButton).TAG;
							}
						}
						else if (control.GetType() == typeof(BCheckBox))
						{
							if ((control as BCheckBox).Checked)
							{
								duplicateAccountIds.Add((control as BCheckBox).TAG);
							}
						}
					}
				}
			}
			if (accountId != string.Empty && duplicateAccountIds.Count == 1 )
			{
				string duplicateAccountId = duplicateAccountIds[0].ToString();
                this.btnOpenIt.Attributes.Add("onClick", "window.open('http://" + Functions.CRMServer(serviceWrapper.CRMUrl) + "/_grid/cmds/dlg_merge.aspx?iObjType=1&iTotal=2&sIds=" + accountId + ";" + duplicateAccountId + "','_blank','width=350,height=400,resizable=1,location=0,menubar=0,scrollbars=0,status=1,titlebar=1,toolbar=0');");
			}
			else
				this.btnOpenIt.Attributes.Remove("onClick");
		}
	}
}
