<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ProjectAppProfileExpansion.aspx.cs" Inherits="LANVIRIA.ProjectAppProfileExpansion" %>
<%@ Register Assembly="Stubs" Namespace="DevExpress.XtraReports.Web" TagPrefix="dx" %>
<!DOCTYPE html>
<html>
<head>
    <title>Expansion Application Profile</title>
</head>
<body>
    <form id="form1" runat="server">
        <dx:ASPxDocumentViewer ID="PreviewExpansionApp" runat="server" />
    </form>
</body>
</html>
