using System.Collections.Generic;
using System.Data;
using System.Linq;
using Dapper;

// The dispatch-account report's codes and data access (AccessoryBillPhoneInterface's
// GetUserDispatchAccountReport / GetUserDispatchAccountDetailReport). The code values follow the
// report's own SQL: account type 2 is a payment and 5 a transfer, owner 1 a driver and 2 a station.
namespace DBUtility.PhoneInterface
{
    internal enum EnumUserAccountType { 账户支出 = 2, 账户转账 = 5 }
    internal enum EnumUserAccountOwnType { Driver = 1, Station = 2 }
    internal enum EnumUserAccountTypeID
    {
        派单 = 1, 预约抢单 = 2, 抢预约单 = 3, 定点消费 = 6, 过期失效 = 8, 信息部消费 = 9,
        在线支付单账户支出 = 13, CMB_支付单账户支出 = 15, CMBV18_预支付单账户支出 = 17, 驳回 = 18, 专项拨款 = 19
    }
    internal enum EnumBusinessAccount
    {
        VS_FreeDispatchCost = 1, VS_OrderedDispatchCost, VS_GatheringCost, VS_RefuseDispatchCost, VS_BackDispatchCost,
        VS_GrabOrderdDispatchCost, VS_FreeGrabOrderdDispatchCost, VS_PlanDispatchCost, VS_FreePlanDispatchCost,
        VS_MessageDispatchCost, VS_FreeMessageDispatchCost, VS_SpecialPayDispatchCost
    }
    internal enum EnumTaxiOrderType { 预约单 = 1, 发布市场信息 = 2 }
    internal enum EnumOrderSatus { 已结算 = 1 }
    internal enum Enum_DataBaseNames { CMBVDB }

    internal static class BaseBusClass
    {
        /// <summary>The company the request names, or the local system's company when it names none.</summary>
        internal static string GetCompanyChar(BasePhoneInterface phone, string companyId, string localCompanyId) { return string.IsNullOrEmpty(companyId) ? localCompanyId : companyId; }
    }

    /// <summary>Contexts on the account database of a company.</summary>
    internal sealed class OpenDBContext
    {
        internal static readonly OpenDBContext cmbv = new OpenDBContext();
        internal DbContext GetDbContext(string companyId) { return new DbContext(ConnectionStringProvider.GetConnection(), companyId); }
        internal void CloseDBContext(DbContext db) { db.Dispose(); }
    }

    internal static partial class DBCommon
    {
        /// <summary>Parameters given as name, value, name, value ...</summary>
        private static DynamicParameters Pairs(IList<object> pairs)
        {
            DynamicParameters parameters = new DynamicParameters();
            for (int i = 0; i + 1 < pairs.Count; i += 2) parameters.Add((string)pairs[i], pairs[i + 1]);
            return parameters;
        }
        internal static DataTable GetDataTable(DbContext db, string sql, object[] pairs) { return db.ExecuteDataTable(sql, Pairs(pairs)); }
        internal static DataTable[] GetFillData(DbContext db, string sql, string[] pairs) { return db.ExecuteDataSet(sql, Pairs(pairs)).Tables.Cast<DataTable>().ToArray(); }
    }
}
namespace DBUtility.PhoneInterface
{
    internal partial class AccessoryBillPhoneInterface
    {
        /// <summary>The company of this installation (setting LocalSystemCompanyID).</summary>
        private static string LocalSystemCompanyID { get { return System.Configuration.ConfigurationManager.AppSettings["LocalSystemCompanyID"]; } }
    }
}
