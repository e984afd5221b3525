/*
 * Application start-up, in this order: MVC areas, then Web API routes and formatters, then the MVC
 * routes.
 */
using System.Web.Http;
using System.Web.Mvc;
using System.Web.Routing;

namespace EvviLin
{
    public class WebApiApplication : System.Web.HttpApplication
    {
        protected void Application_Start()
        {
            AreaRegistration.RegisterAllAreas();
            GlobalConfiguration.Configure(WebApiConfig.Register);
            RouteConfig.RegisterRoutes(RouteTable.Routes);
        }
    }
}
