using System;
using System.Data;
using DBUtility;

namespace EVTAVIA.Controllers
{
    // The period (ZQ) bills of the web management pages: the controller's data access and its helpers.
    public partial class WLTManageController
    {
        private ManageBll periodBll;

        /// <summary>The business calls the pages reach through this.Bll.</summary>
        public ManageBll Bll { get { return periodBll ?? (periodBll = new ManageBll()); } }

        /// <summary>Writes the operation on the bill to the log after a save.</summary>
        protected void RefreshBill(string billNumberId, string operation)
        {
            LogHelper.Error(operation, "MasterBillNumberId:" + billNumberId + ",user:" + UserCode);
        }
    }

    public static class ControllerDbHelperExtensions
    {
        /// <summary>A DbHelperSQL on the signed-in user's account set.</summary>
        public static DBUtility.DbHelperSQL DbHelperSQL(this BaseController controller)
        {
            return new DBUtility.DbHelperSQL(controller.SqlConnectionOfStringWLT);
        }
    }

    public class ManageBll
    {
        public readonly PeriodBll WLTManage = new PeriodBll();
    }

    /// <summary>The period bills (table WB_Period).</summary>
    public class PeriodBll
    {
        /// <summary>One row, one column: the highest bill number among the bills of the given delete state, "" when none.</summary>
        public DataTable GetMaxBillNumber(string isDelete, string connectionString)
        {
            using (DbContext db = new DbContext(connectionString))
                return db.ExecuteDataTable("select isnull(max(BillNumber),'') from WB_Period where IsDelete=@isDelete", new { isDelete });
        }

        public bool AddPeriod(string check, string startDate, string endDate, string startDateName, string endDateName, string bFullName, string remark,
            string billNumber, string masterBillNumberId, string companyId, string connectionString, string operation, string userCode, object userDevices)
        {
            using (DbContext db = new DbContext(connectionString))
                return db.Execute("insert into WB_Period(IsCheck,StartDate,EndDate,StartDateName,EndDateName,BFullName,Remark,BillNumber,MasterBillNumberId,CompanyId,Operation,CreateUser,CreateTime,IsDelete) "
                    + "values(@check,@startDate,@endDate,@startDateName,@endDateName,@bFullName,@remark,@billNumber,@masterBillNumberId,@companyId,@operation,@userCode,getdate(),0)",
                    new { check, startDate, endDate, startDateName, endDateName, bFullName, remark, billNumber, masterBillNumberId, companyId, operation, userCode }) > 0;
        }

        public bool UpdatePeriod(string check, string startDate, string endDate, string startDateName, string endDateName, string bFullName, string remark,
            string billNid, string masterBillNumberId, string companyId, string connectionString, string operation, string userCode, object userDevices)
        {
            using (DbContext db = new DbContext(connectionString))
                return db.Execute("update WB_Period set IsCheck=@check,StartDate=@startDate,EndDate=@endDate,StartDateName=@startDateName,EndDateName=@endDateName,"
                    + "BFullName=@bFullName,Remark=@remark,MasterBillNumberId=@masterBillNumberId,Operation=@operation,UpdateUser=@userCode,UpdateTime=getdate() "
                    + "where ID=@billNid and CompanyId=@companyId",
                    new { check, startDate, endDate, startDateName, endDateName, bFullName, remark, billNid, masterBillNumberId, companyId, operation, userCode }) > 0;
        }
    }
}
