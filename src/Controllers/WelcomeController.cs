using System.Web.Mvc;

namespace LANVIRIA.Controllers
{
    [Authorize]
    public class WelcomeController : Controller
    {
        // GET: Welcome, the signed-in investor's start page
        public ActionResult Index()
        {
            return View();
        }
    }
}
