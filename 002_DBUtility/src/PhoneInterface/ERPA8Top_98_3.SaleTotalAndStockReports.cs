/*
 * Builds and runs a sales shipment report and two stock reports against a database selected by
 * db_num. The sales report joins many stored SQL fragments into one string, inserting two filter
 * strings into three places. It then fills a DataTable from the result. Each stock method first
 * reads a custom batch setting, then runs one parameterized query inside a transaction. On success
 * it commits; on failure it rolls back if a transaction is open and rethrows.
 */
using DBUtility;
using log4net;
using static Model.JsonClass;
using System;
using System.Data;
using System.Text;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// ERP2016
    /// </summary>
    partial class ERPA8Top_98_3 : BasePhoneInterface
    {



        /// <summary>
        /// 销售客户出货合计
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        public override DataTable GetSaleTotalReport(GetStockARTotalReport m)
        {
            string strWhere = string.Empty;
            // The salesman and uid values are placed inside the literal SQL text rather than bound
            // as parameters, so EscapeSql is applied to each first.
            strWhere = CMSql.GetXNSaleTotalReport_where_1 + EscapeSql(m.salesman) + CMSql.GetXNSaleTotalReport_where_2 + EscapeSql(m.uid) + CMSql.GetXNSaleTotalReport_where_3;
            #region 日期过滤条件拼接
            // Start and end dates both filter the same FDate column; GetWhereIsNull decides what
            // each date adds to the filter.
            strWhere = strWhere + GetWhereIsNull("T_Sheet.FDate", m.sdate);
            strWhere = strWhere + GetWhereIsNull("T_Sheet.FDate", m.edate);
            #endregion
            string sql_where = "";
            // This second filter is built from db_num, the stored table fragment and varname,
            // separately from strWhere.
            sql_where = GetXNWhereStr(m.db_num, CMSql.xn_t_cuss, "T_Sheet.FDate", m.varname);
            DataTable dt = new DataTable();     //返回值
            StringBuilder sb = new StringBuilder();
            sb.Append(CMSql.GetXNSaleTotalReport_14_0_1);
            sb.Append(CMSql.GetXNSaleTotalReport_14_0_2);
            sb.Append(CMSql.GetXNSaleTotalReport_14_0_3);
            sb.Append(CMSql.GetXNSaleTotalReport_14_0_4);
            sb.Append(CMSql.GetXNSaleTotalReport_14_0_5);
            sb.Append(CMSql.GetXNSaleTotalReport_14_0_6);
            sb.Append(CMSql.GetXNSaleTotalReport_14_0_7);
            sb.Append(CMSql.GetXNSaleTotalReport_14_0_8);
            sb.Append(CMSql.GetXNSaleTotalReport_14_0_9);
            sb.Append(CMSql.GetXNSaleTotalReport_14_0_10);
            sb.Append(CMSql.GetXNSaleTotalReport_14_0_11);
            sb.Append(CMSql.GetXNSaleTotalReport_14_0_12);
            sb.Append(CMSql.GetXNSaleTotalReport_14_0_13);
            // sql_where and strWhere are each appended three times (fragments 14/15, 20/21 and
            // 23/24), so every section of the query gets the same filters. A change to either
            // filter reaches all three sections.
            sb.Append(CMSql.GetXNSaleTotalReport_14_0_14 + sql_where);
            sb.Append(CMSql.GetXNSaleTotalReport_14_0_15 + strWhere);
            sb.Append(CMSql.GetXNSaleTotalReport_14_0_16);
            sb.Append(CMSql.GetXNSaleTotalReport_14_0_17);
            sb.Append(CMSql.GetXNSaleTotalReport_14_0_18);
            sb.Append(CMSql.GetXNSaleTotalReport_14_0_19);
            sb.Append(CMSql.GetXNSaleTotalReport_14_0_20 + sql_where);
            sb.Append(CMSql.GetXNSaleTotalReport_14_0_21 + strWhere);
            sb.Append(CMSql.GetXNSaleTotalReport_14_0_22);
            // Fragment 19 is appended a second time here, before the third filtered section.
            sb.Append(CMSql.GetXNSaleTotalReport_14_0_19);
            sb.Append(CMSql.GetXNSaleTotalReport_14_0_23 + sql_where);
            sb.Append(CMSql.GetXNSaleTotalReport_14_0_24 + strWhere);
            sb.Append(CMSql.GetXNSaleTotalReport_14_0_25);

            // The connection string is derived from the base connection and db_num, so each db_num
            // queries its own database.
            return DBHelper.FillDataTable(DBHelper.GetConnStr(CMDal.GetConnStr(), m.db_num), sb.ToString(), dt);
        }

        private static string EscapeSql(string value)
        {
            // A null value becomes an empty string, and each single quote is doubled, so a'b
            // becomes a''b.
            return (value ?? string.Empty).Replace("'", "''");
        }
    }
    public abstract partial class BasePhoneInterface
    {
        public virtual DataTable GetBatchNPPTypeStockQty(GetBatchPTypeStockQtyObject back)
        {
            DataTable dtList = new DataTable();
            DataTable dt = new DataTable();
            using (DbContext db = DBHelper.GetDBString(CMDal.GetDBConn(), back.db_num))
            {
                try
                {
                    // The custom batch setting is read before the transaction starts and is passed
                    // to the query as val5.
                    string cusBatchStr = db.ExecuteSingle<string>(CMSql.GetCusBatchStrSql, "SELECT CusBatch, NBatchSQL FROM SetupCusBatch WHERE FunName='PZDCusBatch'", commandType: CommandType.Text);
                    IDbTransaction t = db.BeginTransaction();
                    string sql = CMSql.GetNPPTypeStockQty;
                    // The val1 to val15 property names bind by name to parameters in
                    // CMSql.GetNPPTypeStockQty. Empty strings fill slots this report does not
                    // filter on.
                    var obj = new { val1 = back.varname, val2 = back.Pdate, val3 = back.CompanyCode, val4 = "", val5 = cusBatchStr, val6 = state.tran_state_0, val7 = invoicetag_value.value_0, val8 = "", val9 = "", val10 = "", val11 = StringEx.NullDate, val12 = "", val13 = "", val14 = "", val15 = back.Currency };
                    dt = db.Query(sql, obj, t).Tables[0];
                    db.Commit();
                }
                catch (Exception)
                {
                    // A failure in the batch-setting read happens before BeginTransaction, so
                    // rollback runs only when a transaction was actually opened.
                    if (db.HasTransaction)
                    {
                        db.Rollback();
                    }
                    // A bare throw keeps the original exception and its stack trace for the
                    // caller.
                    throw;
                }
            }
            return dt;

        }
        public virtual DataTable GetXNAreaStockreportSelector(GetPTypeStockQtyObject back)
        {
            #region 查询条件
            DataTable dt = new DataTable();
            // The invoice tag is looked up from uid and db_num before the connection opens, and is
            // passed as val15.
            string invoicetag = GetXNInvoicetag(back.uid, back.db_num);

            // The NullDate sentinel is turned into an empty string on the caller's own object, so
            // the caller sees the changed StartDate and OverDate afterwards.
            if (back.StartDate == StringEx.NullDate)
            {
                back.StartDate = "";
            }
            if (back.OverDate == StringEx.NullDate)
            {
                back.OverDate = "";
            }
            DataTable areaclass = new DataTable();
            #endregion
            using (DbContext db = DBHelper.GetDBString(CMDal.GetDBConn(), back.db_num))
            {
                try
                {
                    string cusBatchStr = db.ExecuteSingle<string>(CMSql.GetCusBatchStrSql, "SELECT CusBatch, NBatchSQL FROM SetupCusBatch WHERE FunName='PZDCusBatch'", commandType: CommandType.Text);
                    IDbTransaction t = db.BeginTransaction();
                    string sql = CMSql.GetXNAreaStockreportSelector;
                    // Parameter order differs from GetBatchNPPTypeStockQty: here currency is val1
                    // and the batch setting is val6, matching CMSql.GetXNAreaStockreportSelector.
                    var dyobj = new { val1 = back.Currency, val2 = back.varname, val3 = "", val4 = "", val5 = back.CompanyCode, val6 = cusBatchStr, val7 = state.tran_state_0, val8 = invoicetag_value.value_0, val9 = "", val10 = "", val11 = back.OverDate, val12 = StringEx.NullDate, val13 = back.StartDate, val14 = back.uid, val15 = invoicetag, val16 = back.xn_areaclass };
                    areaclass = db.Query(sql, dyobj, t).Tables[0];
                    db.Commit();
                }
                catch (Exception)
                {
                    if (db.HasTransaction)
                    {
                        db.Rollback();
                    }
                    throw;
                }
            }

            // Only the first table of the query result is returned.
            return areaclass;
        }
    }
}
