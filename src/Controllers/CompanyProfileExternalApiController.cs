/*
 * Serves DevExtreme grid data for the signed-in company user. Each GET action builds a query over
 * OSSDBContext, narrows it to rows tied to User.Identity.Name, and passes it with the client's
 * DataSourceLoadOptions to DataSourceLoader.Load. That call applies the grid's paging, sorting,
 * filtering and grouping before the result is wrapped in an HttpResponseMessage. Draft
 * applications come from StepsManagements and created ones from ApplicationManagers, split by
 * fixed strings "New", "Extension", "Amendment" and "Expansion". All actions share the one context
 * field; Delete removes the caller's own attachment, and invoices are read with raw SQL against
 * tblInvoice.
 */
using DevExtreme.AspNet.Data;
using DevExtreme.AspNet.Mvc;
using LANVIRIA.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web;
using System.Web.Http;

namespace LANVIRIA.Controllers
{
    /// <summary>
    /// Every action requires an authenticated caller, which is what gives the ownership filters
    /// below a non-empty User.Identity.Name to compare against.
    /// </summary>
    [Authorize]
    [Route("api/CompanyProfile/{action}", Name = "CompanyProfile")]
    public class CompanyProfileExternalApiController : ApiController
    {
        /// <summary>
        /// One context per controller instance, shared by whichever action runs; Web API creates a
        /// controller per request, so requests do not share it.
        /// </summary>
        OSSDBContext myContext = new OSSDBContext();

        [HttpGet]
        public HttpResponseMessage GetCompanyProfile(DataSourceLoadOptions loadOptions)
        {
            // Returns every CompanyProfileExternal row with no ownership filter; only loadOptions
            // narrows what the client receives.
            return Request.CreateResponse(DataSourceLoader.Load(myContext.CompanyProfileExternal, loadOptions));
        }

        [HttpGet]
        public HttpResponseMessage GetApplicationAttachments(DataSourceLoadOptions loadOptions, string ApplicationCode)
        {
            // Attachments match when ProjectCode equals the ApplicationCode argument and the
            // caller uploaded them, so another user's files under the same code never appear.
            return Request.CreateResponse(DataSourceLoader.Load(myContext.AttachmentsList.Where(t => t.ProjectCode == ApplicationCode && t.UploadedBy == User.Identity.Name), loadOptions));
        }

        [HttpGet]
        public HttpResponseMessage GetCompanyProfileByTIN(DataSourceLoadOptions loadOptions, string Username)
        {
            // The filter compares AddedBy with the signed-in name; the Username argument plays no
            // part in the result.
            return Request.CreateResponse(DataSourceLoader.Load(myContext.CompanyProfileExternal.Where(t => t.AddedBy == User.Identity.Name), loadOptions));
        }

        [HttpGet]
        public HttpResponseMessage GetIncompleteApp(DataSourceLoadOptions loadOptions, string Username)
        {
            // Drafts are rows whose SubmittedStatus is "Not Submitted"; this and the next three
            // actions differ only in the ApplicationType string they require.
            return Request.CreateResponse(DataSourceLoader.Load(myContext.StepsManagements.Where(t => t.CompanyEmail == User.Identity.Name && t.SubmittedStatus == "Not Submitted" && t.ApplicationType == "New"), loadOptions));
        }

        [HttpGet]
        public HttpResponseMessage GetIncompleteAppExtension(DataSourceLoadOptions loadOptions, string Username)
        {
            return Request.CreateResponse(DataSourceLoader.Load(myContext.StepsManagements.Where(t => t.CompanyEmail == User.Identity.Name && t.SubmittedStatus == "Not Submitted" && t.ApplicationType == "Extension"), loadOptions));
        }

        [HttpGet]
        public HttpResponseMessage GetIncompleteAppAmendment(DataSourceLoadOptions loadOptions, string Username)
        {
            return Request.CreateResponse(DataSourceLoader.Load(myContext.StepsManagements.Where(t => t.CompanyEmail == User.Identity.Name && t.SubmittedStatus == "Not Submitted" && t.ApplicationType == "Amendment"), loadOptions));
        }
        
        [HttpGet]
        public HttpResponseMessage GetIncompleteAppExpansion(DataSourceLoadOptions loadOptions, string Username)
        {
            return Request.CreateResponse(DataSourceLoader.Load(myContext.StepsManagements.Where(t => t.CompanyEmail == User.Identity.Name && t.SubmittedStatus == "Not Submitted" && t.ApplicationType == "Expansion"), loadOptions));
        }

        [HttpDelete]
        public void Delete(System.Net.Http.Formatting.FormDataCollection form)
        {
            // A missing key yields 0 because Convert.ToInt32 returns 0 for null, while a
            // non-numeric key throws FormatException before any lookup.
            var key = Convert.ToInt32(form.Get("key"));
            // Requiring UploadedBy to match the caller means a key that belongs to another user
            // finds nothing, so nothing is removed.
            var model = myContext.AttachmentsList.FirstOrDefault(item => item.AttachmentID == key && item.UploadedBy == User.Identity.Name);

            if (model != null)
                myContext.AttachmentsList.Remove(model);
            // Runs whether or not a row was found; when model was null this action has queued no
            // change to save.
            myContext.SaveChanges();
        }

        [HttpGet]
        public HttpResponseMessage GetProjectsByUserAmendment(DataSourceLoadOptions loadOptions, string Username)
        {
            // Newest CreatedDate comes first unless loadOptions supplies its own sort; the next
            // two actions repeat this with ServiceName "Extension" and "New".
            return Request.CreateResponse(DataSourceLoader.Load(myContext.ApplicationManagers.Where(t => t.CompanyEmail == User.Identity.Name && t.ServiceName == "Amendment").OrderByDescending(t => t.CreatedDate), loadOptions));
        }

        [HttpGet]
        public HttpResponseMessage GetProjectsByUserExtension(DataSourceLoadOptions loadOptions, string Username)
        {
            return Request.CreateResponse(DataSourceLoader.Load(myContext.ApplicationManagers.Where(t => t.CompanyEmail == User.Identity.Name && t.ServiceName == "Extension").OrderByDescending(t => t.CreatedDate), loadOptions));
        }

        [HttpGet]
        public HttpResponseMessage GetProjectsByUser(DataSourceLoadOptions loadOptions, string Username)
        {
            return Request.CreateResponse(DataSourceLoader.Load(myContext.ApplicationManagers.Where(t => t.CompanyEmail == User.Identity.Name && t.ServiceName == "New").OrderByDescending(t => t.CreatedDate), loadOptions));
        }

        [HttpGet]
        public HttpResponseMessage GetInvoiceByUser(DataSourceLoadOptions loadOptions, string ProjectCode)
        {
            // Unlike its siblings this requires both the project code and ownership, and orders by
            // ApplicationID rather than CreatedDate.
            return Request.CreateResponse(DataSourceLoader.Load(myContext.ApplicationManagers.Where(t => t.ProjectCode == ProjectCode && t.CompanyEmail == User.Identity.Name && (t.ServiceName == "New")).OrderByDescending(t => t.ApplicationID), loadOptions));
        }

        [HttpGet]
        public HttpResponseMessage GetInvoiceByUserAll(DataSourceLoadOptions loadOptions, string ProjectCode)
        {
            // Accepts all four service names and materialises the list with ToList, so
            // DataSourceLoader then pages and filters in memory rather than in SQL.
            var applications = myContext.ApplicationManagers
                .Where(t => t.ProjectCode == ProjectCode && t.CompanyEmail == User.Identity.Name && (t.ServiceName == "New" || t.ServiceName == "Expansion" || t.ServiceName == "Amendment" || t.ServiceName == "Extension"))
                .OrderByDescending(t => t.CreatedDate)
                .ToList();

            // Execute SQL query and map to list
            var invoices = myContext.Database.SqlQuery<InvoiceDisplay>(
                @"SELECT InvoiceID, Amount, Currency, ApplicationCode, ApplicationID, SubServiceName, 
                         FullName, PhoneNo, GFSCode, BillItemRefNo, StartDate, Expiredate, 
                         ServiceTypeID, PaymentStatus, ControlNo 
                  FROM tblInvoice 
                  WHERE ApplicationCode = @p0 AND SubServiceName LIKE 'Additional_Amount%' 
                  ORDER BY InvoiceID DESC",
                new System.Data.SqlClient.SqlParameter("@p0", ProjectCode))
                .ToList();

            // Return data as-is
            return Request.CreateResponse(DataSourceLoader.Load(applications, loadOptions));
        }

        [HttpGet]
        public HttpResponseMessage GetInvoiceByUserExpansion(DataSourceLoadOptions loadOptions, string ProjectCode)
        {
            // Same shape as the action above, restricted to ServiceName "Expansion".
            return Request.CreateResponse(DataSourceLoader.Load(myContext.ApplicationManagers.Where(t => t.ProjectCode == ProjectCode && t.CompanyEmail == User.Identity.Name && (t.ServiceName == "Expansion")).OrderByDescending(t => t.CreatedDate), loadOptions));
        }

        [HttpGet]
        public HttpResponseMessage GetProjectsByUserExpansion(DataSourceLoadOptions loadOptions, string Username)
        {
            return Request.CreateResponse(DataSourceLoader.Load(myContext.ApplicationManagers.Where(t => t.CompanyEmail == User.Identity.Name && t.ServiceName == "Expansion").OrderByDescending(t => t.CreatedDate), loadOptions));
        }

        [HttpGet]
        public HttpResponseMessage GetInvoiceByUserAmendment(DataSourceLoadOptions loadOptions, string ProjectCode)
        {
            // Amendment and Extension rows are returned together for one project code, newest
            // first.
            return Request.CreateResponse(DataSourceLoader.Load(myContext.ApplicationManagers.Where(t => t.ProjectCode == ProjectCode && t.CompanyEmail == User.Identity.Name && (t.ServiceName == "Amendment" || t.ServiceName == "Extension")).OrderByDescending(t => t.CreatedDate), loadOptions));
        }

        [HttpGet]
        public HttpResponseMessage GetApprovedProjectsByUser(DataSourceLoadOptions loadOptions, string Username)
        {
            // Spans every service type; the only conditions are ownership and an EvaluationStatus
            // of exactly "Approved".
            return Request.CreateResponse(DataSourceLoader.Load(myContext.ApplicationManagers.Where(t => t.CompanyEmail == User.Identity.Name && t.EvaluationStatus == "Approved").OrderByDescending(t => t.CreatedDate), loadOptions));
        }

        [HttpGet]
        public HttpResponseMessage GetInvoicesByApplicationCode(DataSourceLoadOptions loadOptions, string ProjectCode)
        {
            // The SQL keeps only invoices whose ApplicationCode is a ProjectCode the caller owns
            // in ApplicationManagers, and the projection swaps nulls for "", 0m or false so each
            // row has fixed field names and non-null values for the grid.
            try
            {
                // A null or empty code returns an empty result and never reaches the database.
                if (string.IsNullOrEmpty(ProjectCode))
                {
                    // Loading an empty list still gives the client a normal result shape, so the
                    // grid just shows no rows.
                    return Request.CreateResponse(DataSourceLoader.Load(new List<InvoiceDisplay>(), loadOptions));
                }

                // Fetch invoices with SubServiceName filter
                var invoices = myContext.Database.SqlQuery<InvoiceDisplay>(
                    @"SELECT InvoiceID, SubServiceName, Amount, Currency, StartDate, Expiredate, 
                             BillItemRefNo, ControlNo, PaymentStatus, ApplicationCode 
                      FROM tblInvoice 
                      WHERE ApplicationCode = @p0 AND ApplicationCode IN (SELECT ProjectCode FROM ApplicationManagers WHERE CompanyEmail = @p1)
                      ORDER BY InvoiceID DESC",
                    new System.Data.SqlClient.SqlParameter("@p0", ProjectCode), new System.Data.SqlClient.SqlParameter("@p1", User.Identity.Name))
                    .ToList();

                // Transform to named rows (tuple names would be lost in the JSON)
                var invoiceTuples = invoices.Select(i => new {
                    Id = i.InvoiceID,
                    type = i.SubServiceName ?? "",
                    amount = i.Amount ?? 0m,
                    currency = i.Currency ?? "",
                    start = i.StartDate,
                    end = i.Expiredate,
                    billIds = i.BillItemRefNo ?? "",
                    billId = i.ControlNo ?? "",
                    status = i.PaymentStatus ?? false,
                    ApplicationCode = i.ApplicationCode ?? ""
                }).ToList();

                // Return data for DataGrid
                return Request.CreateResponse(DataSourceLoader.Load(invoiceTuples, loadOptions));
            }
            catch (Exception ex)
            {
                // The message goes to debug output only, which is visible when a debugger or
                // listener is attached.
                System.Diagnostics.Debug.WriteLine($"Error loading invoices: {ex.Message}");
                // Answers 500 with the exception; how much of it reaches the client follows Web
                // API's configured error-detail policy.
                return Request.CreateErrorResponse(System.Net.HttpStatusCode.InternalServerError, ex);
            }
        }
    }
}
