/*
 * Shows an extension profile in a document viewer, filtered by the ProjectCode and CompanyTIN
 * values in the query string. Page_Load hands the viewer the result of CreateReport. CreateReport
 * never lets an exception escape: a failure produces a second report whose two parameters are
 * blank.
 */
using DevExpress.XtraReports.UI;
using System;
using System.Web;
using System.Web.UI;
using static System.Net.Mime.MediaTypeNames;

namespace LANVIRIA
{
    public partial class PrintAppProfileExtension : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Executes on each request, including postbacks, so a fresh report is generated every
            // time.
            PreviewExtensionApp.Report = CreateReport();
        }

        ExtensionProfile CreateReport()
        {
            string ProjCode;
            string TIN;
            try
            {   //---cREATE REPORT USING PASSED QUERY STRING AS A REPORT PARAMETERS

                ProjCode = Request.QueryString["ProjectCode"];
                TIN = Request.QueryString["CompanyTIN"];
                ExtensionProfile report = new ExtensionProfile();
                // Parameters have to be assigned before CreateDocument, which builds the pages
                // from their current values; an absent query key leaves null here.
                report.Parameters["ProjectCode"].Value = ProjCode;
                report.Parameters["CompanyTIN"].Value = TIN;
                report.CreateDocument();

                return report;
            }
            catch
            {
                //--- FALL BACK TO BLANK PROJECT PROFILE IN CASE OF ANY ERROR 
                //--- THIS A CATCH ALL SITUATION TO ACCOUNT FOR SOME UNFORSEEN RESULT.
                ExtensionProfile report = new ExtensionProfile();
                report.Parameters["ProjectCode"].Value = "";
                report.Parameters["CompanyTIN"].Value = "";
                report.CreateDocument();

                return report;
            }
        }
    }
}
