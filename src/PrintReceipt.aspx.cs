/*
 * Shows a ReceiptGepg receipt in a document viewer for the InvoiceID passed in the query string,
 * and rebuilds it on every Page_Load. Any failure falls back to a report whose parameter this code
 * never sets.
 */
using DevExpress.XtraReports.UI;
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.UI;
using static System.Net.Mime.MediaTypeNames;

namespace LANVIRIA
{
    public partial class PrintReceipt : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            PreviewReceipt.Report = CreateReport();
        }

        ReceiptGepg CreateReport()
        {
            long InvoiceID;
            
            try
            {   //---cREATE REPORT USING PASSED QUERY STRING AS A REPORT PARAMETERS

                // A missing key gives null, which converts to 0; text such as "12a" throws
                // FormatException, and a number beyond the long range throws OverflowException,
                // and both go to the catch.
                InvoiceID = Convert.ToInt64(Request.QueryString["InvoiceID"]);

                ReceiptGepg report = new ReceiptGepg();
                report.Parameters["InvoiceID"].Value = InvoiceID;
                report.CreateDocument();

                return report;
            }
            catch
            {
                //--- FALL BACK TO BLANK RECEIPT IN CASE OF ANY ERROR 
                //--- THIS A CATCH ALL SITUATION TO ACCOUNT FOR SOME UNFORSEEN RESULT.
                ReceiptGepg report = new ReceiptGepg();
                report.CreateDocument();

                return report;
            }
        }
    }
}
