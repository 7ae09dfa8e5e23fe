/*
 * Sets up the payment step of a certificate application for the project held in Session. Payment,
 * PaymentAmendment and PaymentExtension each look for an ApplicationManager invoice row with the
 * session's project code. If there is none, they build one, mark the project's StepsManagements
 * row completed and put the amount, its wording and its currency into Session for the view.
 * Payment prices New and Expansion services in TZS from a ServiceFees row chosen by ownership type
 * and saves through TrySaveInvoice. Amendment multiplies a COIPrices price by an exchange rate,
 * and Extension uses its price as is.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using LANVIRIA.Models;

namespace LANVIRIA.Controllers
{
    public partial class NewCOIController : Controller
    {
        // ---------------------------
        // GET: /NewCOI/Payment
        public ActionResult Payment(ApplicationManager model)
        {
            // Any exception is turned into an error on the Payment view, including the one
            // SingleOrDefault throws when more than one row matches.
            try
            {
                // Every lookup below is keyed on these two session values, so the action stops
                // before touching the database if either is missing.
                if (Session["CompanyEmail"] == null || Session["ProjectCode"] == null)
                {
                    ViewBag.Error = "Your session expired. Please login again.";
                    return RedirectToAction("Index", "Home");
                }

                // A null model also lands here, through the null-conditional operator, so later
                // uses of model are not reached with null.
                if (string.IsNullOrWhiteSpace(model?.Currency))
                {
                    ViewBag.Error = "Currency is required.";
                    EnsurePaymentSessionDefaults("");
                    return View("Payment");
                }

                string Username = Session["CompanyEmail"].ToString();
                string ProjectCode = Session["ProjectCode"].ToString();

                // The "new" test runs first, so a name containing both words becomes "New". For
                // example, " New COI " becomes "New". A name with neither word stays trimmed and
                // is rejected further down if a row must be created.
                string svc = (Session["ServiceName"] as string ?? string.Empty).Trim();
                if (svc.IndexOf("new", StringComparison.OrdinalIgnoreCase) >= 0) svc = "New";
                else if (svc.IndexOf("expansion", StringComparison.OrdinalIgnoreCase) >= 0) svc = "Expansion";

                // Fees on this path are always in TZS, so the posted currency is replaced, and
                // every later copy of model.Currency carries "TZS".
                model.Currency = "TZS";

                // If the project is missing here, no fee lookup is done. The creation branch below
                // then reports the missing project.
                var proj = myContext.ProjectProfilesExternal.SingleOrDefault(t => t.ProjectCode == ProjectCode);

                if (proj != null)
                {
                    string oType = (proj.TypeofOwnership ?? "").Trim();
                    bool isLocal = oType.Equals("Local", StringComparison.OrdinalIgnoreCase);
                    // Only these four spellings count as foreign. An ownership value that is
                    // neither "Local" nor one of these uses the plain service key.
                    bool isForeign =
                        oType.Equals("Foreign", StringComparison.OrdinalIgnoreCase) ||
                        oType.Equals("JV", StringComparison.OrdinalIgnoreCase)
                        || oType.Equals("Mixed", StringComparison.OrdinalIgnoreCase)
                        || oType.Equals("Mixed (Foreigners & Tanzanians)", StringComparison.OrdinalIgnoreCase);

                    string serviceKeyEarly = svc;
                    // For example, service "Expansion" with ownership "JV" looks up
                    // "Expansion_Foreign", while "Local" ownership looks up plain "Expansion".
                    if (!isLocal && isForeign) serviceKeyEarly = svc + "_Foreign";

                    var feeRowEarly = myContext.ServiceFees.FirstOrDefault(s => s.ServiceName == serviceKeyEarly);

                    // Only a configured fee above zero is passed on, formatted with no decimals. A
                    // zero, null or missing fee clears the value so the invoice step reports it as
                    // not configured.
                    if (feeRowEarly != null && feeRowEarly.Fee.HasValue && feeRowEarly.Fee.Value > 0)
                    {
                        TempData["PreAmountTZS"] = feeRowEarly.Fee.Value.ToString("0");
                    }
                    else
                    {
                        TempData["PreAmountTZS"] = null;
                    }
                }

                // Whether a row already exists for the project decides between creating an invoice
                // and reusing its stored amount. ext and investor may be null: investor only
                // supplies the mobile number, and ext is passed to TrySaveInvoice.
                var companyData = myContext.ApplicationManagers.SingleOrDefault(t => t.ProjectCode == ProjectCode);
                var ext = myContext.CompanyProfileExternal.SingleOrDefault(t => t.AddedBy == Username);
                var investor = myContext.InvestorExternl.SingleOrDefault(t => t.CompanyEmail == Username);

                if (companyData == null)
                {
                    var proj2 = myContext.ProjectProfilesExternal.SingleOrDefault(t => t.ProjectCode == ProjectCode);
                    if (proj2 == null)
                    {
                        ViewBag.Error = "Project details not found.";
                        EnsurePaymentSessionDefaults("");
                        return View("Payment");
                    }

                    // Only New and Expansion are priced in this action, so any other service name
                    // stops before a row is built.
                    if (!svc.Equals("New", StringComparison.OrdinalIgnoreCase) &&
                        !svc.Equals("Expansion", StringComparison.OrdinalIgnoreCase))
                    {
                        ViewBag.Error = $"Unsupported ServiceName '{svc}'. Expected New/Expansion.";
                        EnsurePaymentSessionDefaults("");
                        return View("Payment");
                    }

                    var newData = new ApplicationManager
                    {
                        ProjectCode = ProjectCode,
                        ProjectName = proj2.ProjectName,
                        CompanyName = proj2.CompanyName,
                        ServiceName = svc,
                        MobileNo = investor?.Mobile,
                        CreatedDate = DateTime.Now,
                        CompanyTIN = Session["CompanyTIN"] != null ? Session["CompanyTIN"].ToString() : null,
                        CompanyEmail = Username
                    };

                    // The step changes are only tracked by the context here. They reach the
                    // database only if the context is saved later on this path.
                    var steps = myContext.StepsManagements.Where(t => t.ProjectCode == ProjectCode.ToString()).SingleOrDefault();
                    if (steps != null)
                    {
                        steps.StepNo = "Completed";
                        steps.SubmittedStatus = "Submitted";
                        steps.UpdatedDate = DateTime.Now;
                    }

                    newData.Currency = model.Currency;
                    newData.Station = model.Station;
                    newData.CompanyTIN = Session["CompanyTIN"] != null ? Session["CompanyTIN"].ToString() : null;

                    // The fee is read back from TempData. For example, a fee of 250000 gives
                    // Session Amount "250000" and the words for 250000 followed by " Tanzanian
                    // Shillings".
                    if (TempData["PreAmountTZS"] != null &&
                        decimal.TryParse(TempData["PreAmountTZS"].ToString(), out var preAmount))
                    {
                        newData.Amount = preAmount;

                        Session["Amount"] = preAmount.ToString("0");
                        Session["AmountinWords"] = CurrencyUtils.ToWords(preAmount) + " Tanzanian Shillings";
                        Session["Currency"] = model.Currency;
                    }
                    else
                    {
                        // The key in the message tests only for "Local"; any other ownership is
                        // shown with the "_Foreign" suffix.
                        string displayKey = (proj2.TypeofOwnership != null &&
                                             proj2.TypeofOwnership.Equals("Local", StringComparison.OrdinalIgnoreCase))
                                            ? svc : (svc + "_Foreign");

                        string msg = $"Fee not configured in tblService for ServiceName='{displayKey}', Currency='TZS'.";
                        TempData["PaymentError"] = msg;
                        ViewBag.Error = msg;

                        EnsurePaymentSessionDefaults("TZS");
                        // Even when the fee is missing, an Expansion service gets its own view
                        // with the error.
                        if (svc.Equals("Expansion", StringComparison.OrdinalIgnoreCase))
                            return View("PaymentExpansion");
                        return View("Payment");
                    }

                    string err;
                    // On failure, the reason comes back through err and is shown after the generic
                    // message.
                    if (!TrySaveInvoice(myContext, newData, ext, out err))
                    {
                        ViewBag.Error = "Could not save invoice. " + err;
                        EnsurePaymentSessionDefaults(model.Currency);
                        return View("Payment");
                    }

                    if (svc.Equals("Expansion", StringComparison.OrdinalIgnoreCase))
                        return View("PaymentExpansion");
                    return View("Payment");
                }
                else
                {
                    // The stored amount is formatted with up to two decimals, so 1500.50 shows as
                    // "1500.5". The words use the stored currency code instead of the shilling
                    // wording.
                    Session["Amount"] = companyData.Amount.ToString("0.##");
                    Session["Currency"] = companyData.Currency;
                    Session["AmountinWords"] = CurrencyUtils.ToWords(companyData.Amount) + " " + companyData.Currency;
                    if (svc.Equals("Expansion", StringComparison.OrdinalIgnoreCase))
                        return View("PaymentExpansion");
                    return View("Payment");
                }
            }
            catch (Exception ex)
            {
                ViewBag.Error = "Error processing payment. " + ex.Message;
                EnsurePaymentSessionDefaults("");
                return View("Payment");
            }
        }

        // ---------------------------
        // POST: /NewCOI/PaymentAmendment
        [HttpPost]
        public ActionResult PaymentAmendment(ApplicationManager model)
        {
            // CompanyEmail, ProjectCode, ServiceName and CompanyTIN must all be in Session,
            // because each is read with ToString and a missing one throws.
            string Username = Session["CompanyEmail"].ToString();
            string ProjectCode = Session["ProjectCode"].ToString();

            var companyData = myContext.ApplicationManagers.SingleOrDefault(t => t.ProjectCode == ProjectCode);
            var investor = myContext.InvestorExternl.SingleOrDefault(t => t.CompanyEmail == Username);
            if (companyData == null)
            {
                // With no invoice yet, the amendment record supplies the project and company
                // names. Without it, the user is sent back to the amendment form.
                var companyData1 = myContext.CompanyAmmendmentsExternal.SingleOrDefault(t => t.ProjectCode == ProjectCode);
                if (companyData1 == null) return RedirectToAction("AmendmentApplication");

                ApplicationManager newdata = new ApplicationManager();
                newdata.ProjectCode = ProjectCode;
                newdata.ProjectName = companyData1.ProjectName;
                newdata.CompanyName = companyData1.CompanyName;
                newdata.ServiceName = Session["ServiceName"].ToString();
                newdata.MobileNo = investor?.Mobile;
                newdata.CreatedDate = DateTime.Now;
                newdata.Currency = model.Currency;
                newdata.Station = model.Station;
                newdata.CompanyTIN = Session["CompanyTIN"].ToString();

                // The rate row is chosen by the posted currency. SingleOrDefault throws if more
                // than one row has that currency.
                var exchangeRecord = myContext.ExchangeRates.SingleOrDefault(t => t.Currency == model.Currency);
                var prices = myContext.COIPrices.SingleOrDefault(t => t.ApplicationType == "Amendment");

                // The invoice is created only when both the rate and the amendment price exist.
                // Otherwise the view is shown without a new row, and Session keeps any earlier
                // amount.
                if (exchangeRecord != null && prices != null)
                {
                    decimal amountNoDecimal = prices.Price * exchangeRecord.Rate;

                    string amountStr = amountNoDecimal.ToString();

                    // Trailing zeros are trimmed only when a point is present, so whole numbers
                    // keep their zeros. For example, price 100 times rate 2300.50 gives
                    // "230050.00", which becomes "230050". Trimming without the check would turn
                    // "230050" into "23005".
                    amountStr = amountStr.Contains(".")
                        ? amountStr.TrimEnd('0').TrimEnd('.')
                        : amountStr;

                    newdata.Amount = amountNoDecimal;

                    Session["Amount"] = amountStr;
                    // The words use the exchange row's currency description, not the code stored
                    // in Session.
                    Session["AmountinWords"] = CurrencyUtils.ToWords(amountNoDecimal) + " " + exchangeRecord.CurrencyDesc;
                    Session["Currency"] = model.Currency;

                    newdata.CompanyEmail = Username;
                    var steps = myContext.StepsManagements.Where(t => t.ProjectCode == ProjectCode.ToString()).SingleOrDefault();
                    if (steps != null)
                    {
                        steps.StepNo = "Completed";
                        steps.SubmittedStatus = "Submitted";
                        steps.UpdatedDate = DateTime.Now;
                    }
                    // One SaveChanges call writes both the new invoice row and the step update
                    // made above.
                    myContext.ApplicationManagers.Add(newdata);
                    myContext.SaveChanges();
                }

                return View("PaymentAmendment");
            }
            else
            {
                // An existing invoice is shown as is, and Session is not refreshed from it here.
                return View("PaymentAmendment");
            }
        }

        // ---------------------------
        // GET: /NewCOI/PaymentExtension
        public ActionResult PaymentExtension()
        {
            // The same session values must be set here as for amendments, because missing ones
            // throw.
            string Username = Session["CompanyEmail"].ToString();
            string ProjectCode = Session["ProjectCode"].ToString();

            var companyData = myContext.ApplicationManagers.SingleOrDefault(t => t.ProjectCode == ProjectCode);
            var investor = myContext.InvestorExternl.SingleOrDefault(t => t.CompanyEmail == Username);

            if (companyData == null)
            {
                var companyData1 = myContext.CompanyAmmendmentsExternal.SingleOrDefault(t => t.ProjectCode == ProjectCode);
                // The amendment table also supplies the names for extensions. Without a record,
                // the user goes back to the Extension action.
                if (companyData1 == null) return RedirectToAction("Extension");

                ApplicationManager newdata = new ApplicationManager();
                newdata.ProjectCode = ProjectCode;
                newdata.ProjectName = companyData1.ProjectName;
                newdata.CompanyName = companyData1.CompanyName;
                newdata.ServiceName = Session["ServiceName"].ToString();
                newdata.MobileNo = investor?.Mobile;
                newdata.CreatedDate = DateTime.Now;
                newdata.CompanyTIN = Session["CompanyTIN"].ToString();

                // A COIPrices row of type "Extension" must exist, because its Price is read
                // without a null check. The price is used unconverted, and no currency or station
                // is set on the row.
                var amount = myContext.COIPrices.SingleOrDefault(t => t.ApplicationType == "Extension");
                decimal amt = amount.Price;
                newdata.Amount = amt;

                string amountText = amt.ToString();
                // Same trimming as for amendments: 50.50 becomes "50.5", and 500 stays "500".
                amountText = amountText.Contains(".") ? amountText.TrimEnd('0').TrimEnd('.') : amountText;
                Session["Amount"] = amountText;

                newdata.CompanyEmail = Username;
                var steps = myContext.StepsManagements.Where(t => t.ProjectCode == ProjectCode.ToString()).SingleOrDefault();
                if (steps != null)
                {
                    steps.StepNo = "Completed";
                    steps.SubmittedStatus = "Submitted";
                    steps.UpdatedDate = DateTime.Now;
                }
                myContext.ApplicationManagers.Add(newdata);
                myContext.SaveChanges();
                return View("PaymentExtension");
            }
            else
            {
                return View("PaymentExtension");
            }
        }

        // ---------------------------
        // GET: /NewCOI/PaymentExpansion
        public ActionResult PaymentExpansion()
        {
            // Only renders the view, with no session checks or database work.
            return View("PaymentExpansion");
        }
    }
}
