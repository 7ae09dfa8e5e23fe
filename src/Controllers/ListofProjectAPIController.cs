/*
 * Returns the signed-in user's project profiles as a DevExtreme data-source result, and the
 * client's loadOptions drive paging, sorting and filtering.
 */
using DevExtreme.AspNet.Data;
using DevExtreme.AspNet.Mvc;
using LANVIRIA.Models;
using System.Linq;
using System.Net.Http;
using System.Web.Http;

namespace LANVIRIA.Controllers
{
    [Authorize]
    public class ListofProjectAPIController : ApiController
    {
        private OSSDBContext myContext = new OSSDBContext();

        [HttpGet]
        public HttpResponseMessage ShowProject(DataSourceLoadOptions loadOptions, string Username)
        {


            // Rows are kept only when AddedBy equals User.Identity.Name, which is the company
            // email set at login. DataSourceLoader then applies loadOptions to that query.
            return Request.CreateResponse(DataSourceLoader.Load(myContext.ProjectProfilesExternal.Where(t => t.AddedBy== User.Identity.Name), loadOptions));


        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) myContext.Dispose();
            base.Dispose(disposing);
        }


    }


}
