/*
 * Shows a new application profile in a document viewer, keyed by the ProjectCode and CompanyTIN
 * values in the query string. Page_Load gives the viewer whatever CreateReport builds.
 * CreateReport falls back to a report with blank parameters when any step throws.
 */
using DevExpress.XtraReports.UI;
using System;
using System.Web;
using System.Web.UI;
using static System.Net.Mime.MediaTypeNames;

namespace LANVIRIA
{
    public partial class PrintAppProfileNew : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Called on every request and postback, so the report is rebuilt on each one.
            PreviewNewApp.Report = CreateReport();
        }

        NewAppProfile CreateReport()
        {
            string ProjCode;
            string TIN;
            try
            {   //---cREATE REPORT USING PASSED QUERY STRING AS A REPORT PARAMETERS

                ProjCode = Request.QueryString["ProjectCode"];
                TIN = Request.QueryString["CompanyTIN"];
                NewAppProfile report = new NewAppProfile();
                // Assignment precedes CreateDocument because the pages are produced from these
                // values when it runs; a missing query key sets null, not an error.
                report.Parameters["ProjectCode"].Value = ProjCode;
                report.Parameters["CompanyTIN"].Value = TIN;
                report.CreateDocument();

                return report;
            }
            catch
            {
                //--- FALL BACK TO BLANK PROJECT PROFILE IN CASE OF ANY ERROR 
                //--- THIS A CATCH ALL SITUATION TO ACCOUNT FOR SOME UNFORSEEN RESULT.
                NewAppProfile report = new NewAppProfile();
                report.Parameters["ProjectCode"].Value = "";
                report.Parameters["CompanyTIN"].Value = "";
                report.CreateDocument();

                return report;
            }
        }
    }
}
