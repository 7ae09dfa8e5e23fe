<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PrintAppProfileNew.aspx.cs" Inherits="LANVIRIA.PrintAppProfileNew" %>
<%@ Register Assembly="Stubs" Namespace="DevExpress.XtraReports.Web" TagPrefix="dx" %>
<!DOCTYPE html>
<html>
<head>
    <title>New Application Profile</title>
</head>
<body>
    <form id="form1" runat="server">
        <dx:ASPxDocumentViewer ID="PreviewNewApp" runat="server" />
    </form>
</body>
</html>
