/*
 * Serves DevExtreme grid data for company shareholders, filtered by CompanyTIN and by ShareStatus
 * "Active". Each action builds a query on the shared context and hands it with the client's load
 * options to DataSourceLoader.Load. The third action does the same work as the second, with debug
 * tracing around each step and a 500 response carrying the message on failure.
 */
using DevExtreme.AspNet.Data;
using DevExtreme.AspNet.Mvc;
using LANVIRIA.Models;
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web;
using System.Web.Http;
using System.Diagnostics;

namespace LANVIRIA.Controllers
{
    /// <summary>
    /// Access needs authentication, yet rows are picked by the TIN the client sends, not by the
    /// caller's identity.
    /// </summary>
    [Authorize]
    [Route("api/CompanyShareholder/{action}", Name = "CompanyShareholder")]
    public class CompanyShareholderApiController : ApiController
    {
        OSSDBContext myContext = new OSSDBContext();

        [HttpGet]
        public HttpResponseMessage GetCompanyProfile(DataSourceLoadOptions loadOptions)
        {
            // Returns all shareholder rows, active or not, limited only by loadOptions.
            return Request.CreateResponse(DataSourceLoader.Load(myContext.CompanyShareholder, loadOptions));
        }

        [HttpGet]
        public HttpResponseMessage GetCompanyShareholderByTIN(DataSourceLoadOptions loadOptions, string CompanyTIN)
        {
            return Request.CreateResponse(DataSourceLoader.Load(myContext.CompanyShareholder.Where(t => t.CompanyTIN == CompanyTIN && t.ShareStatus == "Active"), loadOptions));
        }

        [HttpGet]
        public HttpResponseMessage GetOnlyCompanyShareholderByTIN(DataSourceLoadOptions loadOptions, string CompanyTIN)
        {
            try
            {
                // Traces go to debug output and do not change the response.
                Debug.WriteLine($"[CompanyShareholderApiController] Fetching shareholders for TIN: {CompanyTIN}");
                var query = myContext.CompanyShareholder
                    .Where(t => t.CompanyTIN == CompanyTIN && t.ShareStatus == "Active");
                Debug.WriteLine($"[CompanyShareholderApiController] Query: {query.ToString()}");

                // The count comes from a separate ToList, so the rows are read once here and again
                // when the deferred query is loaded.
                var data = myContext.CompanyShareholder
                    .Where(t => t.CompanyTIN == CompanyTIN && t.ShareStatus == "Active")
                    .ToList(); // Materialize for logging
                Debug.WriteLine($"[CompanyShareholderApiController] Retrieved {data.Count} records");

                var response = Request.CreateResponse(DataSourceLoader.Load(query, loadOptions));
                // Reading the body as a string blocks on Result until the serialized content is
                // produced, then the same response is returned.
                Debug.WriteLine($"[CompanyShareholderApiController] Response: {response.Content.ReadAsStringAsync().Result}");
                return response;
            }
            catch (Exception ex)
            {
                Debug.WriteLine($"[CompanyShareholderApiController] Error: {ex.Message}, StackTrace: {ex.StackTrace}");
                // Only the exception message is sent back, with status 500.
                return Request.CreateErrorResponse(HttpStatusCode.InternalServerError, ex.Message);
            }
        }
    }
}
