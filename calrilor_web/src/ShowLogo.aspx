<%@ Page Language="C#" AutoEventWireup="false" Inherits="calrilor_web.ShowLogo" %>
