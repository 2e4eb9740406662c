namespace EVTAVIA.Controllers
{
    public partial class WLTManageController
    {
        /// <summary>The outcomes HandleGraspPay reports: rows were updated, or none were.</summary>
        private const int Tips_nUpdateFlagCount = 1;
        private const int Tips_iFailedCount = 0;

        /// <summary>The description of HandleGraspPay's outcome: the action's own success text, or the confirm-failed text.</summary>
        private static string Tips(string flag, int outcome)
        {
            return outcome == Tips_iFailedCount ? "确定失败" : flag;
        }
    }
}
