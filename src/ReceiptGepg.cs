/*
 * Supplies a receipt report with its data. The constructor declares a single InvoiceID parameter.
 * Once a caller has set that parameter's value, CreateDocument queries tblInvoice through
 * OSSDBContext for rows with that InvoiceID and stores them as a list of InvoiceDisplay in the
 * report's DataSource. If no value is set, CreateDocument returns at once and leaves the
 * DataSource as it was.
 */
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using LANVIRIA.Models;
using System.Data.SqlClient;
using System.Linq;

namespace LANVIRIA
{
    /// <summary>
    /// GePG receipt: the tblInvoice row with the given InvoiceID.
    /// </summary>
    public class ReceiptGepg : XtraReport
    {
        public ReceiptGepg()
        {
            DisplayName = "Receipt";
            Parameters.Add(new Parameter { Name = "InvoiceID" });
        }

        public override void CreateDocument()
        {
            object invoiceID = Parameters["InvoiceID"].Value;
            if (invoiceID == null) return;
            using (var myContext = new OSSDBContext())
            {
                DataSource = myContext.Database.SqlQuery<InvoiceDisplay>(
                    "SELECT InvoiceID, SubServiceName, Amount, Currency, StartDate, Expiredate, BillItemRefNo, ControlNo, PaymentStatus, ApplicationCode FROM tblInvoice WHERE InvoiceID = @p0",
                    new SqlParameter("@p0", invoiceID)).ToList();
            }
        }
    }
}
