/*
 * Handles product category groups and per-user limit lookups for the controller. The category
 * actions pass the logged-in user's ID and database server address to PrimaryPtypeBLL, and turn
 * its boolean results into successReturnInfo or errorReturnInfo JSON. The limit actions build SQL
 * text against that user's database server, doubling single quotes in request values, and return
 * the rows as JSON. The two BelratorUserLimit query actions check login first and redirect to
 * V_Login when it fails.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using DBUtility;
using DBUtility.Common;
using Model;


namespace EVTAVIA.Controllers
{
    /// <summary>
    /// 控制层 权限设置
    /// </summary>
    public partial class WLTManageController : BaseController
    {
        /// <summary>
        /// 新增商品组别
        /// </summary>
        #region 商品类目设置功能
        public ActionResult AddPtypeGroup(string ptypeCode, string ptypeName, string comment)
        {
            // The existence check runs before the insert, so a matching code or name returns the
            // 商品类目已经存在 value and PrimaryPtypeAdd is never called.
            if (BLL.Web_Query.PrimaryPtypeBLL.ExistsCode(LoginUser.UserID,ptypeCode, ptypeName, LoginUser.DBServerIP))
            {
                return Json(Common.StarFunctionEnum.商品类目已经存在);
            }
            if (BLL.Web_Query.PrimaryPtypeBLL.PrimaryPtypeAdd(LoginUser.UserID,ptypeCode, ptypeName, comment, LoginUser.DBServerIP))
            {
                return Json(successReturnInfo);
            }
            return Json(errorReturnInfo);
        }
        public ActionResult EditPtypeGroup(string ptypeId, string ptypeCode, string ptypeName, string comment)
        {
            // Same duplicate check as the add, but ptypeId is also passed along with the new code
            // and name.
            if (BLL.Web_Query.PrimaryPtypeBLL.ExistsCodeEdit(LoginUser.UserID,ptypeId, ptypeCode, ptypeName, LoginUser.DBServerIP))
            {
                return Json(Common.StarFunctionEnum.商品类目已经存在);
            }
            if (BLL.Web_Query.PrimaryPtypeBLL.PrimaryPtypeEdit(LoginUser.UserID,ptypeId, ptypeCode, ptypeName, comment, LoginUser.DBServerIP))
            {
                return Json(successReturnInfo);
            }
            return Json(errorReturnInfo);
        }
        /// <summary>
        /// 删除商品组别
        /// </summary>
        public ActionResult DelPtypeGroup(string ptypeId)
        {
            if (BLL.Web_Query.PrimaryPtypeBLL.PrimaryPtypeDel(LoginUser.UserID,ptypeId, LoginUser.DBServerIP))
            {
                return Json(successReturnInfo);
            }
            return Json(errorReturnInfo);
        }
        /// <summary>
        /// 新增绑定货品到商品类目
        /// </summary>
        public ActionResult SelectCommodity()
        {
            // Only renders the selection view; the actual binding is saved through
            // AddPtypeGroupSet.
            return View();
        }
        public ActionResult AddPtypeGroupSet(string ptypeid, string commodityBtypeid)
        {
            // The result is reduced to success or error JSON, so the client gets no detail on why
            // a bind failed.
            return BLL.Web_Query.PrimaryPtypeBLL.PrimaryPtypeSetAdd(LoginUser.UserID,ptypeid, commodityBtypeid, LoginUser.DBServerIP) ? Json(successReturnInfo) : Json(errorReturnInfo);
        }
        public ActionResult DelPtypeGroupSet(string ptypeId, string typeid)
        {
            return BLL.Web_Query.PrimaryPtypeBLL.PrimaryPtypeSetDel(LoginUser.UserID,ptypeId, typeid, LoginUser.DBServerIP) ? Json(successReturnInfo) : Json(errorReturnInfo);
        }
        #endregion

        /// <summary>
        /// 不可操作品项设置
        /// </summary>
        public ActionResult BelratorUserLimitMain()
        {
            if (!LoginUserHelper.IsLogin(this))
            {
                return RedirectToAction("V_Login", "Login");
            }
            ResponseData res = new ResponseData();
            try
            {
                Model.Web_Query.Query_BelratorUserLimitMain model = new Model.Web_Query.Query_BelratorUserLimitMain();
                model.Name = Request["Name"];
                model.username = Request["username"];
                model.Code = Request["Code"];
                string where = "";
                // An empty username yields " and 1 = 1", so the concatenated query stays valid
                // with the username filter dropped.
                if (!string.IsNullOrEmpty(model.username))
                {
                    where = string.Format(" and username = '{0}'", model.username.Replace("'", "''"));
                }
                else
                {
                    where = " and 1 = 1";
                }
                DbHelperSQL dbHelperSQL = new DbHelperSQL(LoginUser.DBServerIP);
                // Example: Code "A'B" and username "x" give: select * from BelratorUserLimitMain
                // where Code = 'A''B' and username = 'x'  order by Sorts. A missing Code becomes
                // '' and only matches rows whose Code is empty.
                string[] parms = { "select * from BelratorUserLimitMain where Code = '", (model.Code ?? "").Replace("'", "''")
                                    , "'", where, "  order by Sorts " };
                // Only the first result set of the query is used.
                DataTable dt = dbHelperSQL.Query(string.Concat(parms)).Tables[0];
                res.DataList = dt;
                res.ReturnStatus = StatusReturn.IsTure;
                // JsonHelper.ToJson already produces a string, which Json then encodes again, so
                // the client receives a JSON string that must be parsed a second time.
                return Json(JsonHelper.ToJson(res));
            }catch(Exception ex)
            {
                // Any failure, including a bad connection or query, is reported with the exception
                // message in ErrorInfo rather than being thrown.
                res.ReturnStatus = StatusReturn.ReturnsFailed;
                res.ErrorInfo = ex.Message;
                return Json(JsonHelper.ToJson(res));
            }

        }
        /// <summary>
        /// 品项组别查询设置
        /// </summary>
        public ActionResult BelratorUserLimitGroup()
        {
            if (!LoginUserHelper.IsLogin(this))
            {
                return RedirectToAction("V_Login", "Login");
            }
            ResponseData res = new ResponseData();
            try
            {
                // The Uid request value filters on the NiaoID column, not on a column named Uid.
                string Uid = Request["Uid"];
                string where = "";

                if (!string.IsNullOrEmpty(Request["username"]))
                {
                    where = string.Format(" and username = '{0}'", Request["username"].Replace("'", "''"));
                }
                else
                {
                    where = " and 1 = 1";
                }
                DbHelperSQL dbHelperSQL = new DbHelperSQL(LoginUser.DBServerIP);
                // Built like the main query: quotes are doubled, a missing Uid becomes '', and
                // rows are ordered by Sorts.
                string[] parms = { "select * from BelratorUserLimitGroup where NiaoID = '", (Uid ?? "").Replace("'", "''")
                                    , "'", where
                                    , "  order by Sorts " };
                DataTable dt = dbHelperSQL.Query(string.Concat(parms)).Tables[0];
                res.DataList = dt;
                res.ReturnStatus = StatusReturn.IsTure;
                return Json(JsonHelper.ToJson(res));
            }
            catch (Exception ex)
            {
                res.ReturnStatus = StatusReturn.ReturnsFailed;
                res.ErrorInfo = ex.Message;
                return Json(JsonHelper.ToJson(res));
            }

        }
        /// <summary>
        /// 获取选项列表信息
        /// </summary>
        public ActionResult GetTeamIDWithLimitName()
        {
            // Returns distinct TeamID and LimitName pairs for the username sent as UserID, ordered
            // by TeamID. A missing UserID is matched as ''. The result goes through DataToJson
            // directly, without the ResponseData status wrapper.
            DataTable dt = new DbHelperSQL(LoginUser.DBServerIP).Query(string.Concat("SELECT DISTINCT TeamID, LimitName FROM dbo.BelratorUserLimitMain WHERE username = '", (Request["UserID"] ?? "").Replace("'", "''"), "' ORDER BY TeamID")).Tables[0];
            return Json(DataToJson.ToJson(dt));
        }
    }
}
