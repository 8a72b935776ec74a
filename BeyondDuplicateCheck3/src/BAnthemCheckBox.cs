/*
 * Adds a string TAG property to the Anthem check box so each instance can carry extra data.
 */
using System.Web.UI.WebControls;
namespace BeyondDuplicateCheck3
{
	public class BAnthemCheckBox : Anthem.CheckBox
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
