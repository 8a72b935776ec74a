<%@ Page Language="C#" AutoEventWireup="false" CodeBehind="ShowNotes.aspx.cs" Inherits="BeyondNotes.ShowNotes" %>
<html>
<head>
	<title><%= pageTitle %></title>
	<script type="text/javascript">
		// Opens the note on the CRM server, in a window of its own.
		function ShowNoteItem(noteid, serverurl)
		{
			window.open('http://' + serverurl + '/notes/edit.aspx?id=' + noteid, '_blank', 'width=600,height=500,resizable=1,location=0,menubar=0,scrollbars=1,status=1,toolbar=0');
		}
	</script>
</head>
<body>
	<h3><%= pageTitle %></h3>
	<%= htmlItems %>
</body>
</html>
