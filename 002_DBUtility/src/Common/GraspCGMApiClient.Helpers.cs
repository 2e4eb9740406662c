using System;
using System.Configuration;
using System.Diagnostics;
using System.Web;

namespace DBUtility.Common
{
    /// <summary>The texts of the ERP bill client's replies and log entries; each is its own name.</summary>
    internal static class ResDataWithGraspBill
    {
        public const string 系统中不存在此条记录 = "系统中不存在此条记录";
        public const string 未打符号 = "未打符号";
        public const string 请求格拉斯服务超时 = "请求格拉斯服务超时";
        public const string 超时符号 = "超时符号";
        public const string 订单审核失败原因 = "订单审核失败原因";
        public const string 订单审核请求参数 = "订单审核请求参数";
        public const string 未通过订单审核 = "未通过订单审核";
        public const string 异常方法 = "异常方法";
        /// <summary>Its name and the seven settings the callers pass (key, secret, format, sign method, version, address, timeout).</summary>
        public const string 接口配置信息 = "接口配置信息 {0} | {1} | {2} | {3} | {4} | {5} | {6}";
    }

    /// <summary>The bill kinds (1 sale, 5 gift) and the tables of the bill store; each table is its own name.</summary>
    internal static class BillTypeIDDefine
    {
        public const int BILL_TYPE_SALE = 1;
        public const int BILL_TYPE_GIFT = 5;
        public const string BILL_TABLE_NDX = "BILL_TABLE_NDX";
        public const string BILL_TABLE_NDX_Detail = "BILL_TABLE_NDX_Detail";
        public const string BILL_TABLE_NDX_Detail_Settle = "BILL_TABLE_NDX_Detail_Settle";
        public const string BILL_TABLE_GIFT_BILL_INFO = "BILL_TABLE_GIFT_BILL_INFO";
        /// <summary>Lines are set up one by one only when there are more than this many.</summary>
        public const int BILL_COUNT_DEFINE = 0;
    }

    /// <summary>The kinds of template head; each is its own name.</summary>
    internal static class AttributeSetting
    {
        public const string AccountingCollection = "AccountingCollection";
        public const string ClaimAssignment = "ClaimAssignment";
        public const string AccountAssignment = "AccountAssignment";
        public const string StatementAssignmentNumber = "StatementAssignmentNumber";
        public const string StatementsNumber = "StatementsNumber";
    }

    internal static class ConvertUtility
    {
        /// <summary>The value as a number; null, DBNull and empty text give 0.</summary>
        public static decimal Get(object value)
        {
            if (value == null || value == DBNull.Value || string.IsNullOrWhiteSpace(Convert.ToString(value))) return 0m;
            return Convert.ToDecimal(value);
        }
    }

    /// <summary>The account set of the running web request.</summary>
    internal static class SysHelper
    {
        /// <summary>Its connection string.</summary>
        public static string DBContext { get { return ConnectionStringProvider.GetConnection().GetConnectionString(WEBEditionName.WebRequestAccount.DbName); } }
    }

    internal static class ClientContextProvider
    {
        /// <summary>The account set the client works on: the running web request's.</summary>
        public static string TryGetInstance(object client) { return WEBEditionName.WebRequestAccount.DbName; }
    }

    /// <summary>The connection strings of the client: [0] the program's own database, [1] the running request's account set.</summary>
    internal static class ServerConfig
    {
        public static string[] ConnectionConfigG
        {
            get
            {
                return new[] { ConnectionStringProvider.GetConnection().GetConnectionString(ConnectionStringProvider.WltMasterDb), SysHelper.DBContext };
            }
        }
    }

    /// <summary>A context on a connection string, made by DbFactory.</summary>
    internal class DbBase : DbContext
    {
        public DbBase(string connectionString) : base(connectionString) { }

        /// <summary>The context of the named account set, or of the running request's when none is named.</summary>
        public static DbContext CreateDbContext(string dbName, object owner)
        {
            return DbContext.Create(string.IsNullOrEmpty(dbName) ? WEBEditionName.WebRequestAccount.DbName : dbName);
        }
    }

    internal static class DbFactory
    {
        public static DbBase CreateDbHelper(string connectionString) { return new DbBase(connectionString); }
    }

    /// <summary>The context of the ERP account set the client works on (the running request's).</summary>
    internal class MERPEntities : DbContext
    {
        public MERPEntities(object client) : base(client) { }
    }

    /// <summary>The machine and the user the program runs as.</summary>
    internal static class SystemInfo
    {
        /// <summary>The id of the logon session the program runs in.</summary>
        public static int UserID { get { return Process.GetCurrentProcess().SessionId; } }
        public static string UserLoginName { get { return Environment.UserName; } }
        public static string UserGroup { get { return Environment.UserDomainName; } }
        public static string MachineName { get { return Environment.MachineName; } }
    }

    /// <summary>The names of the ERP web API's settings; each is its own name.</summary>
    internal static class CGMAPIConstValueConfig
    {
        /// <summary>The setting holding the API's address for the cost recalculation.</summary>
        public const string MobileConNameString = "MobileConNameString";
    }

    internal static class CacheHelper
    {
        /// <summary>The appSettings value ("" when unset).</summary>
        public static string GetConfigString(string key)
        {
            return WEBEditionName.ConfigHelper.GetConfigString(key) ?? "";
        }
    }
}
