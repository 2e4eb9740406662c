using DBUtility;

namespace EVTAVIA.Controllers
{
    public partial class DataQueryController
    {
        /// <summary>The card-gate (LBS) service's address: the wltlbszcurl settings (127.0.0.1 here).</summary>
        string addresslbs = WLTPubClass.getWebConfigKey(WLTPubClass.wltlbszcurl1, WLTPubClass.wltlbszcurl2);
    }
}
