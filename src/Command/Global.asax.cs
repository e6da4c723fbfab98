/*
 * Configures the application at startup by adding the error filter, registering the routes and
 * registering the script and style bundles.
 */
using System;
using System.Web;
using System.Web.Http;
using System.Web.Mvc;
using System.Web.Optimization;
using System.Web.Routing;

namespace DocShare.Command
{
    public class WebApiApplication : System.Web.HttpApplication
    {
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            filters.Add(new HandleErrorAttribute());
        }

        public static void RegisterRoutes(RouteCollection routes)
        {
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");
            
            // Registered before the MVC default, so URLs starting with "Command/" reach the Web
            // API controller. For example, Command/GetDocuments/reports calls
            // GetDocuments("reports").
            routes.MapHttpRoute(
                name: "CommandApi",
                routeTemplate: "Command/{action}/{id}",
                defaults: new { controller = "Command", id = RouteParameter.Optional }
            );
            // All other URLs go to MVC controllers, and a bare root URL opens CommandHome/Index.
            routes.MapRoute(
                name: "Default",
                url: "{controller}/{action}/{id}",
                defaults: new { controller = "CommandHome", action = "Index", id = UrlParameter.Optional }
            );
        }
        
        protected void Application_Start()
        {
            AreaRegistration.RegisterAllAreas();

            RegisterGlobalFilters(GlobalFilters.Filters);
            RegisterRoutes(RouteTable.Routes);

            BundleTable.Bundles.RegisterTemplateBundles();
        }
    }
}
