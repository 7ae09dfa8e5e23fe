<%@ Application Codebehind="Global.asax.cs" Inherits="LANVIRIA.MvcApplication" Language="C#" %>
