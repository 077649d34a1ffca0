<%@ Page Language="C#" %>
<%@ Register TagPrefix="bh" Namespace="Brarevio.Highlight.Extensions.ToolbarButtons" Assembly="Brarevio.Highlight.Extensions" %>
<script runat="server">
	void Page_Load( object sender, EventArgs e )
	{
		if( IsPostBack )
		{
			Brarevio.Highlight.Extensions.CodeBlockHighlighter h = new Brarevio.Highlight.Extensions.CodeBlockHighlighter();
			h.ShowLineNumbers = lineNumbers.Checked;
			output.Text = h.Highlight( editor.Text );
		}
	}
</script>
<html>
<head><meta charset="utf-8"><title>Brarevio.Highlight.Extensions</title></head>
<body>
	<form runat="server">
		<bh:InsertCodeBlock runat="server" /><br />
		<asp:TextBox id="editor" TextMode="MultiLine" Rows="12" Columns="80" runat="server" /><br />
		<asp:CheckBox id="lineNumbers" Text="Line numbers" runat="server" />
		<asp:Button Text="Highlight" runat="server" />
		<asp:Literal id="output" runat="server" />
	</form>
</body>
</html>
