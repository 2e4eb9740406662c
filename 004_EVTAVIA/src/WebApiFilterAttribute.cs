/*
 * Web API action filter that, after each action runs, adds CORS headers to its response, allowing
 * any origin and any method and the request headers x-cer and content-type.
 */
using DBUtility;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;

namespace EVTAVIA
{
    public class WebApiFilterAttribute : ActionFilterAttribute
    {
        #region <<全局参数设置>>

        private static string AccessControlAllowOrigin;
        private static string AccessControlAllowHeaders;
        private static string AccessControlAllowMethods;
        private static string originHeaderdefault;

        #endregion

        #region <<执行方法后执行>>

        public override void OnActionExecuted(HttpActionExecutedContext actionExecutedContext)
        {
            // A null response, such as when the action threw, has no headers to add to, so the
            // filter returns without changes.
            if (actionExecutedContext.Response == null)
            {
                return;
            }
            // The wildcard lets a page served from any origin read this response.
            actionExecutedContext.Response.Headers.Add("Access-Control-Allow-Origin", "*");
            // Access-Control-Allow-Headers
            actionExecutedContext.Response.Headers.Add("Access-Control-Allow-Headers", "x-cer,content-type");

            //Access-Control-Allow-Methods
            actionExecutedContext.Response.Headers.Add("Access-Control-Allow-Methods", "*");
        }

        #endregion

    }
}
