using System;

namespace EVTAVIA.Controllers
{
    // Members the web controllers call on their base that BaseController.cs doesn't hold.
    public partial class BaseController
    {
        /// <summary>A new unique id (registration record ids).</summary>
        protected string ZServerURL()
        {
            return Guid.NewGuid().ToString();
        }

        /// <summary>
        /// The site's virtual directory as the registration records name it: the application's
        /// physical path when it differs from the web root's, else empty.
        /// </summary>
        protected static string ZMLembers(BaseController controller)
        {
            string app = controller.Server.MapPath("~/").Trim('\r');
            string root = controller.Server.MapPath("/").Trim('\r');
            app = app.Substring(app.IndexOf(':') + 1);
            root = root.Substring(root.IndexOf(':') + 1);
            if (app == "\\" || app.ToLower().Trim() == root.ToLower().Trim())
            {
                return "";
            }
            return app;
        }
    }
}
