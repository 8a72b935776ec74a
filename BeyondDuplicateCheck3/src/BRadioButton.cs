/*
 * Adds a string TAG property to the standard radio button so each instance can carry extra data.
 */
using System.Web.UI.WebControls;
namespace BeyondDuplicateCheck3
{
	public class BRadioButton : System.Web.UI.WebControls.RadioButton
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
