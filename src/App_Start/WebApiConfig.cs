/*
 * Sets up Web API routing under api/ with an explicit action segment, and leaves JSON as the only
 * formatter.
 */
using System.Web.Http;
using Newtonsoft.Json;

namespace EvviLin
{
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            config.Routes.MapHttpRoute(
                name: "DefaultApi",
                routeTemplate: "api/{controller}/{action}/{id}",
                defaults: new { id = RouteParameter.Optional });
            // With the XML formatter removed, content negotiation can only pick JSON, whatever
            // Accept header the client sends.
            config.Formatters.Remove(config.Formatters.XmlFormatter);
            // Entities carry navigation cycles (ROLE.USERs, USER.ROLE, ...).
            config.Formatters.JsonFormatter.SerializerSettings.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;
        }
    }
}
