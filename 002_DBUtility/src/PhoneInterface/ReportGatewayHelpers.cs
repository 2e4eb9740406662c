using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using static Model.JsonClass;

// What PhoneReportGateway calls: its log of phone requests, the sales module it hands new
// customers and products to, its connections and its condition builders.
namespace DBUtility.PhoneInterface
{
    internal static class DBUtilityMySql
    {
        internal static class Log
        {
            internal static class InvokeFunc
            {
                internal enum FuncEnum { HttpPhoneServiceData }

                /// <summary>Writes the request's log entries to the program log under the function's name.</summary>
                internal static void LogParam(List<object> entries, FuncEnum function, string text)
                {
                    LogHelper.Error(function + ": " + text + string.Join(";", entries.Select(Convert.ToString)));
                }
            }
        }
    }

    /// <summary>Entity value conversions.</summary>
    internal static class c
    {
        internal static class EntityConv
        {
            internal static Guid ToGuidEmpty(string value) { Guid result; return Guid.TryParse(value, out result) ? result : Guid.Empty; }
            internal static string ToString(object value) { return Convert.ToString(value); }
        }
    }

    /// <summary>The configured server's connections of the basic and business data.</summary>
    internal static class ConnectSqlConstring
    {
        internal static IConnectionStringProvider BasicDataConn { get { return ConnectionStringProvider.GetConnection(); } }
        internal static IConnectionStringProvider BusinessDataConn { get { return ConnectionStringProvider.GetConnection(); } }
    }

    partial class PhoneReportGateway
    {
        private static List<object> GetNewLogMsg() { return new List<object>(); }

        private static string SqlText(DateTime value) { return value.ToString("yyyy-MM-dd HH:mm:ss"); }

        /// <summary>The user's limit of the kind on the column: no limit rows mean no limit.</summary>
        private static string GetSql(string storeno, string limitType, string column, string uid)
        {
            string limits = string.Format("SELECT LimitValue FROM A_UserLimit WHERE UID='{0}' AND LimitType='{1}'", SqlText(uid), limitType);
            return string.Format(" AND (NOT EXISTS({0}) OR r.{1} IN ({0}))", limits, column);
        }

        /// <summary>Rows of the last days (none given: every day), as a condition ending in AND.</summary>
        private static string QtyCount(string column, string days)
        {
            int n;
            return int.TryParse(days, out n) ? string.Format("s.{0} IS NOT NULL AND datediff(day,s.StockTime,getdate())<{1} AND ", column, n) : string.Empty;
        }

        /// <summary>The sales module: new customers and products go through the account set's procedure of the call's name.</summary>
        private sealed class Sales
        {
            private static List<object> Run(string dbName, string procedure, object model)
            {
                return FirstTable(RunProcedure(dbName, procedure, model)).Rows.Cast<DataRow>().Select(r => (object)r.Table.Columns.Cast<DataColumn>().ToDictionary(col => col.ColumnName, col => r[col])).ToList();
            }
            internal List<object> AddBtype(BasePhoneInterface phone, AddNewBtypeRootObject model, string UpdateReason, string Distance, string DataType) { return Run(model.DbName, "AddBtype", model); }
            internal List<object> InsertPtype(BasePhoneInterface phone, PTypeRootObject UPback) { return Run(UPback.DbName, "InsertPtype", UPback); }
        }
    }
}

namespace DBUtility
{
    public partial class DbContext
    {
        public static DbContext ConnectSqlServer(IConnectionStringProvider provider, string dbName) { return new DbContext(provider, dbName); }
    }
}
