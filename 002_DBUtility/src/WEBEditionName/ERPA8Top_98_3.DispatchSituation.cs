/*
 * Runs read queries against the database named by DBName and hands back the results. Three methods
 * open a DbContext, build SQL from a resource string, run it, and dispose the context in a finally
 * block. The bill-field method instead wraps SQL from BillFieldQuery and runs it through
 * DbHelperSQL. GetDispatchSituation returns five counts through its ref parameters rather than
 * through its return value.
 */
#region Using Directives

using System;
using System.Data;
using System.Linq;
using DBUtility;
using Model;
using Singletons;
#endregion

namespace DBUtility.WEBEditionName
{
    partial class ERPA8Top_98_3 : DBUtility.WEBEditionName.BaseWEBEditionName
    {

        #region 获取仓库列表
        /// <summary>
        /// 获取仓库列表
        /// </summary>
        public override DataTable GetStypeList(string DBName)
        {
            // The context is created before the try, so if the constructor throws there is nothing
            // to dispose; once it exists, the finally disposes it.
            DBUtility.DbContext clientDbConnection = new DbContext(ConnectionStringProvider.GetConnection(), DBName);
            string clientSqlStatement;
            int? timeoutForCurrentQuery = null;
            try
            {
                // Every element of the argument array is null, so any placeholder in the resource
                // string formats as empty text.
                clientSqlStatement = string.Format(StringResources.GetString(1496552), new object[IntConstants.GetInt(56252)]);
                timeoutForCurrentQuery = null;
                // The table is returned from inside the try, so the finally disposes the context
                // only after the table has been filled.
                return DapperExtensions.ExecuteDataTable(clientDbConnection, clientSqlStatement, null, null, timeoutForCurrentQuery, (CommandType)IntConstants.GetInt(56256));
            }
            finally
            {
                if (clientDbConnection != null)
                    clientDbConnection.Dispose();
            }
        }
        #endregion

        #region 根据单据类型获取字段
        /// <summary>
        /// 根据单据类型获取字段
        /// </summary>
        public override DataTable GetGraspFieldByBillTypeForZenmefen(string BillType, string DBName)
        {
            // The SQL from BillFieldQuery is embedded in a second statement, together with the
            // bill type.
            string sql = BillFieldQuery.GetQuery(this, BillType, DBName);
            // Single quotes in BillType are doubled, so O'Brien becomes O''Brien and fits inside a
            // SQL string literal; a null BillType formats as empty text.
            string where = "";
            where = string.Format(StringResources.GetString(1497346), sql, BillType == null ? null : BillType.Replace("'", "''"));
            // The connection string is ServerPrefix followed by DBName, and one table is taken
            // from the returned DataSet by index.
            return DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), DBName), where).Tables[IntConstants.GetInt(56268)];
        }
        #endregion

        #region 获取调度情况
        /// <summary>
        /// 获取调度情况
        /// </summary>
        public override string GetDispatchSituation(string DBName, ref int dispatchedNum, ref int undistributedNum, ref int vehicleNum, ref int shippedNum,ref int unDistributionNum)
        {
            // The counts come back through the ref parameters; the string returned is this initial
            // value.
            string result = string.Empty;
            DBUtility.DbContext clientDbConnection = new DbContext(ConnectionStringProvider.GetConnection(), DBName);
            string clientSqlStatement;
            DataTable[] dataTables;
            int? timeoutForCurrentQuery = null;
            try
            {
                clientSqlStatement = string.Format(StringResources.GetString(1498212), new object[IntConstants.GetInt(56272)]);
                DBUtility.DbContext dbConnection = clientDbConnection;
                string cmdText = clientSqlStatement;
                timeoutForCurrentQuery = null;
                // The query yields an array of tables, one per result set, and each count is read
                // from its own table.
                dataTables = ResultTables.Query(dbConnection, cmdText, null, null, timeoutForCurrentQuery, (CommandType)IntConstants.GetInt(56276));
                // The counts are written only when there are enough tables; otherwise the caller's
                // ref values stay as they were.
                if (dataTables.Count() > IntConstants.GetInt(56280))
                {
                    // Each cell goes through ToString and then Convert.ToInt32, so a cell holding
                    // 12 yields "12" and then 12, while empty or non-numeric text throws
                    // FormatException.
                    dispatchedNum = Convert.ToInt32(dataTables[IntConstants.GetInt(56284)].Rows[IntConstants.GetInt(56288)][IntConstants.GetInt(56292)].ToString());
                    undistributedNum = Convert.ToInt32(dataTables[IntConstants.GetInt(56296)].Rows[IntConstants.GetInt(56300)][IntConstants.GetInt(56304)].ToString());
                    vehicleNum = Convert.ToInt32(dataTables[IntConstants.GetInt(56308)].Rows[IntConstants.GetInt(56312)][IntConstants.GetInt(56316)].ToString());
                    shippedNum = Convert.ToInt32(dataTables[IntConstants.GetInt(56320)].Rows[IntConstants.GetInt(56324)][IntConstants.GetInt(56328)].ToString());
                    unDistributionNum = Convert.ToInt32(dataTables[IntConstants.GetInt(56332)].Rows[IntConstants.GetInt(56336)][IntConstants.GetInt(56340)].ToString());
                }
            }
            finally
            {
                // This runs even when a conversion above throws, so the context is always
                // released.
                if (clientDbConnection != null)
                    clientDbConnection.Dispose();
            }
            
            return result;
        }
        #endregion

        #region 获取商品单位列表
        /// <summary>
        /// 获取商品单位列表
        /// </summary>
        public override DataTable GetPtypeUnitList(string PtypeID, string DBName)
        {
            DBUtility.DbContext clientDbConnection = new DbContext(ConnectionStringProvider.GetConnection(), DBName);
            object parameters;
            string clientSqlStatement;
            int? timeoutForCurrentQuery = null;
            try
            {
                // PtypeID travels in a parameters object instead of being written into the SQL
                // text.
                parameters = new { PtypeID };
                clientSqlStatement = string.Format(StringResources.GetString(1504344), new object[IntConstants.GetInt(56344)]);
                timeoutForCurrentQuery = null;
                return DapperExtensions.ExecuteDataTable(clientDbConnection, clientSqlStatement, parameters, null, timeoutForCurrentQuery, (CommandType)IntConstants.GetInt(56348));
            }
            finally
            {
                if (clientDbConnection != null)
                    clientDbConnection.Dispose();
            }
        }
        #endregion
    }
}
