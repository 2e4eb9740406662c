using DBUtility.PhoneInterface;
using RALMEVEL.HashObject;
using static Model.JsonClass;

namespace EVTAVIA
{
    /// <summary>The virtual-stock reports of the phone web service, read from the account set's edition.</summary>
    public class XNOrderABP
    {
        public HashObject GetXNStockReport(GetXNStockReportRootObject model)
        {
            string sumQty = "0", sumTotal = "0";
            HashObject data = new HashObject();
            data.Add("List", BasePhoneInterface.GetPhoneInterface(model.EditionName).GetXNStockReport(model, ref sumQty, ref sumTotal));
            data.Add("SumQty", sumQty);
            data.Add("SumTotal", sumTotal);
            return data;
        }

        public HashObject GetXNStockAreaReport(GetXNStockAreaReport model)
        {
            HashObject data = new HashObject();
            data.Add("List", BasePhoneInterface.GetPhoneInterface(model.EditionName).GetXNStockAreaReport(model));
            return data;
        }
    }
}
