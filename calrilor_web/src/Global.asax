<%@ Application Inherits="calrilor_web.Global" %>
