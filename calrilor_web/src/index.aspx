<%@ Page Language="C#" AutoEventWireup="false" Inherits="calrilor_web.index" %>
<html>
<head><title>TV Guide</title></head>
<frameset rows="60,*,4,110" border="0">
	<frame name="guide" src="guide_top.aspx" scrolling="no" />
	<frame name="main" src="loading.aspx" />
	<frame name="spacer" src="spacer.aspx" scrolling="no" />
	<frame name="bottom" src="guide_bottom.aspx" />
</frameset>
</html>
