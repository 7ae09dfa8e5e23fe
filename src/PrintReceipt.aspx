<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PrintReceipt.aspx.cs" Inherits="LANVIRIA.PrintReceipt" %>
<%@ Register Assembly="Stubs" Namespace="DevExpress.XtraReports.Web" TagPrefix="dx" %>
<!DOCTYPE html>
<html>
<head>
    <title>Receipt</title>
</head>
<body>
    <form id="form1" runat="server">
        <dx:ASPxDocumentViewer ID="PreviewReceipt" runat="server" />
    </form>
</body>
</html>
