<%@ Page Language="C#" AutoEventWireup="false" CodeBehind="SendSMS.aspx.cs" Inherits="BeyondSms.SendSMS" %>
<html>
<head>
	<title>Send SMS</title>
	<script type="text/javascript">
		// Shows how many characters the message has, and enables Send only while there is both a
		// mobile number and some text.
		function smsCounter(message, counter, send, mobile)
		{
			counter.value = message.value.length;
			send.disabled = (mobile.value.length == 0 || message.value.length == 0);
		}
	</script>
</head>
<body>
	<form id="Form1" method="post" runat="server">
		<p><asp:Label id="lblCredits" runat="server" /> <asp:LinkButton id="lnkASKSMS" runat="server" Text="SMS site" Visible="false" /></p>
		<p><asp:Label id="lblMobileNumber" runat="server" Text="Mobile number" /><br />
		<asp:TextBox id="txtMobileNumber" runat="server" Enabled="false" /></p>
		<p><asp:Label id="lblMessage" runat="server" Text="Message" /><br />
		<asp:TextBox id="txtMessage" runat="server" TextMode="MultiLine" Rows="5" Columns="40" /><br />
		Characters: <input type="text" id="txtCountValue" value="0" size="4" readonly="readonly" /></p>
		<p>
			<asp:Button id="btnSend" runat="server" Text="Send" />
			<asp:Button id="btnCancel" runat="server" Text="Cancel" />
		</p>
	</form>
</body>
</html>
