namespace LANVIRIA
{
    public partial class PrintAppProfileAmendment
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::DevExpress.XtraReports.Web.ASPxDocumentViewer PreviewAmendmentApp;
    }
}
