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
        }
    }
}
