<%@ Page Language="C#" AutoEventWireup="false" Inherits="calrilor_web.spacer" %>
<html>
<head><link rel="stylesheet" href="guide.css" /></head>
<body class="topReverse"></body>
</html>
