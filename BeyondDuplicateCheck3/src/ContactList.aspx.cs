/*
 * Lists the contacts of one CRM account as table rows, each with a link that opens that contact in
 * the CRM edit form. On load the page creates a CrmWrapper and points its client and CRM service
 * proxies at the URLs in the appSettings keys CRMUrl and WSUrl. It authenticates to CRM with the
 * current Windows credentials. The CRM query runs and fills tblContactList only on a first,
 * non-postback request that carries a single accountid parameter.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.DirectoryServices;
using System.Web.Security;
using System.Security.Principal;
using Microsoft.Win32;
using ASK.CompanyAuthentication;
using ASK.WebServiceWrapper;
using ASK.WebServiceWrapper.CrmSdk;
using ASK.WebServiceWrapper.ClientService;



namespace BeyondDuplicateCheck3
{
	public class ContactList : System.Web.UI.Page
	{
		/// <summary>
		/// Page_Load appends one row to this table for each contact it finds.
		/// </summary>
		protected System.Web.UI.WebControls.Table tblContactList;		
		/// <summary>
		/// Holds the CRM and client service proxies; Page_Load creates it on first use and must
		/// configure it before the query runs.
		/// </summary>
		private CrmWrapper serviceWrapper;

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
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
			this.Load += new System.EventHandler(this.Page_Load);
		}

		private static string productName  = "BeyondDuplicateCheck";
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (serviceWrapper == null)
				serviceWrapper = new CrmWrapper();              
               
            // The URLs are read before the proxies are created so the null-checked blocks below
            // can copy them in; a missing key yields null.
            serviceWrapper.CRMUrl = System.Configuration.ConfigurationSettings.AppSettings["CRMUrl"];
			serviceWrapper.WSUrl = System.Configuration.ConfigurationSettings.AppSettings["WSUrl"];
                
			if (serviceWrapper.clientService == null)
			{
				serviceWrapper.clientService = new BeyondClientService();
				serviceWrapper.clientService.Url = serviceWrapper.WSUrl; //our web service URL needs to be set manually.
			}

            if (serviceWrapper.crmService == null)
            {
                // DefaultCredentials authenticates as the current security context, and the
                // returned service's Url is then replaced with the configured CRM URL.
                serviceWrapper.crmService = serviceWrapper.AuthenticateCRM(System.Net.CredentialCache.DefaultCredentials);
				serviceWrapper.crmService.Url = serviceWrapper.CRMUrl;
            }

            // If we have no postback
            if (!Page.IsPostBack)
            {
                // The query runs only when accountid is the sole query-string parameter and is not
                // the empty string; any extra parameter skips the query and leaves the table
                // empty.
                if (Request.QueryString.Count == 1 && Request.QueryString["accountid"] != "")
                {
                    // Because we don't have a postback we need to process the parameters)
                    string AccountID = Request.QueryString["accountid"];
                    
                    //Query CRM for all contacts

                    //Build Query Expression
                    ColumnSet contactAttributes = new ColumnSet();
                    // Only these attributes are fetched; fullname and contactid are read below, so
                    // removing them would leave those fields unset.
                    contactAttributes.Attributes = new string[] {
                                                                "parentcustomerid",
                                                                "fullname",
                                                                "contactid"
                                                                };


                    // Matches contacts whose parent customer is the requested account, using the
                    // raw query-string value as the id.
                    ConditionExpression accountCondition = new ConditionExpression();
                    accountCondition.AttributeName = "parentcustomerid";
                    accountCondition.Operator = ConditionOperator.Equal;
                    accountCondition.Values = new string[] { AccountID };

                    FilterExpression accountFilter = new FilterExpression();
                    // With a single condition the And operator does not change the result; any
                    // conditions added later would all have to match.
                    accountFilter.FilterOperator = LogicalOperator.And;
                    accountFilter.Conditions = new ConditionExpression[] { accountCondition };

                    QueryExpression contactQuery = new QueryExpression();
                    contactQuery.EntityName = EntityName.contact.ToString();
                    contactQuery.ColumnSet = contactAttributes;
                    contactQuery.Criteria = accountFilter;

                    // Returns only contacts that match the filter; an empty collection adds no
                    // rows.
                    BusinessEntityCollection contactCollection = serviceWrapper.crmService.RetrieveMultiple(contactQuery);

                    foreach(BusinessEntity entity in contactCollection.BusinessEntities)
                    {

                        // The cast holds because the query names the contact entity.
                        contact ContactEntity = (contact)entity;

                        //Add A row to the table
                        TableRow tr = new TableRow();
                        TableCell tc1 = new TableCell();
                        TableCell tc2 = new TableCell();                       

                        HyperLink cLink = new HyperLink();  

                        tr.Cells.Add(tc1);
                        tr.Cells.Add(tc2);
                        tc2.Controls.Add(cLink);

                        // The name is encoded because TableCell.Text is written into the page
                        // without encoding.
                        tc1.Text = HttpUtility.HtmlEncode(ContactEntity.fullname);
                        cLink.Text = "Click Here To Open";
                        // Clicking opens the CRM contact edit page for this contactid in a new,
                        // sized window, on the host that Functions.CRMServer returns for the CRM
                        // URL.
                        cLink.Attributes.Add("onClick", "window.open('http://"+Functions.CRMServer(serviceWrapper.CRMUrl)+"/sfa/conts/edit.aspx?id=" + ContactEntity.contactid.Value.ToString() + "','_blank','width=1000,height=550,resizable=1,location=0,menubar=0,scrollbars=0,status=1,titlebar=1,toolbar=0');");
                        cLink.Attributes.Add("onMouseOver", "this.style.cursor = 'hand'");
                        cLink.Font.Bold = true;
                        cLink.Font.Underline = true;
                        
                        // Rows appear in the order in which CRM returned the contacts.
                        tblContactList.Rows.Add(tr);
                    }


                    
                }
            }
		}
	}
}
