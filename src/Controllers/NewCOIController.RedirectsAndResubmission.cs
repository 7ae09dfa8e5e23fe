/*
 * Routes a signed-in company user between "show saved record" pages and blank entry forms for the
 * company, project and financing steps, keyed on Session["CompanyEmail"] and
 * Session["ProjectCode"]. It also renders the attachment and financing form views, records the
 * payment invoice for an extension application, and returns applications to evaluation by
 * rewriting status fields on the invoice and on project or amendment records. Every read and write
 * goes through the shared myContext, and every lookup uses SingleOrDefault, so two rows matching a
 * filter throw. The session keys must be set before these actions run, because their ToString
 * calls throw on null. TrySaveInvoice saves an invoice together with the "Submitted" company
 * status that the RedirectCompany actions test.
 */
using LANVIRIA.Models;
using LANVIRIA.Repositories;
using System;
using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Data.Entity.Validation;
using System.Linq;
using System.Web.Mvc;

namespace LANVIRIA.Controllers
{
    public partial class NewCOIController : Controller
    {
        /// <summary>
        /// Loads the company profile saved under the session email and fills its region, district
        /// and ward dropdowns before rendering the amendment edit view. Username.ToString() throws
        /// if the session email is missing, and two profiles for one email make SingleOrDefault
        /// throw.
        /// </summary>
        public ActionResult ShowDMDetailsDetailsAmendment()
        {
            var Username = Session["CompanyEmail"];

            // A missing profile for the session email sends the user to the company form. Each
            // dropdown is built from the repository lists, with the stored
            // value marked as selected.
            var checkIfExists = myContext.CompanyProfileExternal.Where(t => t.AddedBy == Username.ToString()).SingleOrDefault();
            if (checkIfExists == null) return RedirectToAction("LoadgeNewAmendment");
            // The repository's fresh profile supplies only the option lists; the entity sent to
            // the view is the stored one, checkIfExists.
            CompanyRepository applicationRepository = new CompanyRepository();
            CompanyProfileExternal companyProfileExternal = applicationRepository.CreateLocation();
            // Select is deferred, so these items are built when the view enumerates the list, not
            // at this line.
            var listRegions = companyProfileExternal.ListofRegions.Select(s => new SelectListItem
            {
                Selected = s.Text == checkIfExists.Region,
                Text = checkIfExists.Region,
                Value = checkIfExists.Region
            });
            checkIfExists.ListofRegions = listRegions;
            var listofDistricts = companyProfileExternal.ListofDistricts.Select(t => new SelectListItem
            {
                Selected = t.Text == checkIfExists.District,
                Text = checkIfExists.District,
                Value = checkIfExists.District
            });
            checkIfExists.ListofDistricts = listofDistricts;

            var listofWards = companyProfileExternal.ListofWards.Select(y => new SelectListItem
            {
                Selected = y.Text == checkIfExists.Ward,
                Text = checkIfExists.Ward,
                Value = checkIfExists.Ward
            });
            checkIfExists.ListofWards = listofWards;


            return View(checkIfExists);
        }

        /// <summary>
        /// Both financing form actions render a new profile from the repository's CreateCountry and
        /// differ only in view name. RedirectFinancing and RedirectFinancingExpansion send users
        /// here when the project has no financing record yet.
        /// </summary>
        public ActionResult FinancingDetailsExternal()
        {

            FinancingRepository financingRepository = new FinancingRepository();
            FinancingProfileExternal profile = financingRepository.CreateCountry();
            return View("FinancingDetailsExternal", profile);
        }

        public ActionResult FinancingDetailsExpansion()
        {

            FinancingRepository financingRepository = new FinancingRepository();
            FinancingProfileExternal profile = financingRepository.CreateCountry();
            return View("FinancingDetailsExpansion", profile);
        }



        /// <summary>
        /// Sends the user to the read-only company page once a profile under their email has
        /// CleaningStatus "Submitted", and to the entry form otherwise. A profile in any other
        /// status counts as not found.
        /// </summary>
        public ActionResult RedirectCompany()
        {
            string Username = Session["CompanyEmail"].ToString();
            // The status test is inside the query, so two profiles for one email throw only when
            // both are Submitted.
            var checkIfCompany = myContext.CompanyProfileExternal.Where(t => t.AddedBy == Username && t.CleaningStatus == "Submitted").SingleOrDefault();

            //record found.
            if (checkIfCompany != null)
            {
                return RedirectToAction("ShowCompleteCompany", "NewCOI");
            }
            else
                return RedirectToAction("ShowDMDetailsDetails", "NewCOI");
        }

        /// <summary>
        /// Same check as RedirectCompany, routed to the expansion pages.
        /// </summary>
        public ActionResult RedirectCompanyExpansion()
        {
            string Username = Session["CompanyEmail"].ToString();
            var checkIfCompany = myContext.CompanyProfileExternal.Where(t => t.AddedBy == Username && t.CleaningStatus == "Submitted").SingleOrDefault();

            //record found.
            if (checkIfCompany != null)
            {
                return RedirectToAction("ShowCompleteCompanyExpansion", "NewCOI");
            }
            else
                return RedirectToAction("ShowDMDetailsDetailsExpansion", "NewCOI");
        }

        /// <summary>
        /// Same check, routed to the amendment pages. The form branch lands on
        /// ShowDMDetailsDetailsAmendment above, which falls back to LoadgeNewAmendment when no
        /// profile exists at all.
        /// </summary>
        public ActionResult RedirectCompanyAmendment()
        {
            string Username = Session["CompanyEmail"].ToString();
            var checkIfCompany = myContext.CompanyProfileExternal.Where(t => t.AddedBy == Username && t.CleaningStatus == "Submitted").SingleOrDefault();

            //record found.
            if (checkIfCompany != null)
            {
                return RedirectToAction("ShowCompleteCompanyAmendment", "NewCOI");
            }
            else
                return RedirectToAction("ShowDMDetailsDetailsAmendment", "NewCOI");
        }


        /// <summary>
        /// Same check, routed to the extension pages.
        /// </summary>
        public ActionResult RedirectCompanyExtension()
        {
            string Username = Session["CompanyEmail"].ToString();
            var checkIfCompany = myContext.CompanyProfileExternal.Where(t => t.AddedBy == Username && t.CleaningStatus == "Submitted").SingleOrDefault();

            //record found.
            if (checkIfCompany != null)
            {
                return RedirectToAction("ShowCompleteCompanyExtension", "NewCOI");
            }
            else
                return RedirectToAction("ShowDMDetailsDetailsExtension", "NewCOI");
        }


        /// <summary>
        /// Project redirects key on Session["ProjectCode"] and only test that a record exists, with
        /// no status filter. Any ProjectProfilesExternal row with the code opens
        /// ShowProjectDetails.
        /// </summary>
        public ActionResult RedirectProject()
        {
            string ProjectCode = Session["ProjectCode"].ToString();
            var checkIfCompany = myContext.ProjectProfilesExternal.Where(t => t.ProjectCode == ProjectCode).SingleOrDefault();

            //record found.
            if (checkIfCompany != null)
            {
                return RedirectToAction("ShowProjectDetails", "NewCOI");
            }
            else
                return RedirectToAction("ProjectDetails", "NewCOI");
        }

        /// <summary>
        /// Same existence check as RedirectProject, routed to the expansion pages.
        /// </summary>
        public ActionResult RedirectProjectExpansion()
        {
            string ProjectCode = Session["ProjectCode"].ToString();
            var checkIfCompany = myContext.ProjectProfilesExternal.Where(t => t.ProjectCode == ProjectCode).SingleOrDefault();

            //record found.
            if (checkIfCompany != null)
            {
                return RedirectToAction("ShowProjectDetailsExpansion", "NewCOI");
            }
            else
                return RedirectToAction("ExpansionProject", "NewCOI");
        }

        /// <summary>
        /// The amendment and extension redirects both look in CompanyAmmendmentsExternal, so one
        /// row for the project code opens the details page in either flow.
        /// </summary>
        public ActionResult RedirectProjectAmendment()
        {
            string ProjectCode = Session["ProjectCode"].ToString();
            var checkIfCompany = myContext.CompanyAmmendmentsExternal.Where(t => t.ProjectCode == ProjectCode).SingleOrDefault();

            //record found.
            if (checkIfCompany != null)
            {
                return RedirectToAction("ShowAmendmentDetails", "NewCOI");
            }
            else
                return RedirectToAction("AmendmentApplication", "NewCOI");
        }

        public ActionResult RedirectProjectExtension()
        {
            string ProjectCode = Session["ProjectCode"].ToString();
            var checkIfCompany = myContext.CompanyAmmendmentsExternal.Where(t => t.ProjectCode == ProjectCode).SingleOrDefault();

            //record found.
            if (checkIfCompany != null)
            {
                return RedirectToAction("ShowExtensionDetails", "NewCOI");
            }
            else
                return RedirectToAction("Extension", "NewCOI");
        }

        /// <summary>
        /// An existing financing row for the project shows the saved profile; otherwise the user
        /// gets the blank form from FinancingDetailsExternal.
        /// </summary>
        public ActionResult RedirectFinancing()
        {
            string ProjectCode = Session["ProjectCode"].ToString();
            var checkIfCompany = myContext.FinancingProfilesExternals.Where(t => t.ProjectCode == ProjectCode).SingleOrDefault();

            //record found.
            if (checkIfCompany != null)
            {
                return RedirectToAction("ShowFinancingProfile", "NewCOI");
            }
            else
                return RedirectToAction("FinancingDetailsExternal", "NewCOI");
        }

        public ActionResult RedirectFinancingExpansion()
        {
            string ProjectCode = Session["ProjectCode"].ToString();
            var checkIfCompany = myContext.FinancingProfilesExternals.Where(t => t.ProjectCode == ProjectCode).SingleOrDefault();

            //record found.
            if (checkIfCompany != null)
            {
                return RedirectToAction("ShowFinancingProfileExpansion", "NewCOI");
            }
            else
                return RedirectToAction("FinancingDetailsExpansion", "NewCOI");
        }

        /// <summary>
        /// The attachment actions render their named views with no model.
        /// </summary>
        public ActionResult AttachmentsNew()
        {
            return View("AttachmentsNew");
        }
        public ActionResult AttachmentsNewDeffered()
        {
            return View("AttachmentsNewDeffered");
        }
        public ActionResult AttachmentsExpansion()
        {
            return View("AttachmentsExpansion");
        }

        public ActionResult AttachmentsAmendments()
        {
            return View("AttachmentsAmendments");
        }

        public ActionResult AttachmentsAmendmentDeffered()
        {
            return View("AttachmentsAmendmentDeffered");
        }

        public ActionResult AttachmentsExtension()
        {
            return View("AttachmentsExtension");
        }

        public ActionResult AttachmentsExtensionDeffered()
        {
            return View("AttachmentsExtensionDeffered");
        }

        /// <summary>
        /// Creates the payment invoice for an extension application the first time it is posted. If
        /// an ApplicationManager already exists for the project, nothing changes and the user is
        /// sent back to ExtensionIndex. Only Currency and Station are taken from the posted model.
        /// </summary>
        [HttpPost]
        public ActionResult WaitingApproval(ApplicationManager model)
        {
            string Username = Session["CompanyEmail"].ToString();
            string ProjectCode = Session["ProjectCode"].ToString();



            // SingleOrDefault throws if several invoices share a project code, so at most one
            // invoice per project is expected.
            var invoice = myContext.ApplicationManagers.SingleOrDefault(t => t.ProjectCode == ProjectCode);
            var companyDetailsExternal = myContext.InvestorExternl.SingleOrDefault(t => t.CompanyEmail == Username);
            var companyProfileExternals = myContext.CompanyAmmendmentsExternal.Where(t => t.ProjectCode == ProjectCode).SingleOrDefault();



            if (invoice == null)
            {
                // This re-reads the same amendment row as companyProfileExternals, and the context
                // returns the one tracked instance for both. The row must exist, or reading
                // ProjectName throws.
                var companyProfileExternal = myContext.CompanyAmmendmentsExternal.Where(t => t.ProjectCode == ProjectCode).SingleOrDefault();

                ApplicationManager applicationManager = new ApplicationManager();
                applicationManager.ProjectCode = ProjectCode;
                applicationManager.ProjectName = companyProfileExternal.ProjectName;
                applicationManager.CompanyName = companyProfileExternal.CompanyName;

                var forex = myContext.ExchangeRates.Where(t => t.Currency == model.Currency).SingleOrDefault();
                // The price row is always the one for "Extension", whatever currency or station
                // was posted.
                var amountX = myContext.COIPrices.Where(t => t.ApplicationType == ("Extension")).SingleOrDefault();

                // If the currency has no rate or no "Extension" price exists, nothing is saved and
                // no session amount is set. The user is redirected with an error.
                if (forex != null && amountX != null)
                {
                    decimal amount = amountX.Price * forex.Rate;
                    string amountText = amount.ToString();
                    // Worked example: a price of 100.00 at rate 2.50 gives 250.0000, so "250.0000"
                    // becomes "250." after TrimEnd('0') and "250" after TrimEnd('.'); 12.50
                    // becomes "12.5". The Contains check stops a whole number such as "250" from
                    // losing its zero and becoming "25". decimal.ToString follows the current
                    // culture, so with a comma separator nothing is trimmed.
                    amountText = amountText.Contains(".") ? amountText.TrimEnd('0').TrimEnd('.') : amountText;


                    // The stored Amount keeps full precision, while the session gets the trimmed
                    // text, the amount in words followed by the currency description, and the
                    // chosen currency.
                    applicationManager.Amount = amount;
                    Session["Amount"] = amountText;
                    Session["AmountinWords"] = CurrencyUtils.ToWords(amount) + " " + forex.CurrencyDesc;
                    Session["Currency"] = model.Currency;

                    applicationManager.Currency = model.Currency;
                    applicationManager.Station = model.Station;


                    // Session ServiceName and CompanyTIN must be set, and an investor record must
                    // exist for the email, or these lines throw before anything is saved.
                    applicationManager.ServiceName = Session["ServiceName"].ToString();

                    #region NESTTED_CODE


                    applicationManager.MobileNo = companyDetailsExternal.Mobile;
                    applicationManager.CreatedDate = DateTime.Now;
                    applicationManager.CompanyTIN = Session["CompanyTIN"].ToString();
                    applicationManager.CompanyEmail = Username;
                    // The project's step record must exist. It is closed as Completed/Submitted,
                    // and the amendment is set to Waiting_Approval; these tracked edits and the
                    // new invoice are written in the one SaveChanges below.
                    var stepsupdate = myContext.StepsManagements.Where(t => t.ProjectCode == ProjectCode.ToString()).SingleOrDefault();

                    stepsupdate.StepNo = "Completed";
                    stepsupdate.SubmittedStatus = "Submitted";
                    stepsupdate.UpdatedDate = DateTime.Now;
                    companyProfileExternals.ApprovalStatus = "Waiting_Approval";
                    myContext.ApplicationManagers.Add(applicationManager);
                    myContext.SaveChanges();

                    #endregion
                }
                else TempData["error"] = "Couldn't process the extension payment. Contact Administrators";


                // Both branches end on ExtensionIndex; TempData holds an error only when the rate
                // or price was missing.
                return RedirectToAction("ExtensionIndex");
            }

            return RedirectToAction("ExtensionIndex");
        }


        /// <summary>
        /// Returns an extension application that already has an invoice to the evaluators. The
        /// amendment gets AssignedStatus Investor_Returned and ApprovalStatus Waiting_Approval, and
        /// the invoice gets EvaluationStatus Investor_Returned. Without an invoice it redirects
        /// with no change and no message.
        /// </summary>
        public ActionResult ResubmitExtension()
        {
            string Username = Session["CompanyEmail"].ToString();
            string ProjectCode = Session["ProjectCode"].ToString();



            var invoice = myContext.ApplicationManagers.SingleOrDefault(t => t.ProjectCode == ProjectCode);
            var companyDetailsExternal = myContext.InvestorExternl.SingleOrDefault(t => t.CompanyEmail == Username);
            var companyProfileExternals = myContext.CompanyAmmendmentsExternal.Where(t => t.ProjectCode == ProjectCode).SingleOrDefault();



            if (invoice != null)
            {
                // This variable and companyProfileExternals are the same tracked row, so both
                // status edits land on one record in a single SaveChanges.
                var companyAmmendmentExternals = myContext.CompanyAmmendmentsExternal.Where(t => t.ProjectCode == ProjectCode).SingleOrDefault();
                companyAmmendmentExternals.AssignedStatus = "Investor_Returned";
                invoice.EvaluationStatus = "Investor_Returned";
                companyProfileExternals.ApprovalStatus = "Waiting_Approval";
                myContext.SaveChanges();
                TempData["success"] = "Application successfully returned for evaluation";
                return RedirectToAction("ExtensionIndex");
            }

            return RedirectToAction("ExtensionIndex");
        }


        /// <summary>
        /// Amendment resubmission marks records "DIF" instead: the back-office CompanyAmmendments
        /// row (also CurrentlyWith "Returned"), the invoice, and the external amendment's
        /// ApprovalStatus. When an invoice exists, both amendment rows must exist too, or the
        /// assignments throw.
        /// </summary>
        public ActionResult ResubmitAmendment()
        {
            string Username = Session["CompanyEmail"].ToString();
            string ProjectCode = Session["ProjectCode"].ToString();

            var invoice = myContext.ApplicationManagers.SingleOrDefault(t => t.ProjectCode == ProjectCode);
            var companyAdminExternal = myContext.CompanyAmmendments.Where(t => t.ProjectCode == ProjectCode).SingleOrDefault();
            var companyDetailsExternal = myContext.InvestorExternl.SingleOrDefault(t => t.CompanyEmail == Username);
            var companyAmmendmentExternals = myContext.CompanyAmmendmentsExternal.Where(t => t.ProjectCode == ProjectCode).SingleOrDefault();

            if (invoice != null)
            {
                var companyAmmendmentExternal = myContext.CompanyAmmendmentsExternal.Where(t => t.ProjectCode == ProjectCode).SingleOrDefault();
                companyAdminExternal.CurrentlyWith = "Returned";
                companyAdminExternal.ProcessingStatus = "DIF";
                invoice.EvaluationStatus = "DIF";
                companyAmmendmentExternals.ApprovalStatus = "DIF";
                myContext.SaveChanges();
                TempData["success"] = "Application successfully returned for evaluation";
                return RedirectToAction("IndexAmendment");
            }

            return RedirectToAction("IndexAmendment");
        }


        /// <summary>
        /// For a new application, the invoice and the back-office ProjectProfiles row go to "DIF"
        /// and the profile to CurrentlyWith "Returned". The Index view is rendered directly rather
        /// than redirected, so the TempData message is available to this same response.
        /// </summary>
        public ActionResult ResubmitNew()
        {
            string Username = Session["CompanyEmail"].ToString();
            string ProjectCode = Session["ProjectCode"].ToString();

            var invoice = myContext.ApplicationManagers.SingleOrDefault(t => t.ProjectCode == ProjectCode);
            var companyDetailsExternal = myContext.InvestorExternl.SingleOrDefault(t => t.CompanyEmail == Username);
            var companyAdmin = myContext.ProjectProfiles.Where(t => t.ProjectCode == ProjectCode).SingleOrDefault();


            if (invoice != null)
            {

                invoice.EvaluationStatus = "DIF";
                companyAdmin.ProcessingStatus = "DIF";
                companyAdmin.CurrentlyWith = "Returned";
                myContext.ApplicationManagers.AddOrUpdate();
                myContext.ProjectProfiles.AddOrUpdate();
                // The status edits are written because both entities were loaded through myContext
                // and are tracked.
                myContext.SaveChanges();
                TempData["success"] = "Application successfully returned for evaluation";
                return View("Index");
            }

            return View("Index");

        }
        /// <summary>
        /// Fills only the payment session keys that are missing and leaves any already set.
        /// Currency takes currencyIfUnset, while Amount and AmountinWords get empty text.
        /// </summary>
        private void EnsurePaymentSessionDefaults(string currencyIfUnset = "") // default to "" not null
        {
            if (Session["Currency"] == null) Session["Currency"] = currencyIfUnset;
            if (Session["Amount"] == null) Session["Amount"] = "";
            if (Session["AmountinWords"] == null) Session["AmountinWords"] = "";
        }

        /// <summary>
        /// Adds the invoice and, when a company profile is given, sets its CleaningStatus to
        /// "Submitted", the status the RedirectCompany actions test. Both are saved in one
        /// SaveChanges, so neither is written without the other. On failure it returns false with
        /// error set instead of throwing.
        /// </summary>
        private bool TrySaveInvoice(OSSDBContext ctx, ApplicationManager inv, CompanyProfileExternal company, out string error)
        {
            error = null;
            try
            {
                ctx.ApplicationManagers.Add(inv);
                if (company != null)
                {
                    company.CleaningStatus = "Submitted";
                }
                ctx.SaveChanges();
                return true;
            }
            catch (DbEntityValidationException ex)
            {
                // Flattens every entity's validation errors into one line of the form "Validation
                // failed: PropA: msgA; PropB: msgB".
                var msgs = ex.EntityValidationErrors
                    .SelectMany(e => e.ValidationErrors)
                    .Select(e => e.PropertyName + ": " + e.ErrorMessage);
                error = "Validation failed: " + string.Join("; ", msgs);
                return false;
            }
            catch (Exception ex)
            {
                // Any other failure, such as a database error, is reported by its message only.
                error = ex.Message;
                return false;
            }
        }

    }
}
