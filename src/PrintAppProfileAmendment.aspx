<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PrintAppProfileAmendment.aspx.cs" Inherits="LANVIRIA.PrintAppProfileAmendment" %>
<%@ Register Assembly="Stubs" Namespace="DevExpress.XtraReports.Web" TagPrefix="dx" %>
<!DOCTYPE html>
<html>
<head>
    <title>Amendment Application Profile</title>
</head>
<body>
    <form id="form1" runat="server">
        <dx:ASPxDocumentViewer ID="PreviewAmendmentApp" runat="server" />
    </form>
</body>
</html>
