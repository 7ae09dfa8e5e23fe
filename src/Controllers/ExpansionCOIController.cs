/*
 * Returns the default Index view with no model.
 */
using LANVIRIA.Models;
using System;
using System.Web;
using System.Web.Mvc;
using System.Net.Http;

namespace LANVIRIA.Controllers
{
    public class ExpansionCOIController : Controller
    {
        // GET: ExpansionCOI
        public ActionResult Index()
        {
            return View();
        }
    }
}
