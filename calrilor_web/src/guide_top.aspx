<%@ Page Language="C#" AutoEventWireup="false" Inherits="calrilor_web.guide_top" %>
<html>
<head><link rel="stylesheet" href="guide.css" /></head>
<body class="top" onload="parent.frames['main'].location.href = 'view_guide.aspx';">
	<form id="guideForm" method="post" runat="server">
		<asp:DropDownList id="dateJump" runat="server" AutoPostBack="True" />
		<asp:DropDownList id="timeJump" runat="server" AutoPostBack="True" />
		<asp:HyperLink id="linkBack" runat="server" />
		<asp:HyperLink id="linkForward" runat="server" />
		<a href="manage_recordings.aspx" target="main">Manage Recordings</a>
	</form>
</body>
</html>
