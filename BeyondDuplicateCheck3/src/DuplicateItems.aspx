<%@ Page Language="C#" AutoEventWireup="false" CodeBehind="DuplicateItems.aspx.cs" Inherits="BeyondDuplicateCheck3.DuplicateItems" %>
<%@ Register TagPrefix="anthem" Namespace="Anthem" Assembly="Anthem" %>
<html>
<head>
	<title>Duplicate Scan</title>
</head>
<body>
	<form id="Form1" method="post" runat="server">
		<p>
			<anthem:Label id="lblMinMax1" runat="server" Text="Start at account" />
			<anthem:TextBox id="txtMin" runat="server" Text="1" Columns="6" />
			<anthem:Label id="lblMinMax2" runat="server" Text="End at account (or 'max')" />
			<anthem:TextBox id="txtMax" runat="server" Columns="6" />
		</p>
		<p>
			<anthem:Label id="lblStatus" runat="server" Text="Click Start to begin Searching" />
			<anthem:Label id="lblStatusCounter" runat="server" />
		</p>
		<p>
			<anthem:Button id="btnAJAXNext" runat="server" Text="Start" />
			<anthem:Button id="btnNormalStop" runat="server" Text="Stop" Visible="false" />
		</p>
		<anthem:Panel id="pnlErrorMessage" runat="server" Visible="false">
			<anthem:Label id="lblErrorMessage" runat="server" />
			<anthem:Button id="lblOK" runat="server" Text="OK" />
		</anthem:Panel>
		<anthem:Panel id="pnlContinue" runat="server" Visible="false">
			<anthem:Label id="lblContinueMessage" runat="server" Text="100 accounts checked without duplicates. Continue?" />
			<anthem:Button id="btnContinue" runat="server" Text="Continue" />
			<anthem:Button id="btnStop" runat="server" Text="Stop" />
		</anthem:Panel>
		<anthem:Table id="tblSubs" runat="server" BorderWidth="1" GridLines="Both" CellPadding="3" />
		<anthem:Table id="Table1" runat="server" />
		<p><anthem:Button id="btnMerge" runat="server" Text="Merge" Visible="false" /></p>
	</form>
</body>
</html>
