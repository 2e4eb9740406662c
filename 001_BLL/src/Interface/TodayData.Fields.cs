using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using DBUtility.Common;
using DBUtility.PhoneInterface;
using static Model.JsonClass;

namespace BLL
{
    /// <summary>Calls a web method of the program's push (pigeon) service, at the address of appSettings "PigeonServiceUrl"; its reply is JSON.</summary>
    internal static class Utility
    {
        internal static string ConnectMethod(string methodName, string argument)
        {
            return Convert.ToString(new WebServiceHelper().Invoke(ConfigurationManager.AppSettings["PigeonServiceUrl"], methodName, new object[] { argument }));
        }
    }

    /// <summary>The row order of each report, by the report method's name: appSettings "ReportSort.&lt;method&gt;" (a DataView sort); none keeps the edition's order.</summary>
    internal static class BaseMethodManager
    {
        internal static Dictionary<string, string> MethodNameSort()
        {
            const string prefix = "ReportSort.";
            return ConfigurationManager.AppSettings.AllKeys.Where(k => k != null && k.StartsWith(prefix)).ToDictionary(k => k.Substring(prefix.Length), k => ConfigurationManager.AppSettings[k]);
        }
    }

    internal static class EditTableManager
    {
        /// <summary>The table in the order set for the report method.</summary>
        internal static DataTable MethodNameSort(Dictionary<string, string> sorts, DataTable dt, string methodName)
        {
            string sort;
            if (!sorts.TryGetValue(methodName ?? "", out sort) || string.IsNullOrEmpty(sort)) return dt;
            DataView view = dt.DefaultView;
            view.Sort = sort;
            return view.ToTable();
        }
    }

    internal static class ExtensionClass
    {
        /// <summary>The table with each column named by its caption (its description) where one is set.</summary>
        internal static DataTable ExchangeTitleDescribe(DataTable dt)
        {
            foreach (DataColumn column in dt.Columns)
            {
                if (!string.IsNullOrEmpty(column.Caption) && column.Caption != column.ColumnName) column.ColumnName = column.Caption;
            }
            return dt;
        }
    }
}

namespace Dal.Interface
{
    /// <summary>The data of the phone's today figures, business day report and help links: the edition's calls.</summary>
    public class TodayData
    {
        public DataTable GetDataTable(BasePhoneInterface phone, TodayDataaRootObject model) { return phone.GetTodayData(model); }

        /// <summary>The fields of the today reply; none listed means every column the account set's procedure returns.</summary>
        public List<string> GetSelectField() { return new List<string>(); }

        /// <summary>The row's values of the fields (every column of the table when none are listed).</summary>
        public Dictionary<string, object> GetRow(List<string> fields, DataTable dt, DataRow row)
        {
            IEnumerable<string> names = fields.Count > 0 ? fields : dt.Columns.Cast<DataColumn>().Select(c => c.ColumnName);
            return names.ToDictionary(n => n, n => dt.Columns.Contains(n) && row[n] != DBNull.Value ? row[n] : "");
        }

        public DataTable GetSettlementWaitPayDetailStatistics1(BasePhoneInterface phone, GetBusinessDayReportModel model, ref Dictionary<string, object> BusinessReport, ref Dictionary<string, object> BuyReport, ref Dictionary<string, object> SaleReport, ref Dictionary<string, object> PayCollectionReport, ref Dictionary<string, object> CommissionReport, ref Dictionary<string, object> CashBankReport)
        {
            return phone.GetBusinessDayReport(model, ref BusinessReport, ref BuyReport, ref SaleReport, ref PayCollectionReport, ref CommissionReport, ref CashBankReport);
        }

        public DataTable GetFunctionHelpLink(BasePhoneInterface phone, FunctionHelpLinkModel model) { return phone.GetFunctionHelpLink(model); }
    }
}

namespace BLL.Interface
{
    public partial class TodayData
    {
        /// <summary>The table cut to the fields (all its columns when none are listed), named tableName.</summary>
        private static DataTable SetSelectFieldDataTable(List<string> fields, DataTable dt, string tableName)
        {
            DataTable result = fields.Count > 0 ? new DataView(dt).ToTable(false, fields.Where(dt.Columns.Contains).ToArray()) : dt.Copy();
            result.TableName = tableName;
            return result;
        }
    }

    public partial class BaseInterfaceBLL
    {
        /// <summary>The table of a bill index type, from the account set's table list.</summary>
        protected static string GetTableName(string BillIndexType, string DbName) { return PhoneInterfaceManger.getPhoneInterfaceVersion(DbName).GetTableName(DbName, "BillIndexType", BillIndexType); }
    }

    public partial class GetPtypeInfoBLL
    {
        private static void GetReportFormPushInfo(string WechatID, string ztname, out string Edition, out string DbName, out string LoginID)
        {
            BasePhoneInterface.GetReportFormPushInfo(WechatID, ztname, out Edition, out DbName, out LoginID);
        }
    }

    public partial class NEWBelrator_VirtualData
    {
        public List<Model.NEWBelrator_VirtualData> GetModelList(string DbName, string strWhere) { return dal.GetModelList(DbName, strWhere); }
        public string GetVirtualDate(string LoginID, string VirtualName) { return dal.GetVirtualDate(LoginID, VirtualName); }
        public string GetVirtualtime(string LoginID, string VirtualName) { return dal.GetVirtualtime(LoginID, VirtualName); }
    }

    /// <summary>The salesman checks of the account set on a database.</summary>
    public class SaleManAction
    {
        private readonly BasePhoneInterface edition;
        public SaleManAction(string dbName) { edition = PhoneInterfaceManger.getPhoneInterfaceVersion(dbName); }
        public int CheckEqualSaleManInfo(string userCode) { return edition.CheckEqualSaleManInfo(userCode); }
    }

    public partial class GetBusinessInReport
    {
        /// <summary>Whether the request has bills whose logistics state goes up.</summary>
        private static bool BillList(BasePhoneInterface DA, GetDispatchBillListModel model) { return DA.GetDispatchBillList(model).Rows.Count > 0; }

        private static string GetBillSourceSqlWhere(BasePhoneInterface DA, string userCode, string dbName, string sources, string ordid, string sourceType, ref string msg) { return DA.GetBillSourceSqlWhere(userCode, sources, ordid, sourceType, ref msg); }

        /// <summary>Adds the message to the request's comment.</summary>
        private static void AddNOTE(GetDispatchBillListModel model, string msg)
        {
            if (string.IsNullOrEmpty(msg)) return;
            model.Comment = string.IsNullOrEmpty(model.Comment) ? msg : model.Comment + ";" + msg;
        }

        private static List<DispatchCarInfoResData> GetDispatchCarInfo(BasePhoneInterface DA, GetDispatchCarInfoModel model) { return DA.GetDispatchCarInfo(model); }

        private static DataTable GetSalesData(BasePhoneInterface DA, string userCode, string dateDesc, string strTitle) { return DA.GetSalesData(userCode, dateDesc, strTitle); }

        private static string GetDispatchDocNo(BasePhoneInterface DA, string BillID, string userCode) { return DA.GetDispatchDocNo(BillID, userCode); }

        /// <summary>
        /// The period from the start: ymd runs the number of months in end (to now for 9999 or none);
        /// y is the year end names (or the start's year).
        /// </summary>
        private static void GetDateRange(string start, DateTimeClass.GetDateEnum kind, ref string BeginDate, ref string EndDate)
        {
            DateTime begin = Convert.ToDateTime(start);
            int n;
            bool hasNumber = int.TryParse(EndDate, out n);
            if (kind == DateTimeClass.GetDateEnum.y)
            {
                begin = new DateTime(hasNumber && n > 0 && n < 10000 ? n : begin.Year, 1, 1);
                BeginDate = begin.ToString("yyyy-MM-dd HH:mm:ss");
                EndDate = begin.AddYears(1).AddSeconds(-1).ToString("yyyy-MM-dd HH:mm:ss");
                return;
            }
            BeginDate = begin.ToString("yyyy-MM-dd HH:mm:ss");
            EndDate = (!hasNumber || n == 9999 ? DateTime.Now : begin.AddMonths(n).AddSeconds(-1)).ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}

namespace MobileBaseInterface.Model
{
    /// <summary>The process states of a bill.</summary>
    public enum BillProcess { Discard }
}

namespace BLL
{
    internal static class ResultCodeExtensions
    {
        /// <summary>The result's message.</summary>
        internal static string ToDescription(this DBUtility.WEBEditionName.BaseWEBEditionName.ResultCode result) { return result.ResMessage; }
    }
}
