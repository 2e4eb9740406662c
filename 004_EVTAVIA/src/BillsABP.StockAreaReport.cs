using DBUtility.PhoneInterface;
using RALMEVEL.HashObject;
using static Model.JsonClass;

namespace EVTAVIA
{
    public partial class BillsABP
    {
        /// <summary>The stock of the warehouse areas, with the auxiliary-unit quantity total.</summary>
        public HashObject GetStockAreaReport(GetStockAreaReportRootObject model)
        {
            string sumAuxUnitQty = "";
            HashObject data = new HashObject();
            data.Add("List", Edition(model).GetStockAreaReport(model, ref sumAuxUnitQty));
            data.Add("SumAuxUnitQty", sumAuxUnitQty);
            return data;
        }
    }

    /// <summary>Sales-side statistics of the phone web service.</summary>
    public class TJ_SaleABP
    {
        /// <summary>The number of the user's handled customer visits between the two dates.</summary>
        public string BaiFangCount(BaiFangCountRootObject model)
        {
            return BasePhoneInterface.GetPhoneInterface(model.EditionName).CustomerVisitCount(model.EditionName, model.DbName, model.TimeStar, model.TimeEnd, model.USERID, model.LoginID);
        }
    }
}
