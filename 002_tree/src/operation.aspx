<%@ Page language="c#" Inherits="tree.operation" AutoEventWireup="false" %>
<html>
<head><meta charset="utf-8"><title>operation</title></head>
<body>
	<form id="Form1" method="post" runat="server">
		当前分类：<asp:Label id="lblClassName" runat="server"></asp:Label><br>
		<asp:TextBox id="className" runat="server"></asp:TextBox>
		<asp:Button id="updata" runat="server" Text="修改名称"></asp:Button><br>
		<asp:TextBox id="addTName" runat="server"></asp:TextBox>
		<asp:Button id="addT" runat="server" Text="添加同级分类"></asp:Button><br>
		<asp:TextBox id="addXName" runat="server"></asp:TextBox>
		<asp:Button id="addX" runat="server" Text="添加子分类"></asp:Button><br>
		<asp:Button id="delete" runat="server" Text="删除当前分类"></asp:Button>
	</form>
</body>
</html>
