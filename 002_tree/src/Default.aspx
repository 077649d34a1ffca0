<%@ Page language="c#" %>
<html>
<head><meta charset="utf-8"><title>分类树</title></head>
<frameset cols="240,*">
	<frame name="left" src="show.aspx">
	<frame name="main" src="operation.aspx">
</frameset>
</html>
