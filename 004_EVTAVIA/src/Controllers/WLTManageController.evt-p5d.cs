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
    }
}
