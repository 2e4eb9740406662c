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
    }
}
