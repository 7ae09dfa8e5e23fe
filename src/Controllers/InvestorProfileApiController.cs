/*
 * Declares an authorized Web API controller on the api/InvestorProfile/{action} route, which holds
 * its own OSSDBContext for database access.
 */
using LANVIRIA.Models;
using System.ComponentModel.DataAnnotations;
using System.Web.Http;
using DevExtreme.AspNet.Data;
using DevExtreme.AspNet.Mvc;
using DevExtreme.AspNet.Data.ResponseModel;
using System.Net.Http;
using System.Linq.Expressions;

namespace LANVIRIA.Controllers
{
    [Authorize]
    [Route("api/InvestorProfile/{action}", Name = "InvestorProfile")]

    public class InvestorProfileApiController : ApiController
    {
        private OSSDBContext myContext = new OSSDBContext();

    }

}
