/*
 * Serves one MVC action that renders its default view without passing a model.
 */
using System;
using System.Web;
using System.Web.Mvc;

namespace LANVIRIA.Controllers
{
    public class AmendmentCOIController : Controller
    {
        // GET: AmendmentCOI
        public ActionResult Index()
        {
            // With no name given, MVC looks up the view named after the action, Index.
            return View();
        }
    }
}
