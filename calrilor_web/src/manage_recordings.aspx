<%@ Page Language="C#" AutoEventWireup="false" Inherits="calrilor_web.manage_recordings" %>
<html>
<head><link rel="stylesheet" href="guide.css" /></head>
<body>
	<asp:Table id="schedView" runat="server" />
</body>
</html>
