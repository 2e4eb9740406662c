/*
 * Serves phone report queries over stock and sales. The two overrides in ERPV3IITop_98_3 share one
 * flow: read the KeyID 310 value from T_BasicSetting, begin a transaction, call a stored procedure
 * with a positional string tuple, and commit. On error they roll back and rethrow, and in both
 * cases they close the context in finally. The base GetSaleTotalReport instead builds a SELECT
 * over VW_StockARReportSaleReport from string pieces and runs it without a transaction.
 */
using System;
using System.Linq;
using System.Data;
using Model;
using System.Data.SQLite;
using Newtonsoft.Json.Linq;
using zlib;
using static Model.JsonClass;
using Ionic.Zip;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// ERP3.0 IoT 定制化項目
    /// 3.98.3對應的更改記錄
    /// </summary>
    public partial class ERPV3IITop_98_3 : BasePhoneInterface
    {
        public override DataTable GetXNAreaStockreportSelector(GetPTypeStockQtyObject back)
        {
            DataTable dt = new DataTable();
            string pwarehouse = strWComp(back.Rid, back.Pid);
            // The two checks run in order, so the second sees the result of the first. For
            // example, if Rtype and Rbondedtype are both "品牌商", only Rbondedtype is cleared and
            // Rtype keeps its value.
            if (strEqual(back.Rtype, "品牌商"))
            {
                back.Rbondedtype = "";
            }
            if (strEqual(back.Rbondedtype, "品牌商"))
            {
                back.Rtype = "";
            }
            DataTable dt2 = new DataTable();
            DbContext dbC = sqlContext(SqlConn.ReturnSqlContext(), back.Pid);
            try
            {
                // This setting is read before BeginTransaction and is passed to the procedure as
                // its sixth argument.
                var standardprice = dbC.ExecuteSingle<string>("", "select value from {=Server}.dbo.T_BasicSetting where KeyID = 310", 
                    null, null, null, System.Data.CommandType.Text);
                dbC.BeginTransaction();
                // Arguments are positional, so their order must match the procedure's parameter
                // list. Swapping two entries silently passes values to the wrong parameters.
                var param = new ParameterTuple16<string, string, string, string, string, string, string, string, string, string, string, string, string, string, string, string>(
                    back.Mid,
                    back.Userid,
                    "",
                    "",
                    back.Stocktype,
                    standardprice,
                    "0",
                    "1",
                    "",
                    "",
                    back.Rbondedtype,
                    "品牌商",
                    back.Rtype,
                    back.Rid,
                    pwarehouse,
                    back.Langtype);
                dt = dbC.ExecuteCommand("{=Server}.dbo.P_PhoneUsing29004",
                    param,
                    dbC.Transaction, null, System.Data.CommandType.StoredProcedure);
                DbContextHelper.db2CommitSuccess(dbC);
            }
            catch (Exception e)
            {
                // The rollback is guarded by IsTransaction, so a failure in the settings query,
                // before BeginTransaction, skips it.
                if (dbC.IsTransaction)
                {
                    DbContextHelper.db2CommitFailure(dbC);
                }
                // A bare throw keeps the original stack trace for the caller.
                throw;
            }
            finally
            {
                // This runs after both commit and rollback, so the context is released on every
                // path.
                if (dbC != null) DbContextHelper.db2CommitClose(dbC);
            }
            return dt;
        }

        /// <summary>
        /// Follows the same read-setting, transaction, procedure and commit pattern, but passes 15
        /// arguments, using Pbrand and Prrid. The Rtype/Rbondedtype adjustment is not applied here.
        /// </summary>
        public override DataTable GetBatchNPPTypeStockQty(GetBatchPTypeStockQtyObject back)
        {
            DataTable dt1 = new DataTable();
            DataTable dt2 = new DataTable();
            DbContext dbC = sqlContext(SqlConn.ReturnSqlContext(), back.Pid);
            try
            {
                var standardprice = dbC.ExecuteSingle<string>("", "select value from {=Server}.dbo.T_BasicSetting where KeyID = 310", 
                    null, null, null, System.Data.CommandType.Text);
                dbC.BeginTransaction();
                var param = new ParameterTuple15<string, string, string, string, string, string, string, string, string, string, string, string, string, string, string>(
                    back.Userid,
                    back.Stocktype,
                    back.Pbrand,
                    "",
                    standardprice,
                    "0",
                    "1",
                    "",
                    "",
                    "",
                    "品牌商",
                    "",
                    "",
                    "",
                    back.Prrid);
                dt1 = dbC.ExecuteCommand("{=Server}.dbo.P_PhoneUsing29012",
                    param,
                    dbC.Transaction,
                    null, System.Data.CommandType.StoredProcedure);
                DbContextHelper.db2CommitSuccess(dbC);
            }
            catch (Exception e)
            {
                if (dbC.IsTransaction)
                {
                    DbContextHelper.db2CommitFailure(dbC);
                }
                throw;
            }
            finally
            {
                if (dbC != null) DbContextHelper.db2CommitClose(dbC);
            }
            return dt1;
        }

    }
    public abstract partial class BasePhoneInterface
    {
        public virtual DataTable GetSaleTotalReport(GetStockARTotalReport m)
        {
            string sql = string.Empty;
            {
                string[] list = new string[5]; //門店帳齡客戶報表-門店端
                list[0] = "0E5063";
                // Doubling single quotes keeps the value inside its SQL string literal, and a null
                // becomes an empty string.
                list[1] = (m.Mid ?? string.Empty).Replace("'", "''");
                list[2] = "5A6F7542417A26357643202D45034B65781B795F483232203A24231D3E";
                list[3] = (m.Pbrand ?? string.Empty).Replace("'", "''");
                list[4] = "0A304E0B43432765444316415E555F45261E4D1C581F5342100350386E5E667247387A477D4A290E171A78587270";
                sql = string.Concat(list);
            }
            // strInClient adds the ReceiveID condition built from m.Rid to the WHERE clause.
            sql = sql + this.strInClient("ReceiveID", m.Rid);
            DataTable receiveWarehouseInfo = new DataTable();
            string finalSQL;
            {
                string[] list = new string[7];
                list[0] = "SELECT OrderRID, OrderDate, ReceiveType,  DebitAmt, OSDays, CliRank FROM dbo.VW_StockARReportSaleReport A WHERE ";
                list[1] = sql;
                list[2] = "";
                list[3] = "";
                list[4] = "";
                list[5] = "";
                // Rows come back in order of OrderDate.
                list[6] = " ORDER BY OrderDate";
                finalSQL = System.String.Format(string.Concat(list));
            }
            // Runs on the ERPserver context for m.Pid and fills receiveWarehouseInfo.
            return DapperExtensions.ExecuteReader(DbContextHelper.db2CommitContext(Server.ERPserver, m.Pid), finalSQL, receiveWarehouseInfo);
        }
    }
}
