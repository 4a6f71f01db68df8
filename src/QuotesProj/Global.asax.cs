/*
 * At start-up, registers the Web API routes ahead of one default MVC route, so they are matched
 * first; the MVC route falls back to Home/Index.
 */
using System.Web.Http;
using System.Web.Mvc;
using System.Web.Routing;

namespace QuotesProj
{
    public class MvcApplication : System.Web.HttpApplication
    {
        protected void Application_Start()
        {
            GlobalConfiguration.Configure(WebApiConfig.Register);
            RouteTable.Routes.MapRoute("Default", "{controller}/{action}/{id}", new { controller = "Home", action = "Index", id = UrlParameter.Optional });
        }
    }
}
