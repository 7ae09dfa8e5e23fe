/*
 * Shows an amendment application profile in a document viewer, filtered by the ProjectCode and
 * CompanyTIN values in the query string. Page_Load assigns whatever CreateReport returns.
 * CreateReport always returns a built report: if anything throws, it builds a second one with both
 * parameters blank.
 */
using DevExpress.XtraReports.UI;
using System;
using System.Web;
using System.Web.UI;
using static System.Net.Mime.MediaTypeNames;

namespace LANVIRIA
{
    public partial class PrintAppProfileAmendment : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, postbacks included, so the report is rebuilt and regenerated
            // each time.
            PreviewAmendmentApp.Report = CreateReport();
        }

        AmendmentAppProfile CreateReport()
        {
            string ProjCode;
            string TIN;
            try
            {   //---cREATE REPORT USING PASSED QUERY STRING AS A REPORT PARAMETERS

                ProjCode = Request.QueryString["ProjectCode"];
                TIN = Request.QueryString["CompanyTIN"];
                AmendmentAppProfile report = new AmendmentAppProfile();
                // Both values are set before CreateDocument because the pages are generated from
                // them at that call; a missing query key yields null here rather than an
                // exception.
                report.Parameters["ProjectCode"].Value = ProjCode;
                report.Parameters["CompanyTIN"].Value = TIN; 
                report.CreateDocument();

                return report;
            }
            catch
            {
                //--- FALL BACK TO BLANK AMENDMENT PROFILR IN CASE OF ANY ERROR 
                //--- THIS A CATCH ALL SITUATION TO ACCOUNT FOR SOME UNFORSEEN RESULT.
                AmendmentAppProfile report = new AmendmentAppProfile();
                report.Parameters["ProjectCode"].Value = "";
                report.Parameters["CompanyTIN"].Value = "";
                report.CreateDocument();

                return report;
            }
        }
    }
}
