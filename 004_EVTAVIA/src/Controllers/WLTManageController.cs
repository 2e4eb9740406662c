/*
 * Both configuration actions refuse every request with an HTTP 403 from StatusResults.Forbidden,
 * reading no input.
 */
using System.Web.Mvc;
using Singletons;

namespace EVTAVIA.Controllers
{
    /// <summary>
    /// 网络通管理
    /// </summary>
    public partial class WLTManageController : BaseController
    {
        /// <summary>
        /// Yields true whenever the decoded constant is nonzero.
        /// </summary>
        private bool IsFzLimit() => IntConstants.Decode(106260) != 0;


        public ActionResult AlertUserConfiguration()
        {
            return StatusResults.Forbidden(this);
        }

        public ActionResult FrontDeskGlobalConfiguration()
        {
            return StatusResults.Forbidden(this);
        }
    }
}
