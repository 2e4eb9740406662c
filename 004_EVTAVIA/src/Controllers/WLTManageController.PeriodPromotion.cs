/*
 * Serves a promotion page and three JSON endpoints for importing, listing and deleting promotion
 * data. The page action sets both date fields in ViewBag to today and adds two flags for the view.
 * Each endpoint creates a WebResResult marked unsuccessful, fills it, and returns it serialized
 * with Newtonsoft.Json. Exceptions are caught and returned as a failure result instead of
 * propagating. Import and listing pass cookie-derived user state to OtherHelper, while deletion
 * runs SQL through a DbContext built from cached user data.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Mvc;
using System.Web.Script.Serialization;
using DBUtility;
using Newtonsoft.Json;
using System.Data.Sql;


namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        /// <summary>
        /// 活动促销
        /// </summary>
        /// <returns></returns>
        public ActionResult PeriodPromotion()
        {
            // Both bounds default to today's date, so the view opens on a one-day range formatted
            // by the server's current culture.
            ViewBag.StartDate = DateTime.Now.ToShortDateString();
            ViewBag.EndDate = DateTime.Now.ToShortDateString();
            ViewBag.IsSuperSale = isCM();
            ViewBag.IsSale = Sale();
            return View();
        }
        //超级经销
        private bool isCM()
        {
            // The flag simply mirrors OtherHelper.outOtherAccount on the supplier cookie, staying
            // false unless that call returns true.
            bool isCM = false; ;
            if (OtherHelper.outOtherAccount(gysUserCookies))
            {
                isCM = true;
            }
            return isCM;
        }

        /// <summary>
        /// 保存导入数据
        /// </summary>
        [ValidateInput(false)]
        public string ImportSaveData(string StartDate,string EndDate, string BtypeIds)
        {
            // Success starts false so any path that never sets it reports failure.
            WebResResult jsonResult = new WebResResult();
            jsonResult.success = false;
            ;
            try
            {
                // Arguments reach the helper exactly as posted, since the action turns request
                // validation off. Only the returned boolean picks the message, so the caller never
                // learns why an import failed.
                bool IsSuperSaleCondition = OtherHelper.SuperSaleCondition(userCookies, LinkAccountStr, StartDate, EndDate, BtypeIds, UID, gysUserCookies);

                if (IsSuperSaleCondition)
                {
                    jsonResult.message = "促销导入成功";
                    jsonResult.success = true;
                }
                else
                {
                    jsonResult.message = "促销导入失败";
                    jsonResult.success = false;
                }
                return JsonConvert.SerializeObject(jsonResult);
            }
            catch (Exception ex)
            {
                // Only ex.Message is returned, without the exception type or stack trace.
                jsonResult.message = ex.Message;
                jsonResult.success = false;
                return JsonConvert.SerializeObject(jsonResult);
            }
        }

        public ActionResult NewPeriodPromotion()//活动促销
        {
            return View();
        }
        public ActionResult NewPromotion()
        {
            return View();
        }

        /// <summary>
        /// 获取促销
        /// </summary>
        /// <param name="PtypeID">类别</param>
        /// <param name="StartDate">开始日期</param>
        /// <param name="EndDate">结束日期</param>
        /// <param name="StarTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <param name="ProName">关键字</param>
        /// <param name="page">当前页</param>
        /// <param name="pageSize">一页显示多少</param>
        public string GetProMotion(string PtypeID, string StartDate, string EndDate, string StarTime, string EndTime, string ProName, int page, int pageSize)
        {
            WebResResult jsonResult = new WebResResult();
            DataTable table = new DataTable();
            jsonResult.success = false;
            try
            {
                int totalCount = 0;              
                // The page of rows comes back as the return value and the overall count through
                // the out parameter, so the client can build paging from both.
                table = OtherHelper.outSuperSaleData(userCookies, PtypeID, StartDate, EndDate, StarTime, EndTime, ProName, page, pageSize, out totalCount, gysUserCookies);
                jsonResult.success = true;
                jsonResult.data = table;
                jsonResult.totalCount = totalCount;
                return JsonConvert.SerializeObject(jsonResult);
            }
            catch (Exception ex)
            {
                jsonResult.success = false;
                jsonResult.message = ex.Message;
                // The data is still the empty DataTable created above when the helper throws, so
                // clients get an empty array rather than null.
                jsonResult.data = table;
                return JsonConvert.SerializeObject(jsonResult);
            }
        }


        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="BillNumberID">类型ID</param>
        public string DeleteProData(string BillNumberID)
        {
            WebResResult jsonResult = new WebResResult();
            jsonResult.success = false;
            jsonResult.message = "数据删除失败";
            try
            {
                // A blank or whitespace-only ID skips the database and returns the default failure
                // message. A null ID throws on Trim and ends in the catch.
                if (BillNumberID.Trim() != "")
                {
                    // Single quotes are doubled so the value stays inside the quoted SQL literal
                    // built below.
                    BillNumberID = BillNumberID.Replace("'", "''");
                    using (DbContext dbcontext = new DbContext(userCache.getUserData(userCookies), gysUserCookies)) 
                    {
                        string sql = "Delete From SuperSale where BillNumberID ='" + BillNumberID + "'";
                        int rowaffect = dbcontext.ExecuteSql(sql);
                        // Zero affected rows, meaning no matching BillNumberID, counts as failure.
                        // If several rows match, all are deleted and the call reports success.
                        if (rowaffect > 0)
                        {
                            jsonResult.message = "已成功删除数据";
                            jsonResult.success = true;
                        }
                        else
                        {
                            jsonResult.message = "删除数据失败";
                            jsonResult.success = false;
                        }
                    }
                }
                return JsonConvert.SerializeObject(jsonResult);
            }
            catch (Exception ex)
            {
                // Unlike the other endpoints, the whole exception, stack trace included, is
                // appended to the message.
                jsonResult.message = "数据删除失败:" + ex;
                jsonResult.success = false;
                return JsonConvert.SerializeObject(jsonResult);
            }
        }

    }
}
