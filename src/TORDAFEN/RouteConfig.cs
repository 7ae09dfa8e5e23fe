/*
 * Registers the app's URL routes. Requests for .axd handlers are skipped, sentmail/{id} goes to
 * the sentmail controller's sentmailbyid action, and everything else falls to
 * {controller}/{action}/{id}. Routes are tried in order, so sentmail must stay above Default.
 */
using System.Web.Mvc;
using System.Web.Routing;

namespace TORDAFEN
{
    public class RouteConfig
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");

            //Email
            routes.MapRoute(
                name: "sentmail",
                url: "sentmail/{id}",
                defaults: new { controller = "sentmail", action = "sentmailbyid", id = UrlParameter.Optional }
            );

            //Default
            routes.MapRoute(
                name: "Default",
                url: "{controller}/{action}/{id}",
                defaults: new { controller = "Home", action = "Index", id = UrlParameter.Optional }
                );
        }
    }
}
