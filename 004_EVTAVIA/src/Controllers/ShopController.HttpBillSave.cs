using System.Collections.Generic;
using DBUtility;

namespace EVTAVIA.Controllers
{
    public partial class ShopController
    {
        /// <summary>The base-data categories the in/out bill pages show.</summary>
        public class BaseDataCategoryDisplay
        {
            /// <summary>The distributors' (suppliers') category: the customers and suppliers (BType).</summary>
            public GraspBaseDataEnum SupplierInfo { get { return GraspBaseDataEnum.BType; } }
        }

        private BaseDataCategoryDisplay GetBaseDataEnumCategoryDisplay() { return new BaseDataCategoryDisplay(); }

        /// <summary>Notes that the data center took the bill (T_HttpBillCenter: BillID, SyncTime), adding its row or updating it.</summary>
        private void UpdateOrAdd(string billId)
        {
            WebDb.ExecuteOf(DBName, "update T_HttpBillCenter set SyncTime=getdate() where BillID=@billId; if @@rowcount=0 insert into T_HttpBillCenter (BillID, SyncTime) values (@billId, getdate())", new { billId = billId ?? "" });
        }

        /// <summary>Renames the bill and sets its distributor and dates.</summary>
        private bool UpdateHttpBill(string billId, string billName, string btypeid, string staDate, string endDate, UserInfo user, List<GraspBaseDataEnum> categories, GraspBaseDataEnum category, GraspBaseData baseData, List<GraspBaseDataEnum> enumerations)
        {
            return WebDb.ExecuteOf(user.DBName, "update T_HttpBill set BillName=@billName, BTypeID=@btypeid, StaDate=@staDate, EndDate=@endDate where BillID=@billId",
                new { billId = billId ?? "", billName = (billName ?? "").Trim(), btypeid = btypeid ?? "", staDate = staDate ?? "", endDate = endDate ?? "" }) > 0;
        }

        /// <summary>Adds the bill of the company (its goods are put on it under the same id).</summary>
        private bool InsertHttpBill(string billId, string billName, string btypeid, string staDate, string endDate, UserInfo user, List<GraspBaseDataEnum> categories, GraspBaseDataEnum category, GraspBaseData baseData, List<GraspBaseDataEnum> enumerations)
        {
            return WebDb.ExecuteOf(user.DBName, "insert into T_HttpBill (BillID, BillName, BTypeID, StaDate, EndDate, CreateUser, CreateUserID, CreateTime, Company) values (@billId, @billName, @btypeid, @staDate, @endDate, @userName, @userId, getdate(), @companyId)",
                new { billId = billId ?? "", billName = (billName ?? "").Trim(), btypeid = btypeid ?? "", staDate = staDate ?? "", endDate = endDate ?? "", userName = user.UserName ?? "", userId = user.UserID ?? "", companyId = user.CompanyId ?? "" }) > 0;
        }
    }
}
