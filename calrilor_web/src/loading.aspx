<%@ Page Language="C#" AutoEventWireup="false" Inherits="calrilor_web.loading" %>
<html>
<head><link rel="stylesheet" href="guide.css" /></head>
<body>Loading the guide...</body>
</html>
