using System;
using System.ComponentModel;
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

namespace BeyondDuplicateCheck3
{
	public class CheckParameters : System.Web.UI.Page
	{		
		
		/// <summary>
		/// Lists every query-string key and value. Both are HTML-encoded so submitted text is shown
		/// as text and not rendered as markup.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			this.Response.Write("text<br>");
			foreach(string value in Request.QueryString)
			{
				Response.Write(Server.HtmlEncode(value) + " : " + Server.HtmlEncode(Request.QueryString[value]) + "<br>");
			}	
		}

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
		#endregion
	}
}
