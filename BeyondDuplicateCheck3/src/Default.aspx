<%@ Page Language="C#" AutoEventWireup="false" CodeBehind="Default.aspx.cs" Inherits="BeyondDuplicateCheck3._Default" %>
<html>
<head>
	<title>Duplicate Check</title>
</head>
<body>
	<form id="Form1" method="post" runat="server">
		<p><asp:Label id="lblCaption" runat="server" Text="Search for duplicate accounts" /></p>
		<p>
			<asp:TextBox id="txtSearchTerms" runat="server" Columns="50" />
			<asp:Button id="btnSearch" runat="server" Text="Search" />
			<asp:CheckBox id="chkAutoCheck" runat="server" Text="Search automatically" AutoPostBack="true" />
		</p>
		<asp:Table id="tblResults" runat="server" BorderWidth="1" GridLines="Both" CellPadding="3" />
		<p>
			<asp:Button id="btnAddAnyways" runat="server" Text="AutoMerge" />
			<asp:Button id="btnOpenIt" runat="server" Text="Merge" />
			<input type="button" value="<%= cancelCaption %>" onclick="window.close();" />
		</p>
	</form>
</body>
</html>
