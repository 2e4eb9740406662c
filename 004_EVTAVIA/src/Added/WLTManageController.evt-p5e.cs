using DBUtility;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController
    {
        /// <summary>The helper on the request's account set.</summary>
        private DbHelperSQL dh { get { return WebHelper.GetDB("*", HttpContext.Request); } }
    }
}
