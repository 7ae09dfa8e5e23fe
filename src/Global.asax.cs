using DevExpress.XtraReports.Web.Extensions;
using System.Web.Http;
using System.Web.Routing;

namespace LANVIRIA
{
    public class MvcApplication : System.Web.HttpApplication
    {
        protected void Application_Start()
        {
            GlobalConfiguration.Configure(config =>
            {
                config.MapHttpAttributeRoutes();
                config.Routes.MapHttpRoute("DefaultApi", "api/{controller}/{id}", new { id = RouteParameter.Optional });
            });
            TORDAFEN.RouteConfig.RegisterRoutes(RouteTable.Routes);
            ReportStorageWebExtension.RegisterExtensionGlobal(new ReportStorageWebExtension1());
            System.Web.Mvc.GlobalFilters.Filters.Add(new RestoreHttpContextFilter());
        }
    }

    /// <summary>
    /// Mono's System.Web has no task-friendly synchronization context: after an await in an async
    /// action HttpContext.Current is null and the view engine finds no view. Put it back for the result.
    /// </summary>
    public class RestoreHttpContextFilter : System.Web.Mvc.IResultFilter
    {
        public void OnResultExecuting(System.Web.Mvc.ResultExecutingContext context)
        {
            if (System.Web.HttpContext.Current == null) System.Web.HttpContext.Current = context.HttpContext.ApplicationInstance.Context;
        }

        public void OnResultExecuted(System.Web.Mvc.ResultExecutedContext context) { }
    }
}
