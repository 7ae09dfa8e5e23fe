/*
 * Serves the investor profile page. The Authorize attribute limits it to signed-in users.
 */
using LANVIRIA.Models;
using System;
using System.Web;
using System.Web.Mvc;

namespace LANVIRIA.Controllers
{
    [Authorize]
    public class InvestorProfileController : Controller
    {

        public ActionResult Index()
        {
            return View();
        }

    }
}
