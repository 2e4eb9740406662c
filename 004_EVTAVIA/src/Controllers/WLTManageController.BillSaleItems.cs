/*
 * Serves sale bill data as JSON: a paged list of undeleted ATS_BILLSALE rows with optional numeric
 * filters, a sale-type lookup from ATS_DICSALETYPE, and a soft delete for bill rows. Each action
 * builds SQL text, runs it on a new DbHelperSQL, and serialises the result; errors come back as
 * message strings, not thrown exceptions.
 */
using System;
using System.Data;

using System.Linq;
using System.Web;
using System.Web.Mvc;
using BLL;
using DBUtility;
using DBUtility.Common;
using Model;
using System.Data.OleDb;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using Newtonsoft.Json;

namespace EVTAVIA.Controllers{
    public partial class WLTManageController : BaseController
    {
        #region 获取销售单物品

        public ActionResult GetBillSaleItem(int pageSize, int page)
        {
            try
            {
                string where = "";
                // long.Parse throws on non-numeric input; the catch below then returns the
                // exception message as the response body.
                if (!string.IsNullOrEmpty(Request["770434"]))
                    where += " and F_GIFTTYPE=" + long.Parse(Request["770434"]) + " ";
                else
                    where += "";
                if (!string.IsNullOrEmpty(Request["90765"]))
                    where += " and F_SALETYPEID=" + long.Parse(Request["90765"]) + " ";

                // The total counts every matching row before paging, so the client gets the full
                // count alongside one page.
                int total = new DbHelperSQL().Query(" select F_ID from ATS_BILLSALE where F_ISDEL=0" + where).Tables[0].Rows.Count;

                DbHelperSQL DB = new DbHelperSQL();
                // The inner query takes the first page IDs by date descending, and the outer query
                // returns the next pageSize rows; e.g. pageSize 10 and page 20 yield rows 21–30.
                string[] arrSql = new string[]{
                    " select top ",
                    pageSize.ToString(),
                    " * from ATS_BILLSALE where F_ISDEL=0",
                    where,
                    " and F_ID not in (select top ",
                    page.ToString(),
                    " F_ID from ATS_BILLSALE where F_ISDEL=0",
                    where,
                    " order by F_DATE desc)",
                    where,
                    " order by F_DATE desc"
                };
                
                DataTable topicLinkDtLis = DB.Query(string.Concat(arrSql)).Tables[0];
                return Content(DataToJson.Dataset2Json(topicLinkDtLis, total));
            }
            catch (Exception ex)
            {
                return Content(ex.Message);
            }
        }

        #endregion

        #region 获取交易类型
        public string GetSaleTypeTab(string giftType, string typeid)
        {
            string sql = "";
            // With both arguments empty no filter is added, so every undeleted type is listed in
            // F_CODE order.
            if (!string.IsNullOrEmpty(giftType))
                sql += " and F_GIFTTYPE=" + long.Parse(giftType) + " ";
            else
                sql += "";
            if (!string.IsNullOrEmpty(typeid))
                sql += " and F_SALETYPEID=" + long.Parse(typeid) + " ";
            string STR = " select F_ID,F_CODE,F_NAME from ATS_DICSALETYPE where F_ISDEL=0" + sql + " order by F_CODE";
            DbHelperSQL DB = new DbHelperSQL();
            // With no try block here, a parse failure propagates to the caller.
            return JSONHelper.DataTableToJSON(DB.Query(STR));
        }
        #endregion

        #region Tree表格删除
        public string DeleteBillSaleItem(string sysID)
        {
            WebResResult res = new WebResResult();
            try
            {
                long id = long.Parse(sysID);
                DbHelperSQL DB = new DbHelperSQL();
                //判断父级下是否还有子级
                if (DB.Query(" select F_ID from ATS_BILLSALE where F_PID=" + id + " and F_ISDEL=0").Tables[0].Rows.Count > 0)
                {
                    res.msg = "父节点下存在子节点,不允许删除！";
                }
                else if (DB.RunSql(" update ATS_BILLSALE set F_ISDEL=1 where F_ID=" + id + "") > 0)
                {
                    res.code = 1;
                    res.msg = "删除成功！";
                }
                else
                    res.msg = "删除失败,请稍后再试！";
            }
            catch (Exception ex)
            {
                res.msg = ex.Message;
            }
            // Every outcome, including a caught exception, is serialised in the same WebResResult
            // shape; code is set to 1 only on success.
            return JSONHelper.ToJSON(res);

        }
        #endregion
    }
}
