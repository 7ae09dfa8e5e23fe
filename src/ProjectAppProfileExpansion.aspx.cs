/*
 * Shows an EpansionAppProfile report in a document viewer, filtered by the ProjectCode and
 * CompanyTIN values in the query string. Page_Load assigns the result of CreateReport to the
 * viewer. If anything throws, CreateReport builds a replacement report with both parameters blank,
 * so the viewer always receives a report.
 */
using DevExpress.XtraReports.UI;
using System;
using System.Web;
using System.Web.UI;
using static System.Net.Mime.MediaTypeNames;

namespace LANVIRIA
{
    public partial class ProjectAppProfileExpansion : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on each request, postbacks included, so the report is generated afresh every
            // time.
            PreviewExpansionApp.Report = CreateReport();
        }

        EpansionAppProfile CreateReport()
        {
            string ProjCode;
            string TIN;
            try
            {   //---cREATE REPORT USING PASSED QUERY STRING AS A REPORT PARAMETERS

                ProjCode = Request.QueryString["ProjectCode"];
                TIN = Request.QueryString["CompanyTIN"];
                EpansionAppProfile report = new EpansionAppProfile();
                // These must be set before CreateDocument, since the pages are built from the
                // values present at that call; an absent query key gives null.
                report.Parameters["ProjectCode"].Value = ProjCode;
                report.Parameters["CompanyTIN"].Value = TIN;
                report.CreateDocument();

                return report;
            }
            catch
            {
                //--- FALL BACK TO BLANK PROJECT PROFILE IN CASE OF ANY ERROR 
                //--- THIS A CATCH ALL SITUATION TO ACCOUNT FOR SOME UNFORSEEN RESULT.
                EpansionAppProfile report = new EpansionAppProfile();
                report.Parameters["ProjectCode"].Value = "";
                report.Parameters["CompanyTIN"].Value = "";
                report.CreateDocument();

                return report;
            }
        }
    }
}
