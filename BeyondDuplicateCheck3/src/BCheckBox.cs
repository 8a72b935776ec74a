/*
 * Adds a string TAG property to the standard check box so each instance can carry extra data.
 */
using System.Web.UI.WebControls;
namespace BeyondDuplicateCheck3
{
	public class BCheckBox : System.Web.UI.WebControls.CheckBox 
	{
		
		private string tag;
		public string TAG
		{
			get
			{
				return this.tag;
			}
			set
			{
				this.tag = value;
			}
		}
	}
}
