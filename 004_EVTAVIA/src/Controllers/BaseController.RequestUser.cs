namespace EVTAVIA.Controllers
{
    public partial class BaseController
    {
        /// <summary>Model.Common reads the signed-in user of the current request through these.</summary>
        static BaseController()
        {
            Model.Common.LogoutNameReader = () => { WebUser u = RequestUser(); return u == null ? "" : u.UserName; };
            Model.Common.CompanyIDReader = () => { WebUser u = RequestUser(); return u == null ? "" : u.CompanyId; };
        }

        private static WebUser RequestUser()
        {
            global::System.Web.HttpContext c = global::System.Web.HttpContext.Current;
            return c == null ? null : ReadUser(c.Request.Cookies);
        }
    }
}
