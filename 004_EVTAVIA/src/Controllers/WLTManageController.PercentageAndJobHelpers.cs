using System.Collections.Generic;
using System.Linq;
using static EVTAVIA.Controllers.RALMEVELManageController;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController
    {
        /// <summary>The commission lines that belong to a worker (the report groups them by worker).</summary>
        private static IEnumerable<GetPercentageRuleDetailModel> FilterPercentageRuleDetail(IEnumerable<GetPercentageRuleDetailModel> list)
        {
            return list.Where(x => !string.IsNullOrEmpty(x.salesman));
        }

        /// <summary>
        /// Hands the request's token and signed-in user to the bill helper. The optional common
        /// values the callers may add (the display-plan pages leave them empty) are not kept.
        /// </summary>
        protected void DealBillPubClass(DBUtility.DispatchBillPubClass billPubClass, string token, string userId, params string[] optional)
        {
            billPubClass.Token = token;
            billPubClass.UserID = userId;
        }

        /// <summary>The scheduled tasks of this controller belong to its account set, in the WeChat message group.</summary>
        private string AgentSfx { get { return DbName; } }
        private string TaskName { get { return typeof(WeChatMessageTask).Name; } }
        private string JobGroup { get { return "WeChatMessage"; } }
    }
}
