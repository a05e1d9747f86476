<%@ Page Language="C#" AutoEventWireup="false" Inherits="calrilor_web.guide_bottom" %>
<html>
<head><link rel="stylesheet" href="guide.css" /></head>
<body onload="if (/Record/.test(location.search)) parent.frames['main'].location.reload();">
	<asp:Label id="lblTitle" runat="server" Font-Bold="True" /><br />
	<asp:Label id="lblDesc" runat="server" /><br />
	<asp:HyperLink id="botLink1" runat="server" />
	<asp:HyperLink id="botLink2" runat="server" />
</body>
</html>
