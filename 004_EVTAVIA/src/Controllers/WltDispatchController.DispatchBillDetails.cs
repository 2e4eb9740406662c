/*
 * Serves the dispatch pages: printing a load bill, listing dispatch plans, loading records,
 * product summaries and bill details, and reading load points, customer areas and the
 * dispatch-basis setup. Every action returns a string built by doReqSucc. Six actions wrap one
 * business-layer, DAL or stored-procedure query in try/catch, so a failure still goes back through
 * doReqSucc with the exception message and a false success flag. PrintCarLoadBill and
 * GetInitDispatchBillSet have no catch, so their exceptions reach the caller. Actions share no
 * state and need no call order.
 */
using System;
using System.Web;
using System.Web.Security;
using DBUtility;
using Model;
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json;
using System.Data.SqlClient;
using System.Web.Script.Serialization;
namespace EVTAVIA.Controllers
{
    public partial class WltDispatchController : BaseController
    {
        #region [打印装载单]
        /// <summary>
        /// 打印装载单
        /// </summary>
        /// <param name="type"></param>
        /// <param name="carLoadBillID"></param>
        /// <param name="page"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public string PrintCarLoadBill(string type, string carLoadBillID, int page, int pageSize)
        {
            int total = 0;
            int total1 = 0;
            DataTable carLoadBill = new DataTable();
            string zs = string.Empty;
            DataTable dth = new DataTable();

            List<object> listSalesBillNo = new List<object>();
            List<object> listOrderBillNo = new List<object>();
            DataTable infoLinkName = bll_WltDispatchPrint.GetDataList(WebUtil.PagingSqlConnect, carLoadBillID, WebUtil.zjjzlb, WebUtil.ConnectString);
            // This overload also fills carLoadBill through the ref argument, and the contact loop
            // below reads that table.
            DataTable dshk = bll_WltDispatchPrint.GetDataList(WebUtil.PagingSqlConnect, carLoadBillID, WebUtil.ConnectString, ref carLoadBill);

            // The infolink column is added only when infoLinkName has more than 12 rows; otherwise
            // the returned table has no such column.
            if (infoLinkName.Rows.Count > 12)
            {
                DataColumn infolink = infoLinkName.Columns.Add("infolink", typeof(System.String));
                // If carLoadBill has 12 rows or fewer, zs stays empty and row 0's infolink is set
                // to an empty string.
                if (carLoadBill.Rows.Count > 12)        //发货信息是否大于12行
                {
                    // Only every sixth row is examined: with 14 rows, indexes 0, 6 and 12 are
                    // read. Of those, only rows whose LinkType is "1" add their name, phone and a
                    // comma.
                    for (int i = 0; i < carLoadBill.Rows.Count; i = i + 6)
                    {
                        if (carLoadBill.Rows[i]["LinkType"].ToString() == "1")
                        {
                            zs += carLoadBill.Rows[i]["LinkName"].ToString() + carLoadBill.Rows[i]["LinkTel"].ToString() + ",";
                        }
                    }
                    string ZS = zs.ToString();
                    // Drops the trailing separator, so "A123,B456," becomes "A123,B456".
                    zs = ZS.TrimEnd(',');
                }
                // Only the first row gets the joined contacts. Row 0 exists here because the table
                // has more than 12 rows.
                infoLinkName.Rows[0]["infolink"] = zs;
            }
            // A type of exactly "1" selects getHzDispatchSalesData; any other value, including
            // null, selects getMxDispatchSalesData. Both get the same paging arguments.
            if (type == "1")
            {
                dth = bll_WltDispatchPrint.getHzDispatchSalesData(WebUtil.PagingSqlConnect, type, carLoadBillID, page, pageSize, ref total, WebUtil.ConnectString);
            }
            else
            {
                dth = bll_WltDispatchPrint.getMxDispatchSalesData(WebUtil.PagingSqlConnect, type, carLoadBillID, page, pageSize, ref total, WebUtil.ConnectString);
            }
            // The header table and the sales page go to Result.GetDataTableReader. That result is
            // passed through GetDataTableReader a second time before doReqSucc.
            return doReqSucc(Result.GetDataTableReader(Result.GetDataTableReader(infoLinkName, dth)));

        }
        #endregion

        #region [WEB 查看配送计划]
        public string GetDetailDispatchBillList(string dispatchDate_begin, string dispatchDate_end, string userid
          , string dispatchState, string dispatchUnCom, int page, int pageSize, string dispatchBilltype, string BillDocument)
        {
            ResponseData rs = new ResponseData();
            // IsSuccess is set to true only after the query returns. The catch uses the same
            // doReqSucc path, so callers must check IsSuccess and Msg rather than a different
            // response shape.
            rs.IsSuccess = false;
            try
            {
                int total = 0;
                DataTable dt = bll_WltDispatchBill.GetDataList(WebUtil.PagingSqlConnect
                    , dispatchDate_begin, dispatchDate_end, userid, dispatchState, dispatchUnCom, ref total, page, pageSize, WebUtil.ConnectString
                    , dispatchBilltype, BillDocument);
                rs.IsSuccess = true;
                // rstCount holds the total that GetDataList returns through ref, so the client
                // gets the overall count for paging beside the current page of rows.
                rs.rstCount = total;
                rs.rstObject = dt;
                return doReqSucc(rs);
            }
            catch (Exception ex)
            {
                rs.Msg = ex.Message;
                return doReqSucc(rs);
            }



        }

        /// <summary>
        /// 装载查询
        /// </summary>
        /// <param name="dispatchDate_begin"></param>
        /// <param name="dispatchDate_end"></param>
        /// <param name="userid"></param>
        /// <param name="page"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public string GetDetailDispatchBillBackList(string dispatchDate_begin, string dispatchDate_end, string userid
          , int page, int pageSize)
        {
            ResponseData rs = new ResponseData();
            rs.IsSuccess = false;
            try
            {
                int total = 0;
                // Uses the same response pattern against the loading records, filtered only by
                // date range and user.
                DataTable dt = bll_WltDispatchLoading.GetDataList(WebUtil.PagingSqlConnect
                    , dispatchDate_begin, dispatchDate_end, userid, ref total, page, pageSize, WebUtil.ConnectString);
                rs.IsSuccess = true;
                rs.rstCount = total;
                rs.rstObject = dt;
                return doReqSucc(rs);
            }
            catch (Exception ex)
            {
                rs.Msg = ex.Message;
                return doReqSucc(rs);
            }
        }

        /// <summary>
        /// 配送计划 按 商品汇总
        /// </summary>
        /// <param name="dispatchDate_begin"></param>
        /// <param name="dispatchDate_end"></param>
        /// <param name="userid"></param>
        /// <param name="page"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public string GetDetailDispatchPtypeList(string dispatchDate_begin, string dispatchDate_end, string userid, string dispatchState, string dispatchBilltype
            , int page, int pageSize)
        {
            ResponseData rs = new ResponseData();
            rs.IsSuccess = false;

            try
            {
                int total = 0;
                // Queries DalWltDispatchBill directly with state and bill-type filters. The
                // success and failure handling matches the other list actions.
                DataTable dt = DalWltDispatchBill.GetDataList(WebUtil.PagingSqlConnect, dispatchDate_begin, dispatchDate_end, userid, dispatchState, dispatchBilltype, ref total, page, pageSize, WebUtil.ConnectString);
                rs.IsSuccess = true;
                rs.rstCount = total;
                rs.rstObject = dt;
                return doReqSucc(rs);
            }
            catch (Exception ex)
            {
                rs.Msg = ex.Message;
                return doReqSucc(rs);
            }
        }

        #endregion

        #region [WEB 单据明细]


        public string GetBillDetailDataList(string Vchcode, string BillCode, string BillTypeID)
        {
            ResponseData rs = new ResponseData();
            rs.IsSuccess = false;
            try
            {
                int total = 0;
                // The timeout of 10 and page index 1 are fixed, so callers cannot change them.
                // rstCount is not set here, so only the rows are returned.
                int timeout = 10;
                int pageIndex = 1;
                DataTable dt = bll_WltDispatchBill.GetBillDetailDataList(WebUtil.PagingSqlConnect, Vchcode, BillCode, BillTypeID, ref total, timeout, pageIndex, WebUtil.ConnectString);
                rs.IsSuccess = true;
                rs.rstObject = dt;
                return doReqSucc(rs);
            }
            catch (Exception ex)
            {
                rs.Msg = ex.Message;
                return doReqSucc(rs);
            }
        }

        #endregion

        /// <summary>
        /// 获取装卸点设置
        /// </summary> 
        /// <returns></returns>
        public string GetLodeList()
        {
            WebResResult result = new WebResResult();
            result.success = false;
            try
            {
                DataTable dt;
                // The using block disposes the context even though the action returns from inside
                // it.
                using (DbContext dct = DbContext.GetContext(SqlClientFactory.Instance, WebUtil.ConnectString))
                {
                    string storedProcedure = string.Format(DBStoredProcedure.PROC_GET_WLT_GET_LODELIST);
                    dt = DAL.SqlHelper.ExecuteDataTable(dct, storedProcedure);
                    result.success = true;
                    result.record = dt;
                    return doReqSucc(result);
                }
            }
            catch (Exception ex)
            {
                result.Msg = ex.Message;
                // On failure, record is set to an empty DataTable, so the client gets an empty
                // record rather than a null one.
                result.record = new DataTable();
                return doReqSucc(result);
            }
        }
        /// <summary>
        /// 客户按商品送货片区查询
        /// </summary> 
        /// <returns></returns>
        public string GetBtypeAreaList()
        {
            WebResResult result = new WebResResult();
            result.success = false;
            try
            {
                DataTable dt;
                using (DbContext dct = DbContext.GetContext(SqlClientFactory.Instance, WebUtil.ConnectString))
                {
                    // Runs a parameterless stored procedure and returns its whole result as
                    // record. The handling matches GetLodeList.
                    string storedProcedure = string.Format(DBStoredProcedure.PROC_GET_WLT_GET_BTYPEAREALIST);
                    dt = DAL.SqlHelper.ExecuteDataTable(dct, storedProcedure);
                    result.success = true;
                    result.record = dt;
                    return doReqSucc(result);
                }
            }
            catch (Exception ex)
            {
                result.Msg = ex.Message;
                result.record = new DataTable();
                return doReqSucc(result);
            }
        }
        /// <summary>
        /// 配送依据 初始化
        /// </summary> 
        /// <returns></returns>
        public string GetInitDispatchBillSet()
        {
            // ValMenu runs before any lookup, and GetCurrentZTID is read before the database
            // context is opened.
            ValMenu();
            string ztid = DalWltMdlBill.GetCurrentZTID();
            using (DbContext dct = DbContext.GetContext(SqlClientFactory.Instance, WebUtil.ConnectString))
            {

                string strsql = DBStoredProcedure.PROC_GET_WLT_DISPATCHBILLSET_INIT;
                // The procedure's single string value is combined with ztid and the current user
                // id by getPlanRetJson. Because this action has no catch, a failure here
                // propagates instead of producing a failed response.
                string dictString = DapperExtensions.ExecuteSingle<string>(dct, "", strsql);

                string retstring = getPlanRetJson(ztid, dictString, getNowUserID());
                return doReqSucc(retstring);
            }
        }
    }
}
