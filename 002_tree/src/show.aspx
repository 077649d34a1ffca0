<%@ Page language="c#" Inherits="tree.show" AutoEventWireup="false" %>
<%@ Register TagPrefix="iewc" Namespace="Microsoft.Web.UI.WebControls" Assembly="Microsoft.Web.UI.WebControls" %>
<html>
<head><meta charset="utf-8"><title>show</title><base target="main"></head>
<body>
	<form id="Form1" method="post" runat="server">
		<iewc:TreeView id="TreeView1" runat="server"></iewc:TreeView>
	</form>
</body>
</html>
