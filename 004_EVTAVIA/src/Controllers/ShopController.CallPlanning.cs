namespace EVTAVIA.Controllers
{
    // The call-planning lists the shop pages take from their own queries (ShopController.CallPlanningQueries.cs).
    public partial class ShopController
    {
        private static class DealerCommon
        {
            public static System.Data.DataTable GetLodeDataForCallPlanningData(ShopController shop, Model.Web_Query.GetLodeDataForCallPlanningModel model, out int errorCode, out string error, out int total)
            {
                errorCode = 0; error = ""; total = 0;
                return shop.GetLodeDataForCallPlanning(model, ref errorCode, ref error, ref total);
            }

            public static System.Data.DataTable GetBtypeDataForAddCallPlanningData(ShopController shop, Model.Web_Query.GetBtypeDataForCallPlanningModel model, out int errorCode, out string error, out int total)
            {
                errorCode = 0; error = ""; total = 0;
                return shop.GetBtypeDataForCallPlanning(model, ref errorCode, ref error, ref total);
            }

            public static System.Data.DataTable GetBtypeDataForAddCallPlanningData(string userId, Model.Web_Query.CustomerLineBtype data, out int total, out int errorCode, out string error, string connectionString)
            {
                return EVTAVIA.DealerCommon.GetBtypeDataForAddCallPlanningData(userId, data, out total, out errorCode, out error, connectionString);
            }
        }
    }
}
