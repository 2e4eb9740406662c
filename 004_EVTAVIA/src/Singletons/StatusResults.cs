/*
 * Builds a bare HTTP 403 result for MVC actions; the controller argument is never read, so any
 * controller gives the same result.
 */
#pragma warning disable 1591

namespace Singletons {
    using System.Net;
    
    
    public partial class StatusResults {
        
        public static System.Web.Mvc.ActionResult Forbidden(System.Web.Mvc.Controller ctrl) {
            return new System.Web.Mvc.HttpStatusCodeResult((int)HttpStatusCode.Forbidden);
        }
    }
}
#pragma warning restore 1591
