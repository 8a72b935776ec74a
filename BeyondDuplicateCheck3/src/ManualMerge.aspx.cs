using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace BeyondDuplicateCheck3
{
	/// <summary>
	/// Summary description for ManualMerge.
	/// </summary>
	public class ManualMerge : System.Web.UI.Page
	{

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Each query key and value is HTML-encoded before it is echoed, so request text is
			// never written to the page as markup.
			foreach (string s in Request.QueryString.Keys) 
			{
				Response.Write(Server.HtmlEncode(s) + " - " + Server.HtmlEncode(Request.QueryString[s]) + "<br>");
			}
			// UrlReferrer is null when the browser sends no Referer header.
			if (Request.UrlReferrer != null)
			{
				Response.Write("<Br><br>" + Server.HtmlEncode(Request.UrlReferrer.ToString()));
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
			Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
