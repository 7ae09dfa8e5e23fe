namespace LANVIRIA
{
    public partial class PrintAppProfileExtension
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::DevExpress.XtraReports.Web.ASPxDocumentViewer PreviewExtensionApp;
    }
}
