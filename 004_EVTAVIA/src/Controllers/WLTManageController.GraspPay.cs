/*
 * Controller actions that read and update payment records, each returning a JSON-serialized
 * WebResResult whose Code starts as Fail and is raised to OK only on success.
 * GetSomeOneGraspPayInfo loads the com_mcn_ctrl rows for one SysID, rewrites two date columns as
 * date-only text, and fills in the settlement account and legal representative from org_actc_detai
 * by org code. BoolTransactionRecord reports whether any transaction for an account has a positive
 * payable amount. HandleGraspPay moves matching transaction records to a new DealStatus chosen by
 * payment type, using QuoteIdList to build the IN list. Each action catches exceptions and returns
 * them as failure JSON.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using BLL;
using Model;
using DBUtility;
using System.Data.SqlClient;
using System.Data;
using System.Net.Http;
using System.Web.Http;
using System.Web.SessionState;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        /// <summary>
        /// 查询打款信息
        /// </summary>
        /// <returns></returns>
        public string GetSomeOneGraspPayInfo(string SysID)
        {
            WebResResult WebResInfo = new WebResResult();
            WebResInfo.Code = WebResCode.Fail;
            try
            {
                if (!string.IsNullOrEmpty(SysID))
                {
                    com_mcn_ctrlBLL bll = new com_mcn_ctrlBLL(GetCurrentDBName(Request), SysID, GetUserInfo(Request));
                    // Single quotes in SysID are doubled so the value stays inside the SQL string
                    // literal.
                    string sql = string.Format("select * from com_mcn_ctrl where SysID = '{0}'", SysID.Replace("'", "''"));
                    DataTable result = DB.GetCurrentDb(Request).Query(sql).Tables[0];
                    foreach (DataRow row in result.Rows)
                    {
                        // A DBNull date makes Convert.ToDateTime throw, which sends the whole
                        // request to the catch block as a failure.
                        row["FCIC_GRASP_TIME"] = Convert.ToDateTime(row["FCIC_GRASP_TIME"]).ToString("yyyy-MM-dd");//保证金抢占截止日期
                        row["System_CreateTime"] = Convert.ToDateTime(row["System_CreateTime"]).ToString("yyyy-MM-dd");
                        DataTable dt;
                        // The settlement account is looked up only on the wlt_main database; on
                        // others the column keeps whatever com_mcn_ctrl returned.
                        if (GetCurrentDBName(Request) == "wlt_main")
                        {
                            sql = string.Format("select c.STATEMENT_ACCOUNT_ID from org_actc_detai c where c.FCIC_ORG_CODE = '{0}'", Convert.ToString(row["FCIC_ORG_CODE"]).Replace("'", "''"));
                            DataTable accountTable = DB.GetCurrentDb(Request).Query(sql).Tables[0];
                            if (accountTable.Rows.Count > 0)
                            {
                                // If several detail rows share the org code, the first one is
                                // used; if none match, the row is left unchanged.
                                row["STATEMENT_ACCOUNT_ID"] = accountTable.Rows[0]["STATEMENT_ACCOUNT_ID"];//结算账户
                            }
                        }
                        sql = string.Format("select c.FCIA_SIGROW_NAME from org_actc_detai c where c.FCIC_ORG_CODE = '{0}'", Convert.ToString(row["FCIC_ORG_CODE"]).Replace("'", "''"));
                        dt = DB.GetCurrentDb(Request).Query(sql).Tables[0];
                        if (dt.Rows.Count > 0)
                        {
                            row["FCIA_SIGROW_NAME"] = dt.Rows[0]["FCIA_SIGROW_NAME"];//法定代表
                        }
                    }
                    // An unknown SysID still returns OK, with an empty table as Data.
                    WebResInfo.Code = WebResCode.OK;
                    WebResInfo.Data = result;
                    return JsonHelper.GetJson(WebResInfo);
                }
                // Reached only when SysID is null or empty; Code is still Fail.
                WebResInfo.Data = "缺少机构编号";
                WebResInfo.Description = "查询失败";
                return JsonHelper.GetJson(WebResInfo);
            }
            catch (Exception ex)
            {
                WebResInfo.Data = GetErrorMessage(ex);
                WebResInfo.Description = "查询失败";
                return JsonHelper.GetJson(WebResInfo);
            }
        }
        /// <summary>
        /// 流水账单缴费完成操作
        /// </summary>
        /// <param name="PayAccountID">收支账户ID</param>
        /// <returns></returns>
        public string BoolTransactionRecord(string PayAccountID)
        {
            WebResResult WebResInfo = new WebResResult();
            WebResInfo.Code = WebResCode.Fail;
            try
            {
                string sql = string.Format("select count(1) from com_transaction_record a where 1=1 and a.PayableAmount > 0 and a.PayAccountID='" + (PayAccountID ?? "").Replace("'", "''") + "' ");
                // Code is used here as a yes/no answer: OK when at least one record for the
                // account has PayableAmount above zero, Fail when none does.
                if ((int)DB.GetCurrentDb(Request).GetSingle(sql) > 0)
                {
                    WebResInfo.Code = WebResCode.OK;//当前支付存在滞纳金
                }
                else
                {
                    WebResInfo.Code = WebResCode.Fail; //当前支付不存在滞纳金
                }
                return JsonHelper.GetJson(WebResInfo);
            }
            catch (Exception ex)
            {
                // Code stays Fail, so a caller tells an error from a plain "no" only by
                // Description.
                WebResInfo.Description = GetErrorMessage(ex);
                return JsonHelper.GetJson(WebResInfo);
            }
        }
        /// <summary>
        /// 处理抢保证金已打款操作(未拨款操作)
        /// </summary>
        /// <returns></returns>
        public string HandleGraspPay(string Type, string PayAccountID)
        {
            WebResResult WebResInfo = new WebResResult();
            WebResInfo.Code = WebResCode.Fail;
            string flag = "缴费成功";
            try
            {
                string sql = "";
                DateTime Date = DateTime.Now;
                // PayAccountID may carry several ids separated by "','", so "A','B" ends up as IN
                // ('A','B').
                string accountIds = QuoteIdList(PayAccountID);
                // A null Type throws and is reported through the catch; any value other than the
                // two literals falls through to the last branch.
                if (Type.Equals("保证金")) //保证金
                {
                    // Only rows still at the given DealID are changed, and the receipt date is the
                    // server's local time.
                    sql = string.Format(@"update com_Transaction_Record set DealStatus ='15001004',PlatformActualReceiptDate='{1}' where PayAccountID in ('{0}') and DealID='15001001'", accountIds, Date.ToString("yyyy-MM-dd HH:mm:ss"));
                    flag = "缴费成功"; //缴费成功
                }
                else if (Type.Equals("管理费")) //管理费
                {
                    sql = string.Format(@"update com_Transaction_Record set DealStatus ='15002004',PlatformActualReceiptDate='{1}' where PayAccountID in ('{0}') and DealID='15002001'", accountIds, Date.ToString("yyyy-MM-dd HH:mm:ss"));
                    flag = "管理费缴费成功"; //缴费成功
                }
                else //滞纳金
                {
                    sql = string.Format(@"update com_Transaction_Record set DealStatus ='15003004',PlatformActualReceiptDate='{1}' where PayAccountID in ('{0}') and DealID='15003001'", accountIds, Date.ToString("yyyy-MM-dd HH:mm:ss"));
                    flag = "确认成功"; //确认成功
                }
                // Zero affected rows, for example when no record matched, gives the failure
                // description.
                if (DB.GetCurrentDb(Request).DoSql(sql) > 0)
                {
                    WebResInfo.Code = WebResCode.OK;
                    WebResInfo.Description = Tips(flag, Tips_nUpdateFlagCount);
                }
                else
                {
                    WebResInfo.Description = Tips(flag, Tips_iFailedCount);  //确定失败
                }
                return JsonHelper.GetJson(WebResInfo);
            }
            catch (Exception ex)
            {
                WebResInfo.Data = GetErrorMessage(ex);
                WebResInfo.Description = "确定失败";
                return JsonHelper.GetJson(WebResInfo);
            }
        }

        /// <summary>
        /// Escapes each id but keeps the "','" separators. For example, "A','B'C" splits into "A"
        /// and "B'C", becomes "A" and "B''C", and joins to "A','B''C". Null input gives an empty
        /// string.
        /// </summary>
        private static string QuoteIdList(string ids)
        {
            string[] parts = (ids ?? "").Split(new[] { "','" }, StringSplitOptions.None);
            return string.Join("','", parts.Select(p => p.Replace("'", "''")).ToArray());
        }
    }
}
