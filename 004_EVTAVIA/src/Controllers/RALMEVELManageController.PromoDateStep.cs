namespace EVTAVIA.Controllers
{
    public partial class RALMEVELManageController
    {
        /// <summary>A promotion rule's date range (UpdatePromoRule_Request.DateStep).</summary>
        public class PromoDateStep
        {
            public string sdate { get; set; }
            public string edate { get; set; }
        }
    }
}
