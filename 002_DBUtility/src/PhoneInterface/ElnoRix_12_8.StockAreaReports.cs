/*
 * Runs report queries for stock and member-card screens and returns the results as DataTables.
 * Three methods share one pattern: open a DbContext for the request's DBTag and begin a
 * transaction. They then call a stored procedure through DapperExtensions.ExecuteDataTable with a
 * positional parameter object and commit. On any exception they roll back if a transaction is
 * still open and rethrow. GetVipCardRecharge works differently: it assembles a SQL filter string
 * from its arguments and hands paging to PagedQuery.ReturnPagedTable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DBUtility;
using Model;
using Singletons;

namespace DBUtility.PhoneInterface
{
    internal partial class ElnoRix_12_8 : BasePhoneInterface
    {
        //             会员充值 充值卡交易 - 会员卡账户明细                                  

        //业务报表 库存统计 - 地区库存统计表                                  

        //地区库存列表选择器
        public override System.Data.DataTable GetXNAreaStockreportSelector(Model.JsonClass.GetPTypeStockQtyObject back)
        {
            System.Data.DataTable dt = new System.Data.DataTable();

            // The number format is looked up for this store and database tag and passed to the
            // procedure as one of its parameters.
            string numformat = BranchNumberFormat.GetNumFormatSql(back.STypeID_, back.DBTag);

            #region 几个参数为空的判断

            // A begin or end date equal to this resource string is blanked to an empty string
            // before it reaches the procedure; any other value passes through unchanged.
            if (String.Equals(back.BeginDate, StringResources.GetString(44250)))
            {
                back.BeginDate = "";
            }

            if (String.Equals(back.EndDate, StringResources.GetString(44250)))
            {
                back.EndDate = "";
            }

            #endregion

            //调用存储过程

            using (DbContext dbContext = new DbContext(ConnectionStringProvider.GetConnection(), back.DBTag))
            {
                try
                {
                    string strSql = StringResources.GetString(194616);
                    // The procedure call receives dbContext.Transaction, so the query and the
                    // Commit below run inside the transaction begun here.
                    IDbTransaction sqlTran = dbContext.BeginTransaction();
                    // The end date is passed before the begin date, and the two leading empty
                    // strings fill fixed positions; keep this order when editing the argument
                    // list.
                    var parameters = new gs<string, string, string, string, string, string, string, string, string>(back.DBTag, "", "", strSql, back.EndDate, back.BeginDate, back.STypeID_, numformat, back.isReceiptProduct);
                    dt = DapperExtensions.ExecuteDataTable(dbContext, StringResources.GetString(5905010), parameters, dbContext.Transaction, null, CommandType.StoredProcedure);
                    dbContext.Commit();
                }
                catch (Exception)
                {
                    // Rollback is called only while IsInTransaction reports an open transaction;
                    // the bare throw rethrows the original exception with its stack trace, so
                    // callers never get a partial table.
                    if (dbContext.IsInTransaction)
                    {
                        dbContext.Rollback();
                    }
                    throw;
                }
            }

            return dt;

        }

        //区域店铺库存商品选择商品列表（批量）
        public override System.Data.DataTable GetBatchNPPTypeStockQty(Model.JsonClass.GetBatchPTypeStockQtyObject back)
        {
            System.Data.DataTable dt = new System.Data.DataTable();

            // This is the same SQL resource string the area stock selector passes to its
            // procedure.
            string strSql = StringResources.GetString(194616);


            //调用存储过程
            using (DbContext dbContext = new DbContext(ConnectionStringProvider.GetConnection(), back.DBTag))
            {
                try
                {
                    IDbTransaction sqlTran = dbContext.BeginTransaction();

                    // Only the in and out warehouse codes and the product type ID come from the
                    // request; the four empty strings fill fixed positions.
                    var parameters = new gt<string, string, string, string, string, string, string, string>(back.WareHouseInCode, back.WareHouseOutCode, strSql,
                    "", "", "", "", back.ProdOrDZKTypeID_);


                    dt = DapperExtensions.ExecuteDataTable(dbContext, StringResources.GetString(5905073), parameters, dbContext.Transaction, null, CommandType.StoredProcedure);
                    dbContext.Commit();
                }
                catch (Exception)
                {
                    if (dbContext.IsInTransaction)
                    {
                        dbContext.Rollback();
                    }
                    throw;
                }
            }

            return dt;
        }
    }
    public abstract partial class BasePhoneInterface
    {
        /// <summary>
        /// Builds a WHERE fragment from the card ID and date range, appends it to a base query, and
        /// lets PagedQuery return one page of rows.
        /// </summary>
        public virtual System.Data.DataTable GetVipCardRecharge(string DbName, string VipCardID, string LoginId, string BeginDate, string EndDate, ref int count, int pageSize, int pageIndex)
        {
            DataTable dt = new DataTable();
            string strWhere = "";
            if (!String.IsNullOrEmpty(VipCardID))
            {
                // Single quotes are doubled before concatenation, so a card ID of O'B is embedded
                // as O''B.
                strWhere += StringResources.GetString(10696355) + VipCardID.Replace("'", "''") + StringResources.GetString(51021);
            }
            // The date filter is added only when both dates are non-empty; with BeginDate set and
            // EndDate empty, no date condition is appended at all.
            if (!(string.IsNullOrEmpty(BeginDate) || string.IsNullOrEmpty(EndDate)))
            {
                strWhere = strWhere + StringResources.GetString(10696386) + BeginDate.Replace("'", "''").ToString() + StringResources.GetString(450743) + EndDate.Replace("'", "''").ToString() + StringResources.GetString(51021);
            }
            string strSql = string.Concat(StringResources.GetString(10696489), strWhere);
            Dictionary<string, object> dictParameters = new Dictionary<string, object>();

            // The paging settings are passed by key: a flag set when the integer constant is
            // non-zero, then the page index and the page size.
            dictParameters.Add(StringResources.GetString(50911), IntConstants.GetInt(272860) != 0);
            dictParameters.Add(StringResources.GetString(50936), pageIndex);
            dictParameters.Add(StringResources.GetString(50957), pageSize);
            return PagedQuery.ReturnPagedTable(new DbContext(ConnectionStrings.ServerPrefix(), DbName), strSql.ToString(), dt, dictParameters);
        }
        public virtual System.Data.DataTable GetXNStockAreaReport(Model.JsonClass.GetXNStockAreaReport back)
        {
            DataTable dt = new DataTable();

            //调用存储过程
            using (DbContext dbContext = new DbContext(ConnectionStringProvider.GetConnection(), back.DBTag))
            {
                try
                {
                    IDbTransaction sqlTran = dbContext.BeginTransaction();
                    // Only RND2151, SignCode and the store ID come from the request; the other
                    // three values are fixed resource strings.
                    var parameters = new gr<string, string, string, string, string, string>(back.RND2151, back.SignCode, StringResources.GetString(194616), StringResources.GetString(58088), StringResources.GetString(44250), back.STypeID_);
                    dt = DapperExtensions.ExecuteDataTable(dbContext, StringResources.GetString(10697167), parameters, dbContext.Transaction, null, CommandType.StoredProcedure);
                    dbContext.Commit();
                }
                catch (Exception)
                {
                    if (dbContext.IsInTransaction)
                    {
                        dbContext.Rollback();
                    }
                    throw;
                }
            }
            return dt;
        }
    }
}
