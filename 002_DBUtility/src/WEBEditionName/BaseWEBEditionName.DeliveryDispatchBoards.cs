/*
 * Serves the dashboard's delivery and dispatch reports, each as a summary or detail query. Every
 * method follows one path: it builds a filter string from the model's customer and
 * dispatch-company values, opens a context for the named database, and gets the stored procedure's
 * parameter object from a matching helper. It then runs that procedure and unpacks three result
 * sets: the total row count, the page of rows and a summed quantity. Callers get the page as the
 * return value, and the count and sum through the ref arguments.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using Model;
using static Model.Web_Query;
using System.Data.Common;

namespace DBUtility.WEBEditionName
{
    public abstract partial class BaseWEBEditionName
    {
        #region 看板-发货管理统计
        /// <summary>
        /// 查询看板-发货管理（分类统计）
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public DataTable GetWltDataBoardByDeliveryReport(GetWltDataBoardByDeliveryReportModel model,ref int Total,ref decimal SumQty,string DBName,string Type)
        { 
            DataTable[] dts;
            // Starts as an empty table, so a call that gets no result sets still returns a
            // non-null table with no rows, and the ref values keep what the caller passed in.
            DataTable info = new DataTable();
            string fiterStr = "";

            #region 支持筛选
            // The customer condition is qualified with the customer table's description, while the
            // dispatch-company condition below passes an empty table name; the two fragments are
            // joined by plain concatenation.
            fiterStr += CommonMethod.GetWhere(this, true, EnumHelper.GetDescription(Wlt_EditionTable.Tb_Customer), DBTableName.CustomerID, model.CustomerID);
            fiterStr += CommonMethod.GetWhere(this, true, "", DBTableName.DispatchCompany, model.DispatchCompany);
            #endregion

            #region 执行储存过程并处理结果
            // The context is disposed when the block ends, but the returned table stays usable
            // because it was already filled.
            using (DbContext jaltetia = DBHelper.GetDbContext(DBName))
            {             
                // Paging bounds are 1-based and inclusive: PageIndex 3 with PageSize 20 gives rows
                // 41 to 60, and PageIndex 1 gives 1 to PageSize.
                object obj = PRF_SC_WltDataBoardByDeliveryReport(model, "Query_WltDataBoardByDeliveryReport", (model.PageIndex - 1) * model.PageSize + 1, model.PageIndex * model.PageSize, fiterStr, Type);
                // The procedure name here must match the one given to the parameter helper above,
                // since both name the same call.
                dts = jaltetia.ExecuteDataset("Query_WltDataBoardByDeliveryReport", obj, null, null, CommandType.StoredProcedure);
                if (dts.Count() > 0)
                {
                    // The reads below assume at least three result sets, with a row in the first
                    // and the third, once any set comes back.
                    Total = Convert.ToInt32(dts[0].Rows[0][0]);
                    info = dts[1];
                    // The third set's single value is the quantity sum; Convert.ToDecimal throws
                    // if that value cannot be converted.
                    SumQty = Convert.ToDecimal(dts[2].Rows[0][0]);
                }
            }
            #endregion   
            return info;
        }
        /// <summary>
        /// 查询看板-发货管理明细
        /// </summary>
        /// <param name="model"></param>
        /// <param name="Total"></param>
        /// <returns></returns>
        public DataTable GetWltDataBoardByDeliveryDetailReport(GetWltDataBoardByDeliveryReportModel model, ref int Total, ref decimal SumQty, string DBName, string Type)
        {
            DataTable[] dts;
            DataTable info = new DataTable();
            string fiterStr = "";

            #region 支持筛选
            fiterStr += CommonMethod.GetWhere(this, true, EnumHelper.GetDescription(Wlt_EditionTable.Tb_Customer), DBTableName.CustomerID, model.CustomerID);
            fiterStr += CommonMethod.GetWhere(this, true, "", DBTableName.DispatchCompany, model.DispatchCompany);
            #endregion

            #region 执行储存过程并处理结果
            using (DbContext jaltetia = DBHelper.GetDbContext(DBName))
            {
                // Unlike the other three helpers, this one takes the filter string before the
                // paging bounds, so the argument order must follow this helper's own signature.
                object obj = PRF_SC_WltDataBoardByDeliveryDetailReport(model, "Query_WltDataBoardByDeliveryDetailReport", fiterStr, (model.PageIndex - 1) * model.PageSize + 1, model.PageIndex * model.PageSize, Type);
                dts = jaltetia.ExecuteDataset("Query_WltDataBoardByDeliveryDetailReport", obj, null, null, CommandType.StoredProcedure);
                // A missing result set leaves Total and SumQty unchanged, so callers should set
                // them before the call.
                if (dts.Count() > 0)
                {
                    Total = Convert.ToInt32(dts[0].Rows[0][0]);
                    info = dts[1];
                    SumQty = Convert.ToDecimal(dts[2].Rows[0][0]);                 
                }
            }
            #endregion   
            return info;
        }
        #endregion
        #region 看板-配载管理统计

        /// <summary>
        /// 查询看板-配载管理（分类统计）
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public DataTable GetWltDataBoardByDispatchReport(GetWltDataBoardByDispatchReportModel model, ref int Total, ref decimal SumQty, string DBName, string Type)
        {
            DataTable[] dts;
            DataTable info = new DataTable();
            string fiterStr = "";

            #region 支持筛选
            fiterStr += CommonMethod.GetWhere(this, true, EnumHelper.GetDescription(Wlt_EditionTable.Tb_Customer), DBTableName.CustomerID, model.CustomerID);
            fiterStr += CommonMethod.GetWhere(this, true, "", DBTableName.DispatchCompany, model.DispatchCompany);
            #endregion

            #region 执行储存过程并处理结果
            using (DbContext jaltetia = DBHelper.GetDbContext(DBName))
            {
                // The arguments follow the same order as in the delivery summary query: model,
                // procedure name, start row, end row, filter, Type.
                object obj = PRF_SC_WltDataBoardByDispatchReport(model, "Query_WltDataBoardByDispatchReport", (model.PageIndex - 1) * model.PageSize + 1, model.PageIndex * model.PageSize, fiterStr, Type);
                dts = jaltetia.ExecuteDataset("Query_WltDataBoardByDispatchReport", obj, null, null, CommandType.StoredProcedure);
                if (dts.Count() > 0)
                {
                    Total = Convert.ToInt32(dts[0].Rows[0][0]);
                    info = dts[1];
                    SumQty = Convert.ToDecimal(dts[2].Rows[0][0]);
                }
            }
            #endregion   
            return info;
        }
        /// <summary>
        /// 查询看板-配载管理明细
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public DataTable GetWltDataBoardByDispatchDetailReport(GetWltDataBoardByDispatchReportModel model, ref int Total, ref decimal SumQty, string DBName, string Type)
        {
            DataTable[] dts;
            DataTable info = new DataTable();
            string fiterStr = "";

            #region 支持筛选
            fiterStr += CommonMethod.GetWhere(this, true, EnumHelper.GetDescription(Wlt_EditionTable.Tb_Customer), DBTableName.CustomerID, model.CustomerID);
            fiterStr += CommonMethod.GetWhere(this, true, "", DBTableName.DispatchCompany, model.DispatchCompany);
            #endregion

            #region 执行储存过程并处理结果
            using (DbContext jaltetia = DBHelper.GetDbContext(DBName))
            {
                // Type is passed through unchanged, so any effect it has depends on this helper
                // and the procedure.
                object obj = PRF_SC_WltDataBoardByDispatchDetailReport(model, "Query_WltDataBoardByDispatchDetailReport", (model.PageIndex - 1) * model.PageSize + 1, model.PageIndex * model.PageSize, fiterStr, Type);
                dts = jaltetia.ExecuteDataset("Query_WltDataBoardByDispatchDetailReport", obj, null, null, CommandType.StoredProcedure);
                if (dts.Count() > 0)
                {
                    Total = Convert.ToInt32(dts[0].Rows[0][0]);
                    info = dts[1];
                    SumQty = Convert.ToDecimal(dts[2].Rows[0][0]);
                }
            }
            #endregion   
            // The result is only the current page; the full row count is in Total, not in the
            // table's row count.
            return info;
        }
        #endregion
    }
}
