<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PrintAppProfileExtension.aspx.cs" Inherits="LANVIRIA.PrintAppProfileExtension" %>
<%@ Register Assembly="Stubs" Namespace="DevExpress.XtraReports.Web" TagPrefix="dx" %>
<!DOCTYPE html>
<html>
<head>
    <title>Extension Application Profile</title>
</head>
<body>
    <form id="form1" runat="server">
        <dx:ASPxDocumentViewer ID="PreviewExtensionApp" runat="server" />
    </form>
</body>
</html>
