using RALMEVEL.HashObject;
using static Model.JsonClass;

namespace BLL.Interface
{
    /// <summary>Cloud printing of bills: the print request is recorded in the account set, and the user's team printers are listed.</summary>
    public class BillSubmitGraspCloudPrintBLL : WebServiceBLL
    {
        public HashObject BillSubmitGraspCloudPrint(BillSubmitGraspCloudPrintModel.Root model) { return Ok(Edition(model).BillSubmitGraspCloudPrint(model)); }
        public HashObject GetUserCloudPrintTeamPrinterList(GetUserCloudPrintTeamPrinterListObj model) { return Ok(Edition(model).GetUserCloudPrintTeamPrinterList(model)); }
    }
}

namespace BLL
{
    public static partial class BllFactory
    {
        public static BLL.Interface.BillSubmitGraspCloudPrintBLL BillSubmitGraspCloudPrintBLL() { return new BLL.Interface.BillSubmitGraspCloudPrintBLL(); }
    }
}
