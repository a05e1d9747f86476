<%@ Page Language="C#" AutoEventWireup="false" Inherits="calrilor_web.view_guide" %>
<html>
<head>
	<link rel="stylesheet" href="guide.css" />
	<script type="text/javascript">
		var selectedCell = null;
		var selectedClass = null;
		function selectShow(oid)
		{
			if (selectedCell != null) selectedCell.className = selectedClass;
			selectedCell = document.getElementById(oid);
			selectedClass = selectedCell.className;
			selectedCell.className = "selShow";
		}
	</script>
</head>
<body>
	<asp:Table id="mainView" runat="server" />
</body>
</html>
