using System.Collections.Generic;
using static Model.Web_Query;

namespace EVTAVIA.Controllers
{
    public partial class WltDispatchController
    {
        /// <summary>The chosen dispatch bills ({0}: their numbers and counts) that were already returned or paid (their course holds such a step).</summary>
        private const string CheckOrderFeedbackState = @"select a.DispatchBillNo, a.count from ({0}) a where exists (select 1 from Belrator_DispatchBillCourse c with(nolock) where c.BillNo=a.DispatchBillNo and c.Steps in ('BsBillBack','AppBillBack','AppBillGathering','BsGathering'))";

        /// <summary>Cancels the eligible dispatch bills (CancelDispatchInfo).</summary>
        private string CancelDispatchCommon(List<CheckedDispatchBillModel> checkData) { return CancelDispatchInfo(checkData); }

        /// <summary>The connectionStrings entry of the order system's database.</summary>
        private string GetAppPublicParmSetting() { return "OMS"; }
    }
}
