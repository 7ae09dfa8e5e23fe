/*
 * Runs the additional-payment step for the signed-in company's project. It finds the newest parent
 * application, reads the TZS Additional_Amount fee and GFS code from ServiceFees, then either
 * reuses the latest matching tblInvoice row or inserts a new one with raw SQL. Results reach the
 * Payment view through the Session keys Amount, Currency and AmountinWords and through ViewBag and
 * TempData flags. Every failure sets TempData["PaymentError"], calls
 * EnsurePaymentSessionDefaults("TZS") and redirects to Payment. GenerateControlNo only waits four
 * seconds and then renders its view.
 */
using System;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using LANVIRIA.Models;
using System.Threading.Tasks;
using System.Data.SqlClient;

namespace LANVIRIA.Controllers
{
    public partial class NewCOIController : Controller
    {



        #region PREMIUM DEPOSIT PAYMENT FLOW (modal at top)



        [Authorize]

        public ActionResult AdditionalPayment(string projectCode = null)
        {
            // The outer catch turns any error not handled below into the same PaymentError
            // redirect that every other failure path uses.
            try
            {


                // The company email held in session limits the application lookup to this user;
                // when it is blank the user is sent to the home page instead.
                var companyEmail = Session["CompanyEmail"] as string;
                if (string.IsNullOrWhiteSpace(companyEmail))
                    return RedirectToAction("Index", "Home");

                // Get selected project code (prefer query/session)
                var code = !string.IsNullOrWhiteSpace(projectCode)
                    ? projectCode
                    : (Session["ProjectCode"] as string);


                // A code from the query string wins over Session["ProjectCode"]; this error path
                // runs only when both are blank.
                if (string.IsNullOrWhiteSpace(code))
                {
                    TempData["PaymentError"] = "No project selected. Open a project first or pass ?projectCode=...";
                    // Keep the page consistent even on error
                    EnsurePaymentSessionDefaults("TZS");
                    return RedirectToAction("Payment");
                }

                // Get the parent application (for ApplicationID and TIN)
                var app = myContext.ApplicationManagers
                    .Where(a => a.ProjectCode == code && a.CompanyEmail == companyEmail)
                    .OrderByDescending(a => a.CreatedDate)
                    .FirstOrDefault();

                // Only the newest application for this code and email is used, and its
                // ApplicationID, FullName, MobileNo and CompanyTIN feed the invoice insert.
                if (app == null)
                {
                    TempData["PaymentError"] = "Parent application not found for this project code.";
                    EnsurePaymentSessionDefaults("TZS");
                    return RedirectToAction("Payment");
                }
                Session["ProjectCode"] = code; // the control number form of the page bills the session's project

                // Fetch TZS additional amount + GFS from tblService (no hard-coded numbers)
                // ServiceFees.ServiceName = "Additional_Amount" and Currency = "TZS" and Status = "1"
                decimal additionalAmount = 0m;
                string gfsCode = "142201370002"; // fallback if GFS missing in table

                // A failed fee lookup is swallowed, which leaves additionalAmount at 0, so the
                // not-configured message below is shown.
                try
                {
                    // Null columns become empty strings and every value is trimmed before
                    // comparing, but only Currency is compared case-insensitively. With no
                    // ordering, the database decides which of several matching rows is taken.
                    var svc = myContext.ServiceFees
                        .AsNoTracking()
                        .FirstOrDefault(s =>
                            (s.Status ?? "").Trim() == "1" &&
                            (s.Currency ?? "").Trim().ToUpper() == "TZS" &&
                            (s.ServiceName ?? "").Trim() == "Additional_Amount");

                    // The table's GFS code replaces the fallback only when the same row also
                    // carries a positive fee.
                    if (svc != null && svc.Fee.HasValue && svc.Fee.Value > 0)
                    {
                        additionalAmount = svc.Fee.Value;
                        if (!string.IsNullOrWhiteSpace(svc.GFSCode)) gfsCode = svc.GFSCode;
                    }
                }
                catch { /* ignore if any exception */ }

                // Reached for a missing row, a null, zero or negative fee, or a failed lookup.
                if (additionalAmount <= 0)
                {
                    var msg = "Fee not configured in tblService for ServiceName='Additional_Amount', Currency='TZS'.";
                    TempData["PaymentError"] = msg;
                    EnsurePaymentSessionDefaults("TZS");
                    return RedirectToAction("Payment");
                }

                // Reuse existing Additional invoice if it exists
                //         Matches SubServiceName LIKE 'Additional_Amount%'
                long? existingInvoiceId = null;

                // A failed query is swallowed and treated as "no existing invoice", so a new
                // invoice is inserted.
                try
                {
                    // Matches on ApplicationCode and on any SubServiceName that starts with
                    // Additional_Amount, and the highest InvoiceID wins; no other column is
                    // filtered.
                    existingInvoiceId = myContext.Database.SqlQuery<long?>(@"
                        SELECT TOP 1 InvoiceID
                        FROM tblInvoice
                        WHERE ApplicationCode = @p0
                          AND SubServiceName LIKE 'Additional_Amount%'
                        ORDER BY InvoiceID DESC", code).FirstOrDefault();
                }
                catch { /* ignore */ }

                // On the reuse path nothing is inserted, and the session shows the stored
                // invoice's amount and currency, which can differ from the current fee.
                if (existingInvoiceId.HasValue)
                {
                    try
                    {
                        var row = myContext.Database.SqlQuery<InvoiceDisplay>(
                            "SELECT Amount, Currency FROM tblInvoice WHERE InvoiceID = @p0",
                            existingInvoiceId.Value).FirstOrDefault();

                        if (row != null)
                        {
                            Session["Amount"] = row.Amount.ToString();
                            var cur = row.Currency ?? "TZS";
                            Session["Currency"] = cur;
                            // Here the words end with the stored currency code, while the
                            // new-invoice path below appends " Tanzanian Shillings".
                            Session["AmountinWords"] = CurrencyUtils.ToWords(Convert.ToDecimal(row.Amount)) + " " + cur;
                        }

                        // The Payment view reads these flags, and the new-invoice path sets them
                        // the same way.
                        ViewBag.HideAdditionalButton = true;
                        ViewBag.HideInvoiceGrid = true; // additional must show ONLY its invoice
                        TempData["HidePaidInvoices"] = true;        // so paid invoices are hidden
                        TempData["AdditionalContext"] = true;

                        return View("Payment");
                    }
                    catch (Exception ex)
                    {
                        TempData["PaymentError"] = "Error retrieving existing invoice: " + ex.Message;
                        EnsurePaymentSessionDefaults("TZS");
                        return RedirectToAction("Payment");
                    }
                }

                // Create new invoice ONCE (ApplicationID + Currency + ApplicationCode)
                string billRef = "BILL-" + DateTime.Now.ToString("yyyyMMddHHmmss") + "-" + code;
                // billRef above is "BILL-", then the local time to the second, then the project
                // code, so two inserts for one code within the same second share a reference.
                int serviceTypeId = 11; // "Additional Amount (%50)" in [tblServiceType]

                // StartDate and Expiredate come from the database clock: the current time and 30
                // days after it.
                string insertSql = @"
                    INSERT INTO [dbo].[tblInvoice] 
                    ([FullName],[PhoneNo],[GFSCode],[BillItemRefNo],[SubServiceName],[Amount],FrontUserId,ApplicationID,StartDate,Expiredate,ServiceTypeID,ApplicationCode,[Currency],[TIN_No])
                    VALUES 
                    (@FullName,@PhoneNo,@GFSCode,@BillItemRefNo,@SubServiceName,@Amount,@FrontUserId,@ApplicationID,GETDATE(),DATEADD(day,30,GETDATE()),@ServiceTypeID,@ApplicationCode,@Currency,@TIN_No)";

                try
                {
                    // ExecuteSqlCommand returns the number of affected rows, so a single-row
                    // insert yields 1.
                    var result = myContext.Database.ExecuteSqlCommand(insertSql,
                        new SqlParameter("@FullName", SqlDbType.NVarChar, -1) { Value = (object)app.FullName ?? DBNull.Value },
                        new SqlParameter("@PhoneNo", SqlDbType.NVarChar, -1) { Value = (object)app.MobileNo ?? DBNull.Value },
                        new SqlParameter("@GFSCode", SqlDbType.NVarChar, 50) { Value = (object)gfsCode ?? DBNull.Value },
                        new SqlParameter("@BillItemRefNo", SqlDbType.NVarChar, 50) { Value = (object)billRef ?? DBNull.Value },
                        new SqlParameter("@SubServiceName", SqlDbType.VarChar, -1) { Value = "Additional_Amount" },  // MUST match tblService
                        new SqlParameter("@Amount", SqlDbType.Decimal) { Value = additionalAmount, Precision = 18, Scale = 2 },
                        new SqlParameter("@FrontUserId", SqlDbType.BigInt) { Value = DBNull.Value },
                        new SqlParameter("@ApplicationID", SqlDbType.BigInt) { Value = app.ApplicationID },
                        new SqlParameter("@ServiceTypeID", SqlDbType.BigInt) { Value = (long)serviceTypeId },
                        new SqlParameter("@ApplicationCode", SqlDbType.NVarChar, -1) { Value = (object)code ?? DBNull.Value },
                        new SqlParameter("@Currency", SqlDbType.VarChar, 10) { Value = "TZS" },
                        new SqlParameter("@TIN_No", SqlDbType.NVarChar, -1) { Value = (object)app.CompanyTIN ?? DBNull.Value }
                    );

                    if (result <= 0)
                    {
                        TempData["PaymentError"] = "Could not create additional payment invoice.";
                        EnsurePaymentSessionDefaults("TZS");
                        return RedirectToAction("Payment");
                    }
                }
                catch (Exception ex)
                {
                    TempData["PaymentError"] = "Error creating additional payment invoice: " + ex.Message;
                    EnsurePaymentSessionDefaults("TZS");
                    return RedirectToAction("Payment");
                }

                // Prime session for Payment view
                Session["Amount"] = additionalAmount.ToString("0");
                // Session Amount, set just above with the "0" format, drops the decimals by
                // rounding: a fee of 1250.75 shows as "1251", while the invoice row stores
                // 1250.75.
                Session["Currency"] = "TZS";
                Session["AmountinWords"] = CurrencyUtils.ToWords(additionalAmount) + " Tanzanian Shillings";
                ViewBag.HideAdditionalButton = true;
                ViewBag.HideInvoiceGrid = true; // additional must show ONLY its invoice
                TempData["HidePaidInvoices"] = true;        // so paid invoices are hidden
                TempData["AdditionalContext"] = true;

                // Open the Payment page
                return View("Payment");
            }
            catch (Exception ex)
            {
                TempData["PaymentError"] = "Error creating additional payment invoice: " + ex.Message;
                EnsurePaymentSessionDefaults("TZS");
                return RedirectToAction("Payment");
            }
        }





        /// <summary>
        /// Has no [Authorize] attribute and touches no state; it waits four seconds without
        /// blocking a thread, then renders its default view.
        /// </summary>
        public async Task<ActionResult> GenerateControlNo()
        {
            await Task.Delay(4000); // 4-second delay
            return View();
        }

        #endregion PREMIUM DEPOSIT PAYMENT FLOW (modal at top)

    }
}
