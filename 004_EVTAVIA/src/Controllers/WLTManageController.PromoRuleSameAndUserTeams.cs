/*
 * Runs promotion-rule and user-team SQL for the controller and returns plain strings to the
 * caller. BoolPromoRuleSame joins the submitted customer codes into an IN list and runs an update
 * on Sale..WLT_TouPromotionRules in the same batch that counts the affected rows. It returns a
 * failure message when any rule was changed and an empty string otherwise. GetUserTeam and
 * GetUserTeamSelect read distinct non-empty user names, optionally filtered, and return them
 * wrapped in a WebResResult. Every request value written into SQL text has its single quotes
 * doubled first.
 */
using DBUtility;
using Model;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.SessionState;
using static EVTAVIA.Controllers.RALMEVELManageController;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        /// <summary>
        /// 促销规则相同时操作
        /// </summary>
        public string BoolPromoRuleSame(UpdatePromoRule_Request model)
        {
            //这里先把之前的促销规则终止，如果有已发生的会有问题
            string str = "";

            string btypes = string.Empty;
            string ptypes = string.Empty;
            string stocks = string.Empty;

            //获取对应的客户，商品，物料
            foreach (var i in model.BtypeData.FirstOrDefault().values)
            {
                // Each customer code is quoted, with embedded single quotes doubled, and followed
                // by a comma, so O'Neil becomes 'O''Neil', and a null code becomes ''.
                btypes = btypes + "'" + (i.btype ?? "").Replace("'", "''") + "'" + ",";
            }
            if (btypes.Length > 0)
            {
                // Removes the trailing comma, so "'A','B'," becomes "'A','B'" before it goes
                // inside the IN list.
                string substring = btypes.Substring(0, btypes.Length - 1);
                char[] chrArray = new char[] { (char)44 };
                btypes = substring.Trim(chrArray);

                // The customer filter is appended only when at least one code was collected; with
                // none, the update is not limited by customer.
                str = str + "  and 客户编码 in (" + btypes + ")";
            }

            foreach (var i in model.PtypeData.FirstOrDefault().values)
            {
                ptypes = ptypes + "'" + (i.ptype ?? "").Replace("'", "''") + "'" + ",";
            }
            foreach (var i in model.StockData.FirstOrDefault().values)
            {
                stocks = stocks + "'" + (i.stock ?? "").Replace("'", "''") + "'" + ",";
            }

            string text = ptypes;
            char[] chrArray1 = new char[] { (char)44 };
            ptypes = text.Trim(chrArray1);

            string text1 = stocks;
            char[] chrArray2 = new char[] { (char)44 };
            stocks = text1.Trim(chrArray2);

            //构建更新语句
            string sqlquery = VerificationTool.RemoveSql(@" update Sale..WLT_TouPromotionRules 
                                                                set Status = 0,UpdateBy = @ADUser,UpdateDate= '" + DateTime.Now + @"'  where Status =2
                                                                " + str + @"
                                                                and @SDate between sdate and edate
                                                                and @EDate between sdate and edate;
                                                                select @@ROWCOUNT");
            DbContext db = new DbContext(GetDbConnection(), this);
            int i1;
            try
            {
                // Only the first DateStep entry supplies both date parameters.
                var dateStep = model.DateStep.FirstOrDefault();
                i1 = db.ExecuteSingle<int>(sqlquery, new { ADUser = model.ADUser, SDate = dateStep.sdate, EDate = dateStep.edate }, null, null);
                // A count above zero means rules overlapping this request existed, so the caller
                // gets the failure text, while an empty string means none matched.
                if (i1 > 0)
                {
                    return "单据提交失败-存在客户促销规则重复（已发生的配销量存在影响）！";
                }
                else
                {
                    return "";
                }
            }
            finally
            {
                // The finally block disposes the context whether the query returns or throws.
                if (db != null)
                    db.Dispose();
            }
        }

        /// <summary>
        /// 获取用户团队
        /// </summary>
        public string GetUserTeam(string teamID, string ordinaryUserID, string userTeamLeaderID)
        {
            WebResResult result = new WebResResult();
            try
            {
                // Each non-blank argument adds its own and clause, and blank or null arguments add
                // nothing, so with all three blank every named user is returned; where 1 = 1 lets
                // every clause begin with and.
                string wherequery = "";
                if (!String.IsNullOrWhiteSpace(teamID))
                {
                    wherequery = $"{wherequery} and TeamID='{teamID.Replace("'", "''")}'";
                }
                if (!String.IsNullOrWhiteSpace(ordinaryUserID))
                {
                    wherequery = $"{wherequery} and  userID = '{ordinaryUserID.Replace("'", "''")}'";
                }
                if (!String.IsNullOrWhiteSpace(userTeamLeaderID))
                {
                    wherequery = $"{wherequery} and  userTeamLeaderID='{userTeamLeaderID.Replace("'", "''")}'";
                }
                string sqlquery = "select DISTINCT userName as name," +
                    $@"'WLTSale' as catalog
                   from Sale..userList( similar to WLTManageController.zh_CN.cs)
                   where 1 = 1
                   {wherequery}
                   and (userName is not null and userName!= '')
                   ";
                // Rows are placed in the result and marked successful before being serialized with
                // ToString.
                var data = DapperHelper.Query(GetDbConnection(), sqlquery, this);
                result.SetData(data);
                result.SetSuccess();
                return result.ToString();
            }
            catch (Exception ex)
            {
                // Any exception becomes a failure result carrying its message instead of
                // propagating to the caller.
                result.SetFaild(ex.Message);
                return result.ToString();
            }
        }

        /// <summary>
        /// 获取用户团队下拉数据
        /// </summary>
        public string GetUserTeamSelect()
        {
            WebResResult result = new WebResResult();
            try
            {
                // The same query as GetUserTeam with no filters, returning every distinct
                // non-empty user name for a dropdown.
                string sqlquery = @"select DISTINCT userName as name,
                    'WLTSale' as catalog
                   from Sale..userList( similar to WLTManageController.zh_CN.cs)
                   where  (userName is not null and userName!= '')
                   ";
                var data = DapperHelper.Query(GetDbConnection(), sqlquery, this);
                result.SetData(data);
                result.SetSuccess();
                return result.ToString();
            }
            catch (Exception ex)
            {
                // Errors are returned as a failure result carrying the exception message, as in
                // GetUserTeam.
                result.SetFaild(ex.Message);
                return result.ToString();
            }
        }
    }
}
