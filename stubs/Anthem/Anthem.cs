// Stand-in for the Anthem AJAX control library, which no package registry serves: the controls the
// project names are the plain Web Forms controls of the same names and post back normally.
using System;

namespace Anthem
{
	public class Button : System.Web.UI.WebControls.Button
	{
	}

	public class Label : System.Web.UI.WebControls.Label
	{
	}

	public class Table : System.Web.UI.WebControls.Table
	{
	}

	public class Panel : System.Web.UI.WebControls.Panel
	{
	}

	public class TextBox : System.Web.UI.WebControls.TextBox
	{
	}

	public class CheckBox : System.Web.UI.WebControls.CheckBox
	{
	}

	public class RadioButton : System.Web.UI.WebControls.RadioButton
	{
	}

	/// <summary>
	/// Marks a page method that Anthem would let the browser call; here it only marks it.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class MethodAttribute : Attribute
	{
	}
}
