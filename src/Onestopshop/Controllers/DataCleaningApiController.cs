/*
 * Serves read-only GET endpoints that pass DevExtreme load options (filtering, sorting, paging,
 * grouping) to DataSourceLoader.Load over one entity set each and return the result in the HTTP
 * response.
 */
using System.Net.Http;
using System.Web.Http;
using System.Data.Entity.Validation;
using System.Data.Entity;
using DevExtreme.AspNet.Data;
using DevExtreme.AspNet.Mvc;
using Newtonsoft.Json;
using LANVIRIA.Models;
using System.Web;

namespace Onestopshop.Controllers
{
    /// <summary>
    /// The {action} segment picks the method by name, so api/DataCleaningAPI/GetRegion reaches
    /// GetRegion.
    /// </summary>
    [Route("api/DataCleaningAPI/{action}", Name = "DataCleaningAPI")]
    public class DataCleaningApiController : ApiController
    {
        /// <summary>
        /// Web API creates a controller per request, so each request gets its own context, which
        /// Dispose releases.
        /// </summary>
        OSSDBContext myContext = new OSSDBContext();

        [HttpGet]
        public HttpResponseMessage GetDirtyData(DataSourceLoadOptions loadOptions)
        {
            // Load runs on the queryable set, so the load options shape the database query.
            return Request.CreateResponse(DataSourceLoader.Load(myContext.ProjectProfilesExternal, loadOptions));
        }

        [HttpGet]
        public HttpResponseMessage GetRegion(DataSourceLoadOptions loadOptions)
        {
            return Request.CreateResponse(DataSourceLoader.Load(myContext.Regions, loadOptions));
        }

        [HttpGet]
        public HttpResponseMessage GetDistrict(DataSourceLoadOptions loadOptions)
        {
            return Request.CreateResponse(DataSourceLoader.Load(myContext.Districts, loadOptions));
        }

        [HttpGet]
        public HttpResponseMessage GetCountry(DataSourceLoadOptions loadOptions)
        {
            return Request.CreateResponse(DataSourceLoader.Load(myContext.Countries, loadOptions));
        }

        [HttpGet]
        public HttpResponseMessage GetCompanyProfile(DataSourceLoadOptions loadOptions)
        {
            return Request.CreateResponse(DataSourceLoader.Load(myContext.CompanyProfileExternal, loadOptions));
        }

        protected override void Dispose(bool disposing)
        {
            // The context is released only on explicit disposal, before the base cleanup.
            if (disposing) myContext.Dispose();
            base.Dispose(disposing);
        }

    }
}
