using System.Data;
using DBUtility.PhoneInterface;
using RALMEVEL.HashObject;
using static Model.JsonClass;

namespace BLL.Interface
{
    /// <summary>Sales reports by goods/customer, employee and department, and sales details: the edition's rows with the class's totals and page cut.</summary>
    public partial class GetSaleReport
    {
        public HashObjectList GetSaleAllReport(GetPTypeSaleReportRootObject model) { return GetTableSaleReport(BasePhoneInterface.GetPhoneInterface(model.EditionName).GetSaleAllReport(model), model.CountNub, "GetSaleAllReport"); }
        public HashObjectList GetSaleEmployeeAllReport(GetEmployeeSaleReportRootObject model) { return GetTableSaleReport(BasePhoneInterface.GetPhoneInterface(model.EditionName).GetSaleEmployeeAllReport(model), model.CountNub, "GetSaleEmployeeAllReport"); }
        public HashObjectList GetSaleDPTAllReport(GetPTypeSaleReportRootObject model) { return GetTableSaleReport(BasePhoneInterface.GetPhoneInterface(model.EditionName).GetSaleDPTAllReport(model), model.CountNub, "GetSaleDPTAllReport"); }
        public HashObjectList GetSaleDetailReport(GetSaleDetailReportRootObject model) { return GetTableSaleReport(BasePhoneInterface.GetPhoneInterface(model.EditionName).GetSaleDetailReport(model), model.CountNub, "GetSaleDetailReport"); }
    }
}
