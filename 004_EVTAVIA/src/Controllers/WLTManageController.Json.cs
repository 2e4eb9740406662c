namespace EVTAVIA.Controllers
{
    public partial class WLTManageController
    {
        /// <summary>The reply envelope as JSON text (the string actions' Json).</summary>
        private string Json(WebResResult res) => res.ToJson();
    }

    public partial class DataQueryController
    {
        /// <summary>The reply envelope as JSON text (the string actions' Json).</summary>
        private string Json(WebResResult res) => res.ToJson();
    }
}
