using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Net;

using Anthem;

using ASK.WebServiceWrapper;
using ASK.WebServiceWrapper.CrmSdk;

namespace BeyondDuplicateCheck3
{
    public partial class DuplicateItems : System.Web.UI.Page
    {
        /// <summary>
        /// Anthem controls whose property changes are returned to the browser during callbacks.
        /// Their visibility switches between three states: the start/end inputs, the scan in
        /// progress, and the pause panel.
        /// </summary>
        protected Anthem.Button btnAJAXNext;
        protected Anthem.Label lblStatus;
        protected Anthem.Table Table1;
        protected Anthem.Label lblContinueMessage;
        protected Anthem.Button btnContinue;
        protected Anthem.Panel pnlContinue;
        protected Anthem.Button btnStop;
        protected Anthem.Label lblStatusCounter;
        protected Anthem.Button btnMerge;
        protected Anthem.TextBox txtMax;
        protected Anthem.TextBox txtMin;
        protected Anthem.Label lblMinMax1;
        protected Anthem.Label lblMinMax2;
        protected Anthem.Button lblOK;
        protected Anthem.Label lblErrorMessage;
        protected Anthem.Panel pnlErrorMessage;
        protected Anthem.Button btnNormalStop;
        protected Anthem.Table tblSubs;

        /// <summary>
        /// Holds the CRM and client web service proxies, which Page_Load fills in before any
        /// handler runs.
        /// </summary>
        private CrmWrapper serviceWrapper;

        /// <summary>
        /// Product key passed to the authorisation check on the first visit.
        /// </summary>
        private static string productName = "BeyondDuplicateCheck";

        /// <summary>
        /// Runs on every request, because each handler below relies on serviceWrapper.crmService
        /// being ready.
        /// </summary>
        private void Page_Load(object sender, EventArgs e)
        {
            #region configure the service wrapper
            // Both service URLs come from the CRMUrl and WSUrl app settings and are set again on
            // each load.
            if (serviceWrapper == null)
                serviceWrapper = new CrmWrapper();
            serviceWrapper.CRMUrl = ConfigurationSettings.AppSettings.Get("CRMUrl");
            serviceWrapper.WSUrl = ConfigurationSettings.AppSettings.Get("WSUrl");
            if (serviceWrapper.clientService == null)
            {
                // The client service is pointed at the WSUrl setting just read.
                serviceWrapper.clientService = new ASK.WebServiceWrapper.ClientService.BeyondClientService();
                serviceWrapper.clientService.Url = serviceWrapper.WSUrl;
            }
            if (serviceWrapper.crmService == null)
            {
                // Authenticates with the identity the page runs under, through the default
                // credentials.
                serviceWrapper.crmService = serviceWrapper.AuthenticateCRM(CredentialCache.DefaultCredentials);
                serviceWrapper.crmService.Url = serviceWrapper.CRMUrl;
            }
            #endregion

            // A first visit starts a fresh session so that no scan state from an earlier visit is
            // carried over.
            if (!this.Page.IsPostBack)
            {
                // Abandon ends the session once the request completes, so the values written below
                // still apply to this request.
                this.Session.Abandon();

                Hashtable lists = new Hashtable();
                // isAuthorised fills lists through the ref parameter; the three keys read below
                // must be present, or ToString throws on a null entry.
                if (ASK.CompanyAuthentication.Authentication.isAuthorised(productName, serviceWrapper.crmService, serviceWrapper.clientService, ref lists))
                {
                    Duplication.RawShortHandList = lists["GetShorthandList"].ToString();
                    Duplication.RawAliasList = lists["GetAliasNames"].ToString();
                    Duplication.RawIgnoredList = lists["GetIgnoredWordList"].ToString();

                    //grab and store the max index			
                    accountsMaxIndex = accounts.BusinessEntities.Length;

                    // The end box is pre-filled with the account count. The read above it runs the
                    // full active-account query and caches the result in Session.
                    txtMax.Text = accountsMaxIndex.ToString();
                    DisplayCounter();
                }

            }
            else
            {
                // The dynamically built grid has to be rebuilt on each postback while a candidate
                // group is held, so that its checkboxes and radio buttons exist when the handlers
                // run.
                if (mergeAccounts.BusinessEntities != null
                    && mergeAccounts.BusinessEntities.Length > 0)
                    BuildTable();
            }
        }

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // InitializeComponent runs before base.OnInit, so the Load handler is attached before
            // the page raises Load.
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnMerge.Click += new EventHandler(btnMerge_Click);
            this.btnAJAXNext.Click += new EventHandler(btnAJAXNext_Click);
            this.btnNormalStop.Click += new EventHandler(btnStop_Click);
            this.btnContinue.Click += new EventHandler(btnAJAXNext_Click);
            this.btnStop.Click += new EventHandler(btnStop_Click);
            this.lblOK.Click += new EventHandler(lblOK_Click);
            this.Load += new EventHandler(Page_Load);
        }
        #endregion

        /// <summary>
        /// Puts the message in the error panel and shows it. The panel stays visible until
        /// lblOK_Click hides it, and btnMerge_Click checks that visibility.
        /// </summary>
        private void ShowMessage(string sErrorText)
        {
            lblErrorMessage.Text = sErrorText;
            pnlErrorMessage.Visible = true;
        }

        /// <summary>
        /// Shows progress relative to the start value. For example, with txtMin "5", accountsIndex
        /// 12 and accountsMaxIndex 100, it shows "7 accounts out of 95 processed"; an index below
        /// the start is shown as 0.
        /// </summary>
        void DisplayCounter()
        {
            // Throws FormatException if the start box does not hold an integer.
            int min = int.Parse(txtMin.Text);
            lblStatusCounter.Text = ((accountsIndex - min) < 0 ? 0 : (accountsIndex - min)) + " accounts out of "
                                         + (accountsMaxIndex - min) + " processed";
        }

        /// <summary>
        /// Shared by the Start/Next button and the Continue button. Each click resumes the scan at
        /// accountsIndex and stops at the first matching group, at the 100-account pause, or at the
        /// end.
        /// </summary>
        void btnAJAXNext_Click(object sender, EventArgs e)
        {

            //clear the table and retrieve the next set of accounts to check
            tblSubs.Rows.Clear();

            int recordCount = 0;

            // Clears the previous group so that a click which finds nothing leaves no stale rows
            // to rebuild on the next postback.
            mergeAccounts = null;

            // The start and end boxes are visible only before a scan begins, so validation runs
            // once per scan and Continue/Next skip it.
            if (txtMin.Visible) //is the first attempt... make sure its valid!
            {
                int min = 0;
                try
                {
                    min = int.Parse(txtMin.Text);
                    if (min < 0)
                    {
                        ShowMessage("Start value must be positive.");
                        return;
                    }
                }
                catch
                {
                    ShowMessage("Start value is not a number.");
                    return;
                }
                // The start value is 1-based and the index is 0-based. Typing 1 or 0 starts at the
                // first account, and typing 5 starts at index 4.
                accountsIndex = min == 0 ? 0 : (min - 1);

                try
                {
                    // The end value is an exclusive 0-based bound. With start 1 and end 10 the
                    // loop visits indexes 0 to 9, which is accounts 1 to 10.
                    if (txtMax.Text.ToUpper().Trim() != "MAX")
                    {
                        if (long.Parse(txtMax.Text) < 0)
                        {
                            ShowMessage("End value must be positive.");
                            return;
                        }
                        accountsMaxIndex = long.Parse(txtMax.Text);
                    }
                    // "MAX" or 0 stores -1, which the getter turns back into the number of accounts
                    // in the list, so the scan runs to the last account.
                    if (txtMax.Text.ToUpper().Trim() == "MAX" || accountsMaxIndex == 0)
                        accountsMaxIndex = -1;
                }
                catch
                {
                    ShowMessage("End value is not a number.<br>Enter 'max' to search all accounts.");
                    return;
                }

                // Hiding the inputs marks the scan as started for later clicks.
                txtMax.Visible = false;
                txtMin.Visible = false;
                lblMinMax1.Visible = false;
                lblMinMax2.Visible = false;

            }
            // When the previous click reached the end, this click resets the page to its start
            // state instead of scanning.
            if (accountsIndex == accountsMaxIndex)
            {
                btnStop_Click(null, null);
                return;
            }

            // Both bounds are clamped to the list length. For example, an end of 500 with 120
            // accounts becomes 120, which keeps the array index in range.
            if (accounts.BusinessEntities.Length < accountsIndex)
                accountsIndex = accounts.BusinessEntities.Length;
            if (accounts.BusinessEntities.Length < accountsMaxIndex)
                accountsMaxIndex = accounts.BusinessEntities.Length;

            // Each pass examines one account; recordCount counts the accounts examined during this
            // click only.
            while (accountsIndex < accountsMaxIndex)
            {
                recordCount++;
                // The account being examined becomes the master candidate for any group found from
                // it.
                mergeMasterID = (accounts.BusinessEntities[(int)accountsIndex] as account).accountid.Value;

                //Get the full list of combinations.			
                ArrayList combinations = Duplication.GetCombinations((accounts.BusinessEntities[(int)accountsIndex] as account).name);

                // When no name variants are generated, this account is skipped without a query.
                if (combinations.Count > 0)
                {
                    ColumnSet accountColumns = new ColumnSet();
                    // These columns feed the comparison grid; statecode is needed for the active
                    // check below.
                    accountColumns.Attributes = new string[] { "accountid", "name", "address1_line1", "address1_line2", 
						"address1_line3", "address1_city", "telephone1", "fax", "ownerid", "modifiedon","statecode" };

                    #region setup the search query
                    // One LIKE condition per name variant, combined with OR, so an account
                    // matching any variant is returned.
                    ArrayList conditions = new ArrayList();

                    foreach (string item in combinations)
                    {
                        ConditionExpression condition = new ConditionExpression();
                        condition.AttributeName = "name";
                        condition.Operator = ConditionOperator.Like;
                        condition.Values = new string[] { item };
                        conditions.Add(condition);
                    }

                    FilterExpression filter = new FilterExpression();
                    filter.FilterOperator = LogicalOperator.Or;
                    filter.Conditions = new ConditionExpression[conditions.Count];
                    for (int i = 0; i < conditions.Count; i++)
                    {
                        filter.Conditions[i] = conditions[i] as ConditionExpression;
                    }

                    // Newest modification first, which sets the order of the candidates in the
                    // group.
                    OrderExpression orderExp = new OrderExpression();
                    orderExp.AttributeName = "modifiedon";
                    orderExp.OrderType = OrderType.Descending;

                    QueryExpression query = new QueryExpression();
                    query.EntityName = (EntityName.account).ToString();
                    query.ColumnSet = accountColumns;
                    query.Criteria = filter;
                    query.Orders = new OrderExpression[] { orderExp };
                    #endregion


                    BusinessEntityCollection results = serviceWrapper.crmService.RetrieveMultiple(query);

                    // A single result is normally the account itself, so at least two results are
                    // needed before the group is checked further.
                    if (results.BusinessEntities.Length > 1) // we got some duplicates!
                    {
                        // Only active results count. activeCount excludes the account being
                        // examined, and hasMaster records whether that account was among the
                        // active results.
                        int activeCount = 0;
                        bool hasMaster = false;
                        foreach (BusinessEntity item in results.BusinessEntities)
                        {
                            account acc = item as account;
                            // The state is compared through its text form, so only the value named
                            // "Active" counts.
                            if (acc.statecode.Value.ToString() == "Active")
                            {
                                if (!mergeMasterID.Equals(acc.accountid.Value))
                                    activeCount++;
                                else
                                    hasMaster = true;
                            }
                        }
                        // A group is shown only when at least one active account other than the
                        // one being examined matches.
                        if (activeCount > 0) //atleast some dupes were found
                        {
                            // When the examined account was not among the active matches, it is
                            // fetched by ID and placed first in the group, so the master candidate
                            // is always part of what is shown.
                            if (!hasMaster)
                            {
                                //get the morphes account from the db because it was not in the list that matched the name
                                ArrayList mergeAccountList = new ArrayList();
                                // GetAccount returns null unless exactly one account has this ID.
                                mergeAccountList.Add(GetAccount(mergeMasterID));
                                mergeAccountList.AddRange(results.BusinessEntities);
                                results.BusinessEntities = new BusinessEntity[mergeAccountList.Count];
                                for (int i = 0; i < mergeAccountList.Count; i++)
                                {
                                    results.BusinessEntities[i] = mergeAccountList[i] as BusinessEntity;
                                }
                            }
                            // The group is saved to Session so that later postbacks can rebuild
                            // the grid and merges can remove rows from it.
                            mergeAccounts = results;
                            lblStatus.Text = "Click Next to Continue";
                            btnAJAXNext.Text = "Next";
                            btnNormalStop.Visible = true;
                            lblStatus.Visible = true;
                            btnAJAXNext.Visible = true;
                            pnlContinue.Visible = false;

                            // The break below skips the increment at the end of the loop, so the
                            // index is advanced here and the next click starts with the following
                            // account.
                            accountsIndex = accountsIndex + 1;
                            BuildTable();
                            break;
                        }
                        // With no other active match, the candidate state is cleared before moving
                        // on.
                        mergeMasterID = Guid.Empty;
                        mergeAccounts = null;
                    }
                }

                // After 100 accounts without a group, the scan pauses and shows the Continue
                // panel. The break skips the increment, so Continue starts again at this account.
                if (recordCount == 100)
                {
                    mergeAccounts = null;
                    tblSubs.Rows.Clear();
                    lblStatus.Visible = false;
                    btnMerge.Visible = false;
                    btnNormalStop.Visible = false;
                    pnlContinue.Visible = true;
                    btnAJAXNext.Visible = false;
                    break;
                }

                accountsIndex++;
            }
            // With no rows left, the scan has reached its end, and the next click hits the reset
            // check above. After a pause lblStatus is hidden, so this text only appears once it is
            // shown again.
            if (tblSubs.Rows.Count == 0)
            {
                lblStatus.Text = "All items processed. Click Next to return to the start.";
                btnMerge.Visible = false;
                btnNormalStop.Visible = false;
            }
        }

        /// <summary>
        /// Fetches one account by its ID with the same columns the grid uses, and returns null when
        /// zero or several accounts match.
        /// </summary>
        private account GetAccount(Guid id)
        {
            ColumnSet accountColumns = new ColumnSet();
            accountColumns.Attributes = new string[] { "accountid", "name", "address1_line1", "address1_line2", 
						"address1_line3", "address1_city", "telephone1", "fax", "ownerid", "modifiedon","statecode" };

            #region setup the search query
            ConditionExpression condition = new ConditionExpression();
            condition.AttributeName = "accountid";
            condition.Operator = ConditionOperator.Equal;
            condition.Values = new string[] { id.ToString() };

            FilterExpression filter = new FilterExpression();
            // With a single condition, the OR operator gives the same result as AND.
            filter.FilterOperator = LogicalOperator.Or;
            filter.Conditions = new ConditionExpression[] { condition };

            OrderExpression orderExp = new OrderExpression();
            orderExp.AttributeName = "modifiedon";
            orderExp.OrderType = OrderType.Descending;

            QueryExpression query = new QueryExpression();
            query.EntityName = (EntityName.account).ToString();
            query.ColumnSet = accountColumns;
            query.Criteria = filter;
            query.Orders = new OrderExpression[] { orderExp };
            #endregion

            BusinessEntityCollection results = serviceWrapper.crmService.RetrieveMultiple(query);
            if (results.BusinessEntities.Length == 1)
            {
                return results.BusinessEntities[0] as account;
            }
            return null;
        }

        /// <summary>
        /// Shared by both stop buttons and by the end-of-scan path in btnAJAXNext_Click. Returns
        /// the page to its start state with the inputs visible again.
        /// </summary>
        void btnStop_Click(object sender, EventArgs e)
        {
            Session.Abandon();

            tblSubs.Rows.Clear();
            lblStatus.Text = "Click Start to begin Searching";
            btnAJAXNext.Text = "Start";
            lblStatus.Visible = true;
            btnAJAXNext.Visible = true;
            pnlContinue.Visible = false;
            btnNormalStop.Visible = false;

            // Clearing accounts makes the next read of the property run the active-account query
            // again.
            accountsIndex = 0;
            accounts = null;
            mergeAccounts = null;
            mergeMasterID = Guid.Empty;

            // The boxes are emptied first and then filled by the checks below: the start with 1
            // and the end with the stored maximum.
            txtMin.Text = String.Empty;
            txtMax.Text = String.Empty;
            lblStatusCounter.Text = "";

            txtMax.Visible = true;
            txtMin.Visible = true;
            lblMinMax1.Visible = true;
            lblMinMax2.Visible = true;

            btnMerge.Visible = false;

            Session.Abandon();

            //try to populate the numerical held in the db.
            if (txtMin.Text == string.Empty)
                txtMin.Text = (accountsIndex + 1).ToString();
            // The stored maximum is not reset here. A stored -1 makes the getter re-query the
            // accounts, because accounts was cleared above.
            if (txtMax.Text == string.Empty)
            {
                //grab and store the max index			
                txtMax.Text = accountsMaxIndex.ToString();

                DisplayCounter();
            }
        }

        /// <summary>
        /// Merges every checked subordinate row into the account whose radio button is selected,
        /// then removes the merged rows from both the grid and the stored group.
        /// </summary>
        void btnMerge_Click(object sender, EventArgs e)
        {
            Guid master = Guid.Empty;
            // The master ID comes from the TAG of the checked radio button; if several are
            // checked, the last one found wins.
            foreach (TableRow tr in tblSubs.Rows)
            {
                foreach (TableCell tc in tr.Cells)
                {
                    foreach (System.Web.UI.Control c in tc.Controls)
                    {
                        if (c.GetType() == typeof(BAnthemRadioButton))
                        {
                            if ((c as BAnthemRadioButton).Checked)
                            {
                                master = new Guid((c as BAnthemRadioButton).TAG);
                            }
                        }
                    }
                }
            }
            int mergedCount = 0;
            ArrayList mergedRows = new ArrayList();
            // Without a master nothing is merged, and the message is shown instead.
            if (master != Guid.Empty)
            {
                foreach (TableRow tr in tblSubs.Rows)
                {
                    foreach (TableCell tc in tr.Cells)
                    {
                        foreach (System.Web.UI.Control c in tc.Controls)
                        {
                            if (c.GetType() == typeof(BAnthemCheckBox))
                            {
                                if ((c as BAnthemCheckBox).Checked)
                                {


                                    serviceWrapper.crmService.PreAuthenticate = true;
                                    // Each checked checkbox's TAG holds the ID of the account to
                                    // merge into the master, so each checked row triggers one
                                    // merge call.
                                    Merge.MergeAccounts(master, new Guid((c as BAnthemCheckBox).TAG), serviceWrapper.crmService, true);
                                    // Rows are collected here and removed after the loop, because
                                    // removing rows from tblSubs.Rows while enumerating it would
                                    // break the enumeration.
                                    mergedRows.Add(tr);
                                    // The stored group is updated too, so a later postback does
                                    // not rebuild the merged row.
                                    removeAccount(new Guid((c as BAnthemCheckBox).TAG));
                                    lblStatus.Text = "Merged";
                                    mergedCount++;
                                }
                            }
                        }
                    }
                }
                foreach (TableRow tr in mergedRows)
                {
                    tblSubs.Rows.Remove(tr);
                }
            }
            else
            {
                ShowMessage("No master account has been selected. <br>Please select one from the first column.");
            }

            // Checking panel visibility keeps the no-master message from being replaced by this
            // one.
            if (mergedCount == 0 && !pnlErrorMessage.Visible)
            {
                ShowMessage("No subordinate accounts have been selected. <br>Please select one or more accounts from the last columm.");
            }
        }

        /// <summary>
        /// Rebuilds the stored group's entity array without the account with the given ID; an ID
        /// not in the group leaves the array unchanged.
        /// </summary>
        void removeAccount(Guid id)
        {
            ArrayList accts = new ArrayList();
            foreach (BusinessEntity bus in mergeAccounts.BusinessEntities)
            {
                account acc = (account)bus;
                if (acc.accountid.Value != id)
                    accts.Add(acc);
            }

            BusinessEntity[] bes = new BusinessEntity[accts.Count];
            for (int i = 0; i < bes.Length; i++)
            {
                bes[i] = accts[i] as account;
            }
            // The filtered array is assigned to the collection the property returned, so no new
            // collection is stored in Session.
            mergeAccounts.BusinessEntities = bes;
        }

        //The following two properties(accounts and accountsIndex) are used to ensure that the state of the two variables
        //are preserved across multiple clicks of the Next button, without actually having to do a postback. 
        BusinessEntityCollection accounts
        {
            // Returns the cached list, or queries the ID and name of every active account and
            // caches the result when it is not empty.
            get
            {
                if (Session.Contents["AccountsList"] != null)
                {
                    return (Session.Contents["AccountsList"] as BusinessEntityCollection);

                }
                else
                {
                    ColumnSet accountColumns = new ColumnSet();
                    accountColumns.Attributes = new string[] { "accountid", "name" };

                    ConditionExpression condition = new ConditionExpression();
                    condition.AttributeName = "statecode";
                    condition.Operator = ConditionOperator.Equal;
                    condition.Values = new string[] { "Active" };

                    FilterExpression filter = new FilterExpression();
                    filter.FilterOperator = LogicalOperator.And;
                    filter.Conditions = new ConditionExpression[] { condition };


                    QueryExpression query = new QueryExpression();
                    query.EntityName = (EntityName.account).ToString();
                    query.ColumnSet = accountColumns;
                    query.Criteria = filter;
                    BusinessEntityCollection results = serviceWrapper.crmService.RetrieveMultiple(query);
                    // An empty result is not cached, so every read repeats the query until some
                    // accounts exist.
                    if (results.BusinessEntities.Length > 0)
                    {
                        accounts = results;
                        return accounts;
                    }
                    else
                        return new BusinessEntityCollection();
                }
            }
            // Setting null clears the cache and forces a new query on the next read.
            set
            {
                Session.Contents["AccountsList"] = value;
            }
        }

        /// <summary>
        /// Current 0-based scan position, kept in Session as a long.
        /// </summary>
        long accountsIndex
        {
            get
            {
                if (Session.Contents["AccountsListIndex"] != null)
                {
                    return long.Parse(Session.Contents["AccountsListIndex"].ToString());

                }
                else
                {
                    // Stores 0 and then reads the property again, which now takes the first branch
                    // and returns 0.
                    Session.Contents["AccountsListIndex"] = 0L;
                    return accountsIndex;
                }
            }
            set
            {
                Session.Contents["AccountsListIndex"] = value;
            }
        }

        /// <summary>
        /// Exclusive end of the scan; a stored value of -1 means the whole list.
        /// </summary>
        long accountsMaxIndex
        {
            get
            {
                if (Session.Contents["AccountsMaxIndex"] != null)
                {
                    long max = long.Parse(Session.Contents["AccountsMaxIndex"].ToString());
                    // A negative stored maximum ("MAX" is saved as -1) is cleared here and the
                    // getter recurses, which replaces it with the number of accounts in the
                    // current list.
                    if (max < 0)
                    {
                        Session.Contents["AccountsMaxIndex"] = null;
                        return accountsMaxIndex;
                    }
                    else
                        return max;

                }
                else
                {
                    // When no maximum is stored, it defaults to the number of accounts, the
                    // scan's exclusive end, so 10 accounts give 10; an empty list gives 0.
                    // Reading this property can therefore trigger the full account query.
                    Session.Contents["AccountsMaxIndex"] = accounts.BusinessEntities.Length;
                    // The recursive read returns the stored count, because a count is never
                    // negative.
                    return accountsMaxIndex;
                }
            }
            set
            {
                Session.Contents["AccountsMaxIndex"] = value;
            }
        }
        /// <summary>
        /// The candidate group currently shown. When nothing is stored, an empty collection is
        /// returned instead of null, which is what Page_Load's check relies on.
        /// </summary>
        BusinessEntityCollection mergeAccounts
        {
            get
            {
                if (Session.Contents["mergeAccounts"] != null)
                {
                    return (Session.Contents["mergeAccounts"] as BusinessEntityCollection);

                }
                else
                {
                    return new BusinessEntityCollection();
                }
            }
            set
            {
                Session.Contents["mergeAccounts"] = value;
            }
        }
        /// <summary>
        /// ID of the account the current group was found from; Guid.Empty when nothing is stored.
        /// </summary>
        private Guid mergeMasterID
        {
            get
            {
                if (Session.Contents["mergeMasterID"] != null)
                {
                    // The value is converted through its string form back into a Guid.
                    return new Guid(Session.Contents["mergeMasterID"].ToString());
                }
                else
                    return Guid.Empty;
            }
            set
            {
                Session.Contents["mergeMasterID"] = value;
            }
        }

        /// <summary>
        /// Returns the full name of the system user with the given ID, or an empty string if no
        /// user matches.
        /// </summary>
        private string GetOwnerName(string id)
        {
            ColumnSet userColumns = new ColumnSet();
            userColumns.Attributes = new string[] { "fullname" };

            ConditionExpression condition = new ConditionExpression();
            condition.AttributeName = "systemuserid";
            condition.Operator = ConditionOperator.Equal;
            condition.Values = new string[] { id };

            FilterExpression filter = new FilterExpression();
            filter.FilterOperator = LogicalOperator.And;
            filter.Conditions = new ConditionExpression[] { condition };


            QueryExpression query = new QueryExpression();
            query.EntityName = (EntityName.systemuser).ToString();
            query.ColumnSet = userColumns;
            query.Criteria = filter;
            BusinessEntityCollection results = serviceWrapper.crmService.RetrieveMultiple(query);
            if (results.BusinessEntities.GetLength(0) > 0)
            {
                systemuser user = results.BusinessEntities.GetValue(0) as systemuser;
                return user.fullname;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Counts the contacts whose parent customer is the given account by fetching them all.
        /// Three matches give "3 Contacts", and none gives "0 Contacts".
        /// </summary>
        private string GetNumberOfContacts(string accountId)
        {
            ColumnSet contactColumns = new ColumnSet();
            contactColumns.Attributes = new string[] { "parentcustomerid", "fullname" };
            //query criteria
            ConditionExpression condition = new ConditionExpression();
            condition.AttributeName = "parentcustomerid";
            condition.Operator = ConditionOperator.Equal;
            condition.Values = new string[] { accountId };

            FilterExpression filter = new FilterExpression();
            filter.FilterOperator = LogicalOperator.And;
            filter.Conditions = new ConditionExpression[] { condition };


            QueryExpression query = new QueryExpression();
            query.EntityName = EntityName.contact.ToString();
            query.ColumnSet = contactColumns;
            query.Criteria = filter;
            BusinessEntityCollection results = serviceWrapper.crmService.RetrieveMultiple(query);
            if (results.BusinessEntities.GetLength(0) > 0)
            {
                return results.BusinessEntities.GetLength(0) + " Contacts";
            }
            else
            {
                return "0 Contacts";
            }
        }

        /// <summary>
        /// When a radio button becomes checked, the checkbox with the same TAG is unchecked and
        /// disabled, so the master cannot also be merged into itself. Every other checkbox is
        /// enabled again.
        /// </summary>
        private void rdo_CheckedChanged(object sender, EventArgs e)
        {
            BAnthemRadioButton rdo = (sender as BAnthemRadioButton);
            // Unchecking a radio button changes nothing here.
            if (rdo.Checked)
            {
                foreach (TableRow tr in tblSubs.Rows)
                {
                    foreach (TableCell tc in tr.Cells)
                    {
                        foreach (System.Web.UI.Control c in tc.Controls)
                        {

                            if (c.GetType() == typeof(BAnthemCheckBox))
                            {
                                BAnthemCheckBox chk = c as BAnthemCheckBox;
                                // The radio button and checkbox on one row share a TAG, the
                                // account ID, which is how the two are matched.
                                if (rdo.TAG == chk.TAG)
                                {
                                    chk.Enabled = false;
                                    if (chk.Checked)
                                    {
                                        chk.Checked = false;
                                    }
                                }
                                else
                                {
                                    if (!chk.Enabled)
                                    {
                                        chk.Enabled = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Enables Merge only while at least one subordinate checkbox is checked.
        /// </summary>
        private void chk_CheckedChanged(object sender, EventArgs e)
        {
            int i = 0;
            foreach (TableRow tr in tblSubs.Rows)
            {
                foreach (TableCell tc in tr.Cells)
                {
                    foreach (System.Web.UI.Control c in tc.Controls)
                    {
                        if (c.GetType() == typeof(BAnthemCheckBox))
                        {
                            if ((c as BAnthemCheckBox).Checked)
                                i++;
                        }
                    }
                }
            }
            if (i > 0)
                btnMerge.Enabled = true;
            else
                btnMerge.Enabled = false;
        }

        /// <summary>
        /// Hiding the panel matters beyond looks, because btnMerge_Click skips its no-subordinate
        /// message while the panel is visible.
        /// </summary>
        private void lblOK_Click(object sender, EventArgs e)
        {
            pnlErrorMessage.Visible = false;
        }

        /// <summary>
        /// The attribute lets Anthem client script call this method. It waits 100 ms and returns
        /// the counter plus one, so 4 gives 5.
        /// </summary>
        [Anthem.MethodAttribute]
        public int UpdateCounter(int iCounter)
        {
            System.Threading.Thread.Sleep(100);

            iCounter++;
            return (iCounter);
        }
    }
}
