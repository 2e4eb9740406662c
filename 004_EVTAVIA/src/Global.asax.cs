using System.Web;
using System.Web.Http;
using System.Web.Mvc;
using System.Web.Routing;
using EVTAVIA.App_Start;

namespace EVTAVIA
{
    public class MvcApplication : HttpApplication
    {
        protected void Application_Start()
        {
            GlobalConfiguration.Configure(WebApiConfig.Register);
            RouteConfig.RegisterRoutes(RouteTable.Routes);

            CodeWordCheck.AppVersionInit();
            new RALMEVELUpdate().checkUpdate();
        }
    }
}
