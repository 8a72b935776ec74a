<%@ Page Language="C#" AutoEventWireup="false" CodeBehind="ContactList.aspx.cs" Inherits="BeyondDuplicateCheck3.ContactList" %>
<html>
<head>
	<title>Contacts</title>
</head>
<body>
	<form id="Form1" method="post" runat="server">
		<asp:Table id="tblContactList" runat="server" CellPadding="3" />
	</form>
</body>
</html>
