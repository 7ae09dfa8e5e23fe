/*
 * Turns a project's invoice into a payment control number and lets an applicant pick up where they
 * left off. ProceControlNumber takes the user and project from session and bills one of two
 * things: the newest invoice whose service name starts with Additional_Amount, or else the
 * project's newest invoice priced from its latest application. It converts the amount with the
 * stored exchange rate, posts a JSON bill to the endpoint in the GePGUrl setting, and writes the
 * returned PayCntrNum back to the database. The ProceedNext and RegenerateCN actions check that a
 * tracking number belongs to the session's company email, then put the project into session.
 * PostProjectProfile saves step one of a New application. Session is the shared state between
 * these actions, so keys such as ProjectCode, CompanyTIN, CompanyName, ServiceName, Currency and
 * Amount must be set before the later steps read them.
 */
using DevExpress.XtraReports.UI;
using LANVIRIA.Models;
using LANVIRIA.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;
using System.Web.UI.WebControls;
using System.Data.Entity.Core.Objects;
using System.Data.SqlClient;
using System.Collections;
using System.Drawing.Imaging;
namespace LANVIRIA.Controllers
{
    public partial class NewCOIController : Controller
    {
        /// <summary>
        /// Every outcome is a redirect. Problems found before the bill is built go to Payment with
        /// TempData "PaymentError". Problems from the rate lookup onward go to GenerateControlNo
        /// with TempData "error".
        /// </summary>
        [ValidateAntiForgeryToken]
        [HttpPost]
        public async Task<ActionResult> ProceControlNumber()
        {
            // Get the user, project and currency from session
            string Username = Session["CompanyEmail"] as string;
            string ProjectCode = Session["ProjectCode"] as string;
            string Currency = Session["Currency"] as string;

            // Only user and project are required. The currency that is billed comes from the
            // invoice or application row, not from the session value read above.
            if (string.IsNullOrWhiteSpace(Username) || string.IsNullOrWhiteSpace(ProjectCode))
            {
                TempData["PaymentError"] = "Your session expired or project is missing. Please login and open the project again.";
                return RedirectToAction("Payment", "NewCOI");
            }

            // Check whether an additional amount invoice exists for the project
            InvoiceDisplay additionalInvoice = null;
            // A failing query is swallowed and leaves additionalInvoice null, so the action falls
            // back to the regular invoice path.
            try
            {
                // Takes the highest InvoiceID whose SubServiceName begins with Additional_Amount,
                // with the project code passed as a SQL parameter.
                additionalInvoice = myContext.Database
                    .SqlQuery<InvoiceDisplay>("SELECT TOP 1 InvoiceID, Amount, Currency, ApplicationCode, ApplicationID, SubServiceName, FullName, PhoneNo, GFSCode, BillItemRefNo, StartDate, Expiredate, ServiceTypeID, PaymentStatus, ControlNo FROM tblInvoice WHERE ApplicationCode = @p0 AND SubServiceName LIKE 'Additional_Amount%' ORDER BY InvoiceID DESC", new SqlParameter("@p0", ProjectCode))
                    .FirstOrDefault();
            }
            catch { }

            string currencyToUse = null;
            string companyNameToUse = null;
            string mobileNoToUse = null;
            string serviceNameToUse = null;
            long? latestInvoiceId = null;

            // A failing query leaves latestInvoiceId null, and the regular path then stops with
            // "No invoice found".
            try
            {
                // Gets the newest invoice of any kind for the project. Only the regular path uses
                // it.
                latestInvoiceId = myContext.Database
                    .SqlQuery<long?>("SELECT TOP 1 InvoiceID FROM tblInvoice WHERE ApplicationCode = @p0 ORDER BY InvoiceID DESC", new SqlParameter("@p0", ProjectCode))
                    .FirstOrDefault();
            }
            catch { }

            ApplicationManager getPDetails;
            long? invoiceIdToUse;
            decimal amountToUse;

            if (additionalInvoice != null)
            {
                // Use the additional amount invoice for the control number
                invoiceIdToUse = additionalInvoice.InvoiceID;
                // A null Amount becomes 0 and is then rejected by the amount check below. A null
                // Currency is billed as TZS.
                amountToUse = additionalInvoice.Amount ?? 0M;
                currencyToUse = additionalInvoice.Currency ?? "TZS";

                // use most recent application details for payer information
                getPDetails = myContext.ApplicationManagers
                    .Where(t => t.ProjectCode == ProjectCode)
                    .OrderByDescending(t => t.CreatedDate)
                    .FirstOrDefault();

                // If no application row exists, payer name, mobile and description stay null and
                // go out as empty strings in the bill.
                if (getPDetails != null)
                {
                    companyNameToUse = getPDetails.CompanyName;
                    mobileNoToUse = getPDetails.MobileNo;
                    serviceNameToUse = additionalInvoice.SubServiceName ?? "Additional_Amount";
                }
            }
            else
            {
                getPDetails = myContext.ApplicationManagers
                    .Where(t => t.ProjectCode == ProjectCode)
                    .OrderByDescending(t => t.CreatedDate)
                    .FirstOrDefault();

                // The regular path needs both an application row and at least one invoice. The
                // amount and currency come from the application, while the bill ID is the newest
                // invoice, for example invoice 42 billed for the application's Amount.
                if (getPDetails == null || !latestInvoiceId.HasValue)
                {
                    TempData["PaymentError"] = "No invoice found for this project. Create an invoice first.";
                    return RedirectToAction("Payment", "NewCOI");
                }

                invoiceIdToUse = latestInvoiceId;
                amountToUse = getPDetails.Amount;
                currencyToUse = getPDetails.Currency;
                companyNameToUse = getPDetails.CompanyName;
                mobileNoToUse = getPDetails.MobileNo;
                serviceNameToUse = getPDetails.ServiceName;
            }

            // Applies to both paths: a missing ID or an amount of zero or less stops the action
            // before any rate lookup or HTTP call.
            if (!invoiceIdToUse.HasValue || amountToUse <= 0)
            {
                TempData["PaymentError"] = "Invalid invoice data found.";
                return RedirectToAction("Payment", "NewCOI");
            }

            // Calculate equivalent amount to TZS
            ExchangeRate exchangeRate = myContext.ExchangeRates.FirstOrDefault(t => t.Currency == currencyToUse);
            // A currency with no ExchangeRates row stops here, and that includes TZS if it has no
            // row. For example, Rate 2500 × amount 100 gives an EqAmount of 250000, which is kept
            // in session and read back for both the bill and its item.
            if (exchangeRate != null)
            {
                var eqAmount = exchangeRate.Rate * amountToUse;
                Session["EqAmount"] = eqAmount;
            }
            else
            {
                TempData["error"] = "Couldn't process control number. Contact Administrators";
                return RedirectToAction("GenerateControlNo", "NewCOI");
            }

            try
            {
                // Update the date in getPDetails
                if (getPDetails != null)
                {
                    // The new date is written only by the SaveChanges below, so it is lost if the
                    // request fails first.
                    getPDetails.UpdatedDate = DateTime.Now;
                }

                // Create an HttpClient object
                using (var client = new HttpClient())
                {
                    // Add an accept header
                    client.DefaultRequestHeaders.Accept.Clear();
                    // Only a JSON reply is asked for, because the body is parsed as JSON below.
                    client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));

                    mymodel payload = new mymodel();
                    // The bill has one item, and it carries the same ID, amount and equivalent
                    // amount, so the item total always equals the bill total. The expiry is 30
                    // days after generation, and both dates are local time without a zone. PyrId
                    // and PyrName both take the company name. The amounts are formatted by
                    // decimal.ToString with the server's current culture.
                    var billRequest = new gepgCtrlno
                    {
                        BillId = invoiceIdToUse.Value.ToString(),
                        BillAmt = amountToUse.ToString(),
                        BillEqvAmt = Session["EqAmount"].ToString(),
                        BillExprDt = DateTime.Now.AddDays(30).ToString("yyyy-MM-ddTHH:mm:ss"),
                        PyrId = companyNameToUse ?? "",
                        PyrName = companyNameToUse ?? "",
                        BillGenDt = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss"),
                        PyrCellNum = mobileNoToUse ?? "",
                        Ccy = currencyToUse ?? "TZS",
                        BillDesc = serviceNameToUse ?? "",
                        BillItems = new BillItems
                        {
                            BillItem = new List<BillItem>
                                    {
                                        new BillItem
                                        {
                                            BillItemRef = invoiceIdToUse.Value.ToString(),
                                            BillItemAmt = amountToUse.ToString(),
                                            BillItemEqvAmt = Session["EqAmount"].ToString(),
                                            GfsCode = "142201370002"
                                        }
                                    }
                        },
                        systemInfo = new systemInfo
                        {
                            SpSysId = "SP_SYS_ID",
                            SpCode = "SP_CODE",
                            SubSpCode = "SUB_SP_CODE"
                        }
                    };

                    // The bill is nested under the gepgCtrlno property of the serialized object.
                    payload.gepgCtrlno = billRequest;

                    var stringPayload = await Task.Run(() => Newtonsoft.Json.JsonConvert.SerializeObject(payload));
                    var httpContent = new StringContent(stringPayload, Encoding.UTF8, "application/json");

                    // Any exception from the post, the parse or the save lands in the catch below,
                    // which always reports a network timeout.
                    HttpResponseMessage responseMessage = await client.PostAsync(System.Configuration.ConfigurationManager.AppSettings["GePGUrl"], httpContent);

                    string responseJson = await responseMessage.Content.ReadAsStringAsync();
                    // The body is parsed before the status is checked, so a reply that is not JSON
                    // throws and is handled by the catch. A failure status and a missing
                    // PayCntrNum are treated the same way.
                    var jObject = Newtonsoft.Json.Linq.JObject.Parse(responseJson);
                    string controlNo = (string)jObject["PayCntrNum"];
                    if (!responseMessage.IsSuccessStatusCode || string.IsNullOrEmpty(controlNo))
                    {
                        TempData["error"] = "Couldn't process control number. Contact Administrators";
                        return RedirectToAction("GenerateControlNo", "NewCOI");
                    }

                    // The control number is kept on the invoice it bills, and on the application for its own invoice
                    myContext.Database.ExecuteSqlCommand("UPDATE tblInvoice SET ControlNo = @p0 WHERE InvoiceID = @p1", new SqlParameter("@p0", controlNo), new SqlParameter("@p1", invoiceIdToUse.Value));
                    // Only the regular path stamps the application row. An additional-amount
                    // control number is kept only on its invoice. The raw UPDATE runs at once, on
                    // its own, apart from the SaveChanges that follows.
                    if (additionalInvoice == null) getPDetails.ControlNo = controlNo;
                    myContext.SaveChanges();

                    // The billed invoice, amount and currency replace the session values for the
                    // request after the redirect.
                    Session["InvoiceID"] = invoiceIdToUse.Value;
                    Session["Amount"] = amountToUse.ToString();
                    Session["Currency"] = currencyToUse;

                    // Redirect to the GenerateControlNo action
                    return RedirectToAction("GenerateControlNo", "NewCOI");
                }
            }
            catch (Exception)
            {
                // The same message is shown whatever exception was raised inside the try block.
                TempData["error"] = "Network timeout..please try again";
                return RedirectToAction("GenerateControlNo", "NewCOI");
            }
        }

        /// <summary>
        /// Renders the Expansion project form with the location data built by
        /// ProjectRepository.CreateLocation.
        /// </summary>
        public ActionResult ExpansionProject()
        {
            ProjectRepository repository = new ProjectRepository();
            ProjectProfileExternal profile = repository.CreateLocation();
            return View("ExpansionProject", profile);
        }

        /// <summary>
        /// Resumes a New application at its saved step. SingleOrDefault throws if two steps rows
        /// share the code. A missing row, or one owned by a different email than the session's,
        /// renders Index rather than redirecting.
        /// </summary>
        public ActionResult ProceedNext(string TrackingNo)
        {
            var checkSteps = myContext.StepsManagements.Where(t => t.ProjectCode == TrackingNo).SingleOrDefault();
            if (checkSteps == null || checkSteps.CompanyEmail != Session["CompanyEmail"] as string) return View("Index");
            var getProject = myContext.ProjectProfilesExternal.Where(t => t.ProjectCode == TrackingNo).SingleOrDefault();
            Session["CompanyTIN"] = checkSteps.CompanyTIN;
            Session["CompanyName"] = checkSteps.CompanyName;
            Session["ProjectCode"] = checkSteps.ProjectCode;
            Session["ServiceName"] = checkSteps.ApplicationType;
            // StepNo is compared as a string. Steps 2 and 3 read the project profile row, so that
            // row must exist for them. Any other StepNo renders Index.
            if (checkSteps.StepNo == "1")
            {
                return RedirectToAction("ProjectDetails");
                
            }
            else if (checkSteps.StepNo == "2")
            {
                Session["TypeofOwnership"] = getProject.TypeofOwnership;
                return RedirectToAction("FinancingDetailsExternal");
            }
            else if (checkSteps.StepNo == "3")
            {
                // Replaces the ApplicationType set above with the project's own ServiceName before
                // the attachments page.
                Session["ServiceName"] = getProject.ServiceName;
                return RedirectToAction("AttachmentsNew");
            }
            else
            {
                return View("Index");
            }
        }

        


        /// <summary>
        /// Does the same as RegenerateCN, but renders the amendment payment page and falls back to
        /// IndexAmendment.
        /// </summary>
        public ActionResult RegenerateCNAmendment(string TrackingNo)
        {
            var checkData = myContext.ApplicationManagers.Where(t => t.ProjectCode == TrackingNo).OrderByDescending(t => t.CreatedDate).FirstOrDefault();

            if (checkData != null && checkData.CompanyEmail == Session["CompanyEmail"] as string)
            {
                // Trailing zeros are trimmed only when there is a decimal point. For example,
                // 1500.00 becomes "1500." and then "1500", and 1500.50 becomes "1500.5". "1500"
                // has no point and stays as it is.
                string amountString = checkData.Amount.ToString();
                if (amountString.Contains("."))
                {
                    amountString = amountString.TrimEnd('0');
                    amountString = amountString.TrimEnd('.');
                }

                Session["CompanyTIN"] = checkData.CompanyTIN;
                Session["CompanyName"] = checkData.CompanyName;
                Session["ProjectCode"] = checkData.ProjectCode;
                Session["ServiceName"] = checkData.ServiceName;
                Session["Currency"] = checkData.Currency;
                Session["Amount"] = amountString;
                Session["AmountinWords"] = CurrencyUtils.ToWords(checkData.Amount);

                // SingleOrDefault throws if two rate rows share a currency. With no row, the words
                // are shown without a currency description.
                var getRecord = myContext.ExchangeRates.Where(t => t.Currency == checkData.Currency).SingleOrDefault();
                if (getRecord != null)
                {
                    Session["AmountinWords"] = Session["AmountinWords"]?.ToString() + " " + getRecord.CurrencyDesc;
                }
                return View("PaymentAmendment");
            }
            else
            {
                return View("IndexAmendment");
            }
        }

        /// <summary>
        /// Reloads the payment display for the latest application of a project, found by
        /// CreatedDate. The owner check must pass before any session key is overwritten.
        /// </summary>
        public ActionResult RegenerateCN(string TrackingNo)
        {
            var checkData = myContext.ApplicationManagers.Where(t=>t.ProjectCode == TrackingNo).OrderByDescending(t => t.CreatedDate).FirstOrDefault();
          
            if(checkData != null && checkData.CompanyEmail == Session["CompanyEmail"] as string)
            {
                string amountString = checkData.Amount.ToString();
                if (amountString.Contains("."))
                {
                    amountString = amountString.TrimEnd('0');
                    amountString = amountString.TrimEnd('.');
                }

                Session["CompanyTIN"] = checkData.CompanyTIN;
                Session["CompanyName"] = checkData.CompanyName;
                Session["ProjectCode"] = checkData.ProjectCode;
                Session["ServiceName"] = checkData.ServiceName;
                Session["Currency"] = checkData.Currency;
                Session["Amount"] = amountString;
                // The amount in words is built from the decimal, not from the trimmed string. The
                // currency description is appended after a single space.
                Session["AmountinWords"] = CurrencyUtils.ToWords(checkData.Amount);

                var getRecord = myContext.ExchangeRates.Where(t => t.Currency == checkData.Currency).SingleOrDefault();
                if (getRecord != null)
                {
                    Session["AmountinWords"] = Session["AmountinWords"]?.ToString() + " " + getRecord.CurrencyDesc;
                }
                return View("Payment");
            }
            else
            {
                return View("Index");
            }
        }

        /// <summary>
        /// Follows the same step mapping as ProceedNext, but sends each step to its Expansion page.
        /// </summary>
        public ActionResult ProceedNextExpansion(string TrackingNo)
        {
            var checkSteps = myContext.StepsManagements.Where(t => t.ProjectCode == TrackingNo).SingleOrDefault();
            if (checkSteps == null || checkSteps.CompanyEmail != Session["CompanyEmail"] as string) return View("Index");
           var getProject = myContext.ProjectProfilesExternal.Where(t => t.ProjectCode == TrackingNo).SingleOrDefault();
            Session["CompanyTIN"] = checkSteps.CompanyTIN;
            Session["CompanyName"] = checkSteps.CompanyName;
            Session["ProjectCode"] = checkSteps.ProjectCode;
            Session["ServiceName"] = checkSteps.ApplicationType;
            if (checkSteps.StepNo == "1")
            {
                return RedirectToAction("ExpansionProject");

            }
            else if (checkSteps.StepNo == "2")
            {
                Session["TypeofOwnership"] = getProject.TypeofOwnership;
                return RedirectToAction("FinancingDetailsExpansion");
            }
            else if (checkSteps.StepNo == "3")
            {
                Session["ServiceName"] = getProject.ServiceName;
                return RedirectToAction("AttachmentsExpansion");
            }
            else
            {
                return View("Index");
            }
        }


        /// <summary>
        /// Amendments have only two steps and never read the project profile. Any StepNo other than
        /// 1 or 2 renders Index.
        /// </summary>
        public ActionResult ProceedNextAmendment(string TrackingNo)
        {
            var checkSteps = myContext.StepsManagements.Where(t => t.ProjectCode == TrackingNo).SingleOrDefault();
            if (checkSteps == null || checkSteps.CompanyEmail != Session["CompanyEmail"] as string) return View("Index");

            Session["CompanyTIN"] = checkSteps.CompanyTIN;
            Session["CompanyName"] = checkSteps.CompanyName;
            Session["ProjectCode"] = checkSteps.ProjectCode;
            Session["ServiceName"] = checkSteps.ApplicationType;
            if (checkSteps.StepNo == "1")
            {
                return RedirectToAction("AmendmentApplication");

            }
            else if (checkSteps.StepNo == "2")
            {
                return RedirectToAction("AttachmentsAmendments");
            }
           
            else
            {
                return View("Index");
            }
        }


        /// <summary>
        /// Extensions have two steps, mapped to Extension and AttachmentsExtension. Any other
        /// StepNo renders Index.
        /// </summary>
        public ActionResult ProceedNextExtention(string TrackingNo)
        {
            var checkSteps = myContext.StepsManagements.Where(t => t.ProjectCode == TrackingNo).SingleOrDefault();
            if (checkSteps == null || checkSteps.CompanyEmail != Session["CompanyEmail"] as string) return View("Index");
            Session["CompanyTIN"] = checkSteps.CompanyTIN;
            Session["CompanyName"] = checkSteps.CompanyName;
            Session["ProjectCode"] = checkSteps.ProjectCode;
            Session["ServiceName"] = checkSteps.ApplicationType;
            if (checkSteps.StepNo == "1")
            {
                return RedirectToAction("Extension");

            }
            else if (checkSteps.StepNo == "2")
            {
                return RedirectToAction("AttachmentsExtension");
            }
           
            else
            {
                return View("Index");
            }
        }

        /// <summary>
        /// Saves step one of a New application for the session's project. A missing session value,
        /// company profile or steps row throws and is reported by the general catch.
        /// </summary>
        [ValidateAntiForgeryToken]
        [HttpPost]
        public ActionResult PostProjectProfile(ProjectProfileExternal model)
        {
            try
            {
                string Username = Session["CompanyEmail"].ToString();
                object ProjectCode = Session["ProjectCode"];
                ProjectProfileExternal CheckData = myContext.ProjectProfilesExternal.Where(t => t.ProjectCode == ProjectCode.ToString()).SingleOrDefault();
                ProjectProfileExternal entryData = new ProjectProfileExternal();

                // The session's company TIN and name are refreshed from the profile added by this
                // user. SingleOrDefault throws if that user has more than one profile.
                CompanyProfileExternal getDetails = myContext.CompanyProfileExternal.Where(t => t.AddedBy == Username).SingleOrDefault();
                Session["CompanyTIN"] = getDetails.CompanyTIN;
                Session["CompanyName"] = getDetails.CompanyName;
                Session["ServiceName"] = "New";
                if (ModelState.IsValid)
                {
                    // Only the ProjectName assignment is conditional. The fields after it fill
                    // entryData on every valid post, and entryData is added to the context only
                    // when the project has no profile yet.
                    if (CheckData == null)
                        entryData.ProjectName = model.ProjectName;
                    entryData.TypeofOwnership = model.TypeofOwnership;
                    entryData.UnitMeasure = model.UnitMeasure;
                    entryData.MainActivity = model.MainActivity;          
                    entryData.Region = model.Region;
                    entryData.District = model.District;
                    entryData.ServiceName = Session["ServiceName"].ToString();
                    entryData.Email = model.ContactEmail;
                    entryData.Mobile = model.Mobile;
                    entryData.ProductionCapacity = model.ProductionCapacity;
                    entryData.Ward = model.Ward;
                    entryData.Sector = model.Sector;          
                    entryData.SubSector = model.SubSector;
                    entryData.MenForeign = model.MenForeign;
                    entryData.WomenForeign = model.WomenForeign;
                    entryData.MenLocal = model.MenLocal;
                    entryData.PostalAddress = model.PostalAddress;
                    entryData.ContactMobile = model.ContactMobile;          
                    entryData.WomenLocal = model.WomenLocal;
                    entryData.Street = model.Street;
                    entryData.AreaType = model.AreaType;          
                    entryData.Area = model.Area;
                    entryData.LandMarkType = model.LandMarkType;
                    entryData.LandMarkDescription = model.LandMarkDescription;
                    entryData.PlotNumber = model.PlotNumber;
                    entryData.LastUpdateDate = DateTime.Now;
                    entryData.UpdatedBy = Session["CompanyEmail"].ToString();
                    entryData.Telephone = model.ContactMobile;
                    entryData.CompanyTIN = Session["CompanyTIN"].ToString();
                    entryData.CompanyName = Session["CompanyName"].ToString();
                    entryData.BlockPlotNumber = model.BlockPlotNumber;
                    entryData.HouseNo = model.HouseNo;
                    entryData.StepName = "2";
                    entryData.AddedBy = Session["CompanyEmail"].ToString();
                    entryData.CreatedDate = DateTime.Now;
                    entryData.ContactPerson = model.ContactPerson;
                    entryData.ContactEmail = model.ContactEmail;
                    entryData.ProjectCode = Session["ProjectCode"].ToString();
                    entryData.Title = model.Title;
                  
                    Session["TypeofOwnership"] = model.TypeofOwnership;

                    TempData["success"] = "Project Information Successfully Saved";

                    if (CheckData == null)
                        myContext.ProjectProfilesExternal.Add(entryData);
                    // Unlike the financing step, the step is set to 2 unconditionally, and the
                    // application is marked New and Not Submitted.
                    var getData = myContext.StepsManagements.Where(t => t.ProjectCode == ProjectCode.ToString()).SingleOrDefault();
                    getData.StepNo = "2";
                    getData.ApplicationType = "New";
                    getData.SubmittedStatus = "Not Submitted";
                    getData.UpdatedDate = DateTime.Now;

                    // Each branch saves once, so the profile change and the steps change are
                    // committed together.
                    if (CheckData == null)
                    {
                        myContext.SaveChanges();
                        return RedirectToAction("FinancingDetailsExternal");
                    }
                    else
                    {
                        CheckData.ProjectName = model.ProjectName;
                        CheckData.TypeofOwnership = model.TypeofOwnership;
                        CheckData.UnitMeasure = model.UnitMeasure;
                        CheckData.MainActivity = model.MainActivity;
                        CheckData.Region = model.Region;
                        CheckData.District = model.District;
                        CheckData.ServiceName = Session["ServiceName"].ToString();
                        CheckData.Email = model.ContactEmail;
                        CheckData.Mobile = model.Mobile;
                        CheckData.ProductionCapacity = model.ProductionCapacity;
                        CheckData.Ward = model.Ward;
                        CheckData.Sector = model.Sector;
                        CheckData.SubSector = model.SubSector;
                        CheckData.MenForeign = model.MenForeign;
                        CheckData.WomenForeign = model.WomenForeign;
                        CheckData.MenLocal = model.MenLocal;
                        CheckData.PostalAddress = model.PostalAddress;
                        CheckData.ContactMobile = model.ContactMobile;
                        CheckData.WomenLocal = model.WomenLocal;
                        CheckData.Street = model.Street;
                        CheckData.AreaType = model.AreaType;
                        CheckData.Area = model.Area;
                        CheckData.LandMarkType = model.LandMarkType;
                        CheckData.LandMarkDescription = model.LandMarkDescription;
                        CheckData.PlotNumber = model.PlotNumber;
                        CheckData.LastUpdateDate = DateTime.Now;
                        CheckData.UpdatedBy = Session["CompanyEmail"].ToString();
                        CheckData.Telephone = model.ContactMobile;
                        CheckData.CompanyTIN = Session["CompanyTIN"].ToString();
                        CheckData.CompanyName = Session["CompanyName"].ToString();
                        CheckData.BlockPlotNumber = model.BlockPlotNumber;
                        CheckData.HouseNo = model.HouseNo;
                        CheckData.StepName = "2";
                        CheckData.AddedBy = Session["CompanyEmail"].ToString();
                        // Updating an existing profile overwrites AddedBy and CreatedDate with the
                        // current user and time.
                        CheckData.CreatedDate = DateTime.Now;
                        CheckData.ContactPerson = model.ContactPerson;
                        CheckData.ContactEmail = model.ContactEmail;
                        CheckData.ProjectCode = Session["ProjectCode"].ToString();
                        CheckData.Title = model.Title;
                        myContext.SaveChanges();
                        return RedirectToAction("FinancingDetailsExternal");
                    }
                    

                }
                else
                {
                    TempData["error"] = "Your inputs have some errors! correct and retry.";
                    // Each ModelState key maps to its list of messages for the view. The form is
                    // rebuilt from CreateLocation rather than from the posted model.
                    TempData["validation_errors"] = ModelState.ToDictionary(
                       k => k.Key,
                       v => v.Value.Errors.Select(x => x.ErrorMessage).ToArray()
                   );

                    ProjectRepository repository = new ProjectRepository();
                    ProjectProfileExternal profile = repository.CreateLocation();
                    return View("ProjectDetails", profile);
                }
            }
            catch (System.Data.Entity.Validation.DbEntityValidationException ex)
            {
                // Merges Entity Framework validation errors by property name. For example, two
                // errors on ProjectName become one entry with two messages.
                IDictionary<string, string[]> validationErrors = new Dictionary<string, string[]>();

                foreach (var entityValidationErrors in ex.EntityValidationErrors)
                {
                    foreach (var error in entityValidationErrors.ValidationErrors)
                    {
                        if (!validationErrors.ContainsKey(error.PropertyName))
                            validationErrors[error.PropertyName] = new string[] { error.ErrorMessage };
                        else
                            validationErrors[error.PropertyName] = validationErrors[error.PropertyName].Concat(new string[] { error.ErrorMessage }).ToArray();
                    }
                }
                TempData["error"] = "Your inputs have some errors! correct and retry.";
                TempData["validation_errors"] = validationErrors;

                ProjectRepository repository = new ProjectRepository();
                ProjectProfileExternal profile = repository.CreateLocation();
                return View("ProjectDetails", profile);
            }
            catch (Exception)
            {
                // Catches every other failure, including missing session keys and missing company
                // or steps rows.
                TempData["error"] = "Unexpected error occured! Please retry";
                ProjectRepository repository = new ProjectRepository();
                ProjectProfileExternal profile = repository.CreateLocation();
                return View("ProjectDetails", profile);
            }
        }


    }
}
