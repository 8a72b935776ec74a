using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using ASK.WebServiceWrapper;
using ASK.WebServiceWrapper.CrmSdk;
using ASK.WebServiceWrapper.ClientService;
using System.Xml.Serialization;
using System.Net;
using System.Configuration;
using ASK.CompanyAuthentication;

namespace BeyondSms
{
	/// <summary>
	/// Summary description for SendSMS.
	/// </summary>
	public class SendSMS : System.Web.UI.Page
	{
		#region controls

		#region WebForm Controls

		protected System.Web.UI.WebControls.TextBox txtMessage;
		protected System.Web.UI.WebControls.TextBox txtMobileNumber;
		protected System.Web.UI.WebControls.Label lblMobileNumber;
		protected System.Web.UI.WebControls.Label lblMessage;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.Button btnSend;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.WebControls.Label lblCredits;
		protected System.Web.UI.WebControls.LinkButton lnkASKSMS;

		#endregion
		
		// Wrapper Class for SDK Call
		private CrmWrapper serviceWrapper;

		#endregion

		private static string productName = "BeyondSMS";
		
		#region SDK Call
		/// <summary>
		/// This runs on every request, postbacks included. Both appSettings keys must exist, as
		/// written by the installer, or ToString throws before anything is shown.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			#region Initialise SDK Accessors
			if(serviceWrapper == null)
			{
				serviceWrapper = new CrmWrapper();
				
			}

			// System Parameters taken from AppSettings

			serviceWrapper.CRMUrl  = System.Configuration.ConfigurationSettings.AppSettings["CRMServer"].ToString();
			
			serviceWrapper.WSUrl = System.Configuration.ConfigurationSettings.AppSettings["BeyondClientService"].ToString();
		
			if(serviceWrapper.clientService == null)
			{
				serviceWrapper.clientService = new BeyondClientService();
				serviceWrapper.clientService.Url = serviceWrapper.WSUrl;
			}
			
			if(serviceWrapper.crmService == null)
			{
				// CRM calls run as the identity the request executes under.
				serviceWrapper.crmService = serviceWrapper.AuthenticateCRM(CredentialCache.DefaultCredentials);
				serviceWrapper.crmService.Url = serviceWrapper.CRMUrl;
			}
	
			#endregion

			// The authorisation and balance check runs only on first load. On postback,
			// btnSend_Click checks again through CanSendSMS.
			if(!Page.IsPostBack)
			{
				#region Check authentication and credits
				string emailAddress = string.Empty;				
				int credits = 0;
				
				// A negative value picks the message in the switch below. -5 and -4 are set here;
				// smaller negatives come from CheckSMSBalance.
				if(Authentication.isAuthorised(productName, serviceWrapper.crmService, serviceWrapper.clientService) == false)
				{
					// Not authorized
					credits = -5;
				}
				else
				{
					SMSActivation.Activate(serviceWrapper.crmService, serviceWrapper.clientService);
									
					emailAddress = GetEmailAddress();
					// Null means the user record has no email value. An unmatched user gives an
					// empty string instead, which is passed on to the balance check.
					if(emailAddress == null)
					{
						credits = -4;
					}
					else
					{
						credits = serviceWrapper.clientService.CheckSMSBalance(emailAddress);
						
					}
				}

				// A zero balance still enables the page here. Sending is refused later, because
				// CanSendSMS needs a balance above zero.
				if(credits >= 0)
				{
					lblCredits.Text = credits + " Credits Available";
					txtMobileNumber.Enabled = true;
					lnkASKSMS.Visible = false;

					#region Retrieve Contact Number from System App using QueryStrings
				
					foreach(string key in Request.QueryString.Keys)
					{
						if(key == "oId")
						{
							// oId must be a Guid string, or the Guid constructor throws.
							txtMobileNumber.Text = GetContactMobileNumber(new Guid(Request.QueryString["oId"]));
						}
					}
					
					string textMobile = txtMobileNumber.Text;

					txtMobileNumber.Text = string.Empty;

					// Keeps only digits, plus a '+' when the raw number starts with one. For
					// example "+61 (4) 1234-567" becomes "+6141234567", and " +61 4" becomes
					// "614".
					foreach(char c in textMobile)
					{
						if( ( c >= '0' &&  c <= '9') 
							|| (c == '+' && (textMobile.IndexOf(c) == 0)))
						{
							txtMobileNumber.Text += c;
						}
					}
					#endregion
					
				}
				else
				{

					// A negative value not listed here leaves the label text unchanged, but the
					// inputs are still disabled below.
					switch(credits)
					{
						case -5:
							lblCredits.Text = "You are not authorised to use this module.";
							lnkASKSMS.Visible = false;
							break;

						case -4:
							lblCredits.Text = "Your user account has no email address.<br>" +
								"Please correct and try again";
							lnkASKSMS.Visible = false;
							break;

						case -3:
							lblCredits.Text = "Unable to check your balance";
							lnkASKSMS.Visible = false;
							break;
					
						case -2:
							lblCredits.Text = "Invalid email address";
							lnkASKSMS.Visible = false;
							break;

						case -1:
							lblCredits.Text = "User not found. Please use admin account" +
								"<br> to add a new user at the";
							lnkASKSMS.Visible = true;
							break;
			
						case 0:
							lblCredits.Text = "0 Credit. To top-up your account"  +
								"<br>logon to the";
							lnkASKSMS.Visible = true;
							break;
					}
					
					txtMobileNumber.Enabled = false;
					txtMessage.ReadOnly = true;
					btnSend.Enabled = false;
				}

				#endregion
				
				#region Client Side Script Attach
					btnCancel.Attributes.Add("onClick", "window.close();");

					lnkASKSMS.Attributes.Add("onClick", "window.open('http://www.sms-provider.example/sms');");

					// Count Characters
					txtMessage.Attributes.Add("onKeyDown", "smsCounter(document.getElementById('txtMessage'), document.getElementById('txtCountValue'), document.getElementById('btnSend'), document.getElementById('txtMobileNumber'));");
					txtMessage.Attributes.Add("onKeyUp", "smsCounter(document.getElementById('txtMessage'), document.getElementById('txtCountValue'), document.getElementById('btnSend'), document.getElementById('txtMobileNumber'));");
					
					txtMobileNumber.Attributes.Add("onKeyDown", "smsCounter(document.getElementById('txtMessage'), document.getElementById('txtCountValue'), document.getElementById('btnSend'), document.getElementById('txtMobileNumber'));");
					txtMobileNumber.Attributes.Add("onKeyUp", "smsCounter(document.getElementById('txtMessage'), document.getElementById('txtCountValue'), document.getElementById('btnSend'), document.getElementById('txtMobileNumber'));");
				#endregion
			}
		}

		

		/// <summary>
		/// Reads internalemailaddress of the calling user, found by the WhoAmI user id. Returns an
		/// empty string when no record matches.
		/// </summary>
		private string GetEmailAddress()
		{
			// Retrieves the current user.
			WhoAmIRequest systemUserRequest = new WhoAmIRequest();
			WhoAmIResponse systemUserResponse = (WhoAmIResponse)serviceWrapper.crmService.Execute(systemUserRequest);		

			// The Query is in 3 statements- Colums, Conditions and Filters. 
			// Using columns to specify what columns are to be retreived.
			ColumnSet cols = new ColumnSet();
			cols.Attributes = new string[] { "internalemailaddress" };	
	

			// Retrieves the user by its guid.
			ConditionExpression conditionExp = new ConditionExpression();
			conditionExp.AttributeName = "systemuserid";
			conditionExp.Operator = ConditionOperator.Equal;
			conditionExp.Values = new string[] {systemUserResponse.UserId.ToString()};
			
			// The filter expression allows the addition of conditions using AND or OR
			FilterExpression filter = new FilterExpression();
			filter.FilterOperator = LogicalOperator.And;
			filter.Conditions = new ConditionExpression[]{conditionExp};

			// The Query expression calls the actual retrieval.
			QueryExpression query = new QueryExpression();
			query.EntityName = EntityName.systemuser.ToString();
			query.ColumnSet  = cols;
			query.Criteria = filter;

			// The RetreiveMultiple SDK Message is called and takes the query as a parameter.
			BusinessEntityCollection resultSet;
			resultSet = serviceWrapper.crmService.RetrieveMultiple(query);

			//Returns the first record retreived
			if (resultSet.BusinessEntities.GetLength(0) > 0) 
			{
				systemuser result = resultSet.BusinessEntities.GetValue(0) as systemuser;

				//returns the retreived systemuser
				return result.internalemailaddress;
			}

			return string.Empty;
		}

		/// <summary>
		/// Returns the contact's mobilephone value, or an empty string when no contact has this id.
		/// </summary>
		private string GetContactMobileNumber(System.Guid id)
		{
			// The Query is in 3 statements- Colums, Conditions and Filters. 
			// Using columns to specify what columns are to be retreived.
			ColumnSet cols = new ColumnSet();
			cols.Attributes = new string[] { "mobilephone"};	
	

			// Retrieves the contact by its id.
			ConditionExpression conditionExp = new ConditionExpression();
			conditionExp.AttributeName = "contactid";
			conditionExp.Operator = ConditionOperator.Equal;
			conditionExp.Values = new string[] {id.ToString()};
			
			// The filter expression allows the addition of conditions using AND or OR
			FilterExpression filter = new FilterExpression();
			filter.FilterOperator = LogicalOperator.And;
			filter.Conditions = new ConditionExpression[]{conditionExp};

			// The Query expression calls the actual retrieval from the Contact Table
			QueryExpression query = new QueryExpression(); // The query Expression
			query.EntityName = EntityName.contact.ToString();	//The table being queried is contact
			query.ColumnSet  = cols;	//columns to be retrieved is mobilephone
			query.Criteria = filter; 	//Filter applied

			// The RetreiveMultiple SDK Message is called and takes the query as a parameter.
			BusinessEntityCollection resultSet;		//The search result will be stored in this
			resultSet = serviceWrapper.crmService.RetrieveMultiple(query); //the Query is sent to the webservice and data come back
			
			//Returns the first record retreived
			if (resultSet.BusinessEntities.GetLength(0) > 0) 
			{
				contact result = resultSet.BusinessEntities.GetValue(0) as contact;

				//returns the retreived contact's mobile number
				return result.mobilephone;
			}

			return string.Empty;
		}
		
		/// <summary>
		/// Repeats the load-time checks, because that result is not kept across the postback. Any
		/// balance of zero or below, including the error codes, refuses the send.
		/// </summary>
		private bool CanSendSMS(string emailAddress)
		{
			if(Authentication.isAuthorised(productName, serviceWrapper.crmService, serviceWrapper.clientService) == false)
			{
				return false;
			}

			if(emailAddress == null)
			{
				return false;
			}

			return serviceWrapper.clientService.CheckSMSBalance(emailAddress) > 0;
		}

		/// <summary>
		/// Any exception from the service becomes false, so the caller can only show its one
		/// generic alert.
		/// </summary>
		private bool SendAnSMS(string mobileNumber, string from, string message)
		{			
			try
			{
				serviceWrapper.clientService.SendSMS(mobileNumber,from, message);
				return true;
			}
			catch
			{
				return false;
			}

			
		}
	
		#endregion

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.		
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lnkASKSMS.Click += new System.EventHandler(this.lnkASKSMS_Click);
			this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		#region CRM Method calls
		private void btnSend_Click(object sender, System.EventArgs e)
		{
						
			string from = GetEmailAddress();

			// Short-circuit order matters: the message is sent only after the checks pass. The
			// user's email is both the balance account and the sender.
			if(CanSendSMS(from) && SendAnSMS(txtMobileNumber.Text, from, txtMessage.Text))
			{
				// The script is written ahead of the page markup and closes the popup window once
				// the message is sent.
				Response.Write ("<script language='javascript'> { window.close();}</script>");
			}
			else
			{
				Response.Write ("<script language='javascript'> alert('An error has occurred while sending your SMS.\\n" +
					"Please try again later.') </script>");
			}

		}
		#endregion

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Response.Write ("<script language='javascript'> { window.close();}</script>");
		
		}

		private void lnkASKSMS_Click(object sender, System.EventArgs e)
		{
			Response.Write("<script language='javascript'> { window.open('http://www.sms-provider.example/sms');}</script>");
		}
	}
}
