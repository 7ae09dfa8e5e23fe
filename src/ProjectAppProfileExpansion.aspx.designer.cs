namespace LANVIRIA
{
    public partial class ProjectAppProfileExpansion
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::DevExpress.XtraReports.Web.ASPxDocumentViewer PreviewExpansionApp;
    }
}
