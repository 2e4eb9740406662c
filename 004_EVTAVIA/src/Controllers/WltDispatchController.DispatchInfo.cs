/*
 * Runs raw SQL against a database connection chosen from the current session user, for dispatch
 * bills. GetDispatchInfo executes a caller-supplied query and returns a DataTable, or null.
 * JudgeCancelDispatchEligibility builds one union query over the selected bill numbers and runs it
 * twice: first as is, then wrapped in CheckOrderFeedbackState. Either check returning rows stops
 * the flow with its own status code, and only when both are empty does it hand off to
 * CancelDispatchCommon. Every outcome is returned as a JSON-serialized WebResResult.
 */
using DBUtility;
using static Model.Web_Query;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Model;
 
using BLL;
 
using System.Security.Cryptography;
using System.Web;
using System.Web.UI;
using System.Data.OleDb;
using System.Data.SqlClient;
 
 
 
using System.Net.Mail;
 
 
namespace EVTAVIA.Controllers
{
    public partial class WltDispatchController : BaseController
    {
        /// <summary>
        /// NonAction stops MVC from exposing this public method as a routable action.
        /// </summary>
        [System.Web.Mvc.NonAction]
        public DataTable GetDispatchInfo(string strSql)
        {
            try
            {
                // Blank or whitespace-only SQL returns null without opening a connection.
                if (!string.IsNullOrWhiteSpace(strSql))
                {
                    // The connection string comes from the session user entry, so this needs an
                    // HttpContext with a live session.
                    using (DbContext db = DbContext.GetDbContext(GetConnStr(HttpContext.Current.Session[Model.webform.ExtAttribute.SystemKey.Session_User])))
                    {
                        strSql = string.Format(@" {0} ", strSql);
                        return db.ExecuteQuery(strSql, null, null, null, System.Data.CommandType.Text);
                    }
                }
                else
                {
                    return null;
                }
 
            }
            catch (Exception e)
            {
                // Any exception is swallowed and also yields null, so callers get null both for
                // empty input and for failure.
                return null;
            }
        }
 
        /// <summary>
        /// 判断调度作废资格
        /// </summary>
        /// <param name="CheckData"></param>
        /// <returns></returns>
        public string JudgeCancelDispatchEligibility(List<CheckedDispatchBillModel> CheckData)
        {
            WebResResult ResResult = new WebResResult();
            // F492 is the status left in place when the catch block runs, since it only changes
            // errorMsg and statusMsg.
            ResResult.statusCode = Model.webform.StatusCodeStatistical.F492.ToString();
            try
            {
                string strSql = "";
 
                foreach (var item in CheckData)
                {
                    // Single quotes are doubled so the bill number stays inside the SQL literal,
                    // e.g. A'1 becomes 'A''1'.
                    string billNo = Convert.ToString(item.DispatchBillNo).Replace("'", "''");
                    // Each bill adds two grouped selects, each ending in "union all", so two bills
                    // give four selects.
                    strSql += @"select dbillno AS DispatchBillNo,COUNT(*) AS count from lms_Dispatch  with(nolock)  where dataState=1 and dbillno='" + billNo + @"' GROUP BY dbillno union all "
                            + @"select dbillno AS DispatchBillNo,COUNT(*) AS count from lms_singleitem  with(nolock)  where dataState=1 and dbillno='" + billNo + @"' GROUP BY dbillno union all ";
                }
                // Trim removes the trailing space so EndsWith can match the final "union all",
                // which is then cut off.
                strSql = strSql.Trim();
                if (strSql.EndsWith("union all"))
                {
                    strSql = strSql.Substring(0, strSql.Length - "union all".Length);
                }
 
                using (DbContext db = DbContext.GetDbContext(GetConnStr(HttpContext.Current.Session[Model.webform.ExtAttribute.SystemKey.Session_User])))
                {
                    #region 判断选择的调度单中是否有已经生成配载单或者运单的调度单
                    string querySql = string.Format(@" {0} ", strSql);
                    var dt2 = db.ExecuteQuery(querySql, null, null, null, System.Data.CommandType.Text);
                    // Any row means a bill still has rows with dataState=1 in either table, and
                    // the bill-and-count table goes back as statusMsg.
                    if (dt2.Rows.Count >= 1)
                    {
                        ResResult.statusCode = Model.webform.StatusCodeStatistical.F466.ToString();
                        ResResult.statusMsg = dt2;
                        return JsonConvert.SerializeObject(ResResult);
                    }
                    #endregion
 
                    #region 判断该调度单是否已经反馈或者收款（不判断按单）
                    if (db.State == ConnectionState.Closed)
                    {
                        db.Open();
                    }
 
                    // The same union query is substituted as argument {0} of the
                    // CheckOrderFeedbackState format string.
                    querySql = string.Format(CheckOrderFeedbackState, strSql);
                    var dt1 = db.ExecuteQuery(querySql, null, null, null, System.Data.CommandType.Text);
                    if (dt1.Rows.Count >= 1)
                    {
                        ResResult.statusCode = Model.webform.StatusCodeStatistical.F476.ToString();
                        ResResult.statusMsg = dt1;
                        return JsonConvert.SerializeObject(ResResult);
                    }
                    #endregion
 
                    return CancelDispatchCommon(CheckData);
                }
            }
            catch (Exception ex)
            {
 
                ResResult.errorMsg = ex.ToString();
                ResResult.statusMsg = "";
                return JsonConvert.SerializeObject(ResResult);
            }
        }
    }
}
