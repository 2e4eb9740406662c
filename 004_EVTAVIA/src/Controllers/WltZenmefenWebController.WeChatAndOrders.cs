/*
 * Reads WeChat public-account settings from a configuration table and forwards bill-order,
 * cancellation, user and template-message requests to database helper calls, returning the results
 * as JSON strings. Every database call is scoped by the key string that readataVirual derives from
 * two mapped server paths, and an empty key from it is passed on unchanged. The WeChat getters
 * fall back to a caller-supplied or empty default when no row is found. The interface methods turn
 * any exception into a JSON reply that carries its message instead of throwing.
 */
using DBUtility;
using Model;
using static Model.RalmevelZenmefenModel;
using System;
using System.Data;
using System.Web;
using System.Web.Mvc;


namespace EVTAVIA.Controllers
{
    public partial class WltZenmefenWebController : BaseController
    {

        #region  私有帮助方法
        #region 虚拟方法读取
        /// <summary>
        /// 虚拟方法读取
        /// </summary>
        /// <returns></returns>
        private string readataVirual()
        {
            // Both names are mapped to physical paths and any trailing backslash is trimmed, so
            // the text taken after the '|' below has no trailing separator.
            string str = System.Web.HttpContext.Current.Server.MapPath("VirtualPath1").TrimEnd('\\');
            string str2 = System.Web.HttpContext.Current.Server.MapPath("VirtualPath2").TrimEnd('\\');
            // IndexOf gives -1 when there is no '|', so the Substring below then starts at 0 and
            // keeps the whole path.
            int cccount = str.IndexOf("|");
            int count1 = str2.IndexOf("|");
            string str11 = str.Substring(cccount + 1);
            string str21 = str2.Substring(count1 + 1);
            // The comparison ignores case through ToLower, but the returned value keeps the casing
            // of the first path: for example, "A|Site" and "B|site" yield "Site", while "A|x" and
            // "B|y" yield "".
            if (str11.ToLower().ToString() == str21.ToLower().ToString())
            {
                return str11;
            }
            else
            {
                // Empty means the two paths disagree, and callers pass this value straight into
                // their queries without checking it.
                return "";
            }
        }
        #endregion

        #endregion

        #region 微信三个AppID和微信网站地址

        /// <summary>
        /// 获取客户端微信公众号AppID
        /// </summary>
        /// <returns></returns>
        public string GetWeChatAppID(string weChatAppID)
        {
            // The caller's value is the fallback and survives when no row matches or the lookup
            // throws.
            string appStr = weChatAppID;
            try
            {

                string sreachStr = "lannoza";
                // A first lookup under the "lannoza" key decides between a fixed AppID and the
                // database AppId entry, and with no row at all the caller's value is kept.
                DataTable dt = DBHelper.GetDataTable(DBHelper.sqlHappyCheckObj.SreachServer(SqlServerData.HappyCheckServerAdmin, readataVirual()).SreachAssemblyWithPara(sreachStr), 1);
                if (dt.Rows.Count > 0)
                {
                    //配置维护信息
                    if (dt.Rows[0]["Text"].ToString() == "757056")
                    {
                        appStr = "wx8904bd7d1f893f1d";
                    }
                    else
                    {
                        // The key string is derived again here rather than reusing the value
                        // computed for the first query.
                        string service_info = readataVirual();
                        sreachStr = "AppId";
                        dt = DBHelper.GetDataTable(DBHelper.sqlHappyCheckObj.SreachServer(SqlServerData.HappyCheckServerAdmin, service_info).SreachAssemblyWithPara(sreachStr), 1);
                        // Only a non-empty Text replaces the fallback, so a blank AppId row leaves
                        // the caller's value in place.
                        if (dt.Rows.Count > 0)
                        {
                            //数据库配置优先
                            if (!string.IsNullOrEmpty(dt.Rows[0]["Text"].ToString()))
                            {
                                appStr = dt.Rows[0]["Text"].ToString();
                            }
                        }
                        
                    }
                }
            }
            catch (Exception ex)
            {
                WLTLogTxt.LogExceptionToFile("获取微信AppID异常：" + ex.Message);
                // appStr is assigned only as the last step of each branch, so after an exception
                // it still holds the caller's value or the fixed AppID.
                return appStr;
            }

            return appStr.ToString();
        }

        /// <summary>
        /// 获取客户端微信公众号AppSecret
        /// </summary>
        /// <returns></returns>
        public string GetWeChatAppSecret(string weChatAppSecret)
        {
            string appStr = weChatAppSecret;
            try
            {
                string sreachStr = string.Format("AppId");
                DataTable dt = DBHelper.GetDataTable(DBHelper.sqlHappyCheckObj.SreachServer(SqlServerData.HappyCheckServerAdmin, readataVirual()).SreachAssemblyWithPara(sreachStr), 1);
                // Unlike GetWeChatAppID, any matching row overwrites the fallback, even when its
                // Text is empty.
                if (dt.Rows.Count > 0)
                {
                    //数据库配置优先
                    appStr = dt.Rows[0]["Text"].ToString();

                }
            }
            catch (Exception ex)
            {
                WLTLogTxt.LogExceptionToFile("获取微信AppSecret异常：" + ex.Message);
                // On failure the result is empty rather than the caller's value.
                appStr = "";
            }

            return appStr.ToString();
        }

        /// <summary>
        /// 获取选择的医院的微信website！
        /// </summary>
        /// <returns></returns>
        public string GetWeChatWebUrl()
        {
            // Stays empty when no WebUrl row exists or the query throws.
            string appStr = "";
            try
            {
                string service_info = readataVirual();
                string sreachStr = "WebUrl";


                DataTable dt = DBHelper.GetDataTable(DBHelper.sqlHappyCheckObj.SreachServer(SqlServerData.HappyCheckServerAdmin, service_info).SreachAssemblyWithPara(sreachStr), 1);
                if (dt.Rows.Count > 0)
                {
                    //数据库配置优先
                    appStr = dt.Rows[0]["Text"].ToString();
                }
                return appStr.ToString();
            }
            catch (Exception ex)
            {
                WLTLogTxt.LogExceptionToFile("获取微信网站地址异常：" + ex.Message);
                return appStr.ToString();
            }
        }
        #endregion

        #region 卡惠通接口
        /// <summary>
        /// 卡惠通获取账单订单列表
        /// </summary>
        /// <returns></returns>
        public string ZENMEFENGetOrderOfBillList(ZENMEFENGetOrderOfBillListModel Model)
        {
            try
            {
                int PatientTotalAccount = 0;
                // The helper fills PatientTotalAccount through ref, and that value goes into the
                // reply next to the rows.
                DataTable dt = DBHelper.HappyCheckEmrObj.WltJaveForZENMEFEN(getWebURLInfo(), Model, readataVirual(), ref PatientTotalAccount);

                return JSONHelper.ToJson(JsonResultInfo((int)ErrorCode.没有任何错误, msg_Success, dt, PatientTotalAccount));
            }
            catch (Exception ex)
            {
                // Any failure, including one inside getWebURLInfo or readataVirual, becomes an
                // unknown-error JSON reply with the exception message.
                return JSONHelper.ToJson(JsonError((int)ErrorCode.未知错误, ex.Message));
            }
        }

        /// <summary>
        /// 卡惠通获取账单订单明细
        /// </summary>
        /// <returns></returns>
        public string ZENMEFENGetOrderOfBillBody(ZENMEFENGetOrderOfBillBodyModel Model)
        {
            try
            {
                // This helper overload takes no ref total, so the reply carries only the rows.
                DataTable dt = DBHelper.HappyCheckEmrObj.WltJaveForZENMEFEN(getWebURLInfo(), Model, readataVirual());
                return JSONHelper.ToJson(JsonResultInfo((int)ErrorCode.没有任何错误, msg_Success, dt));
            }
            catch (Exception ex)
            {
                return JSONHelper.ToJson(JsonError((int)ErrorCode.未知错误, ex.Message));
            }
        }

        /// <summary>
        /// 卡惠通取消订单
        /// </summary>
        /// <returns></returns>
        public string ZENMEFENCancel(ZENMEFENCancelModel Model)
        {
            try
            {
                // Both values are seeded from Constant and passed by ref, and the reply is built
                // from whatever the helper leaves in them.
                string fileFullName = Constant.strLog;
                string strDefaultDataBaseName = Constant.strDefaultDataBaseName;
                // getWebURLInfo is passed twice, once before and once after the mapped key string.
                bool isSuccess = DBHelper.HappyCheckEmrObj.WltJaveForZENMEFEN(getWebURLInfo(), Model, readataVirual(), getWebURLInfo(), ref fileFullName, ref strDefaultDataBaseName);
                return JSONHelper.ToJson(JsonResultInfo(fileFullName, strDefaultDataBaseName));
            }
            catch (Exception ex)
            {
                return JSONHelper.ToJson(JsonError((int)ErrorCode.未知错误, ex.Message));
            }
        }
        #endregion

        #region 卡惠通接口【自用】
        /// <summary>
        /// 卡惠通查询用户
        /// </summary>
        /// <returns></returns>
        public string ZENMEFENSelectUser()
        {
            try
            {
                // Takes no request model, so the query is scoped only by the web URL info and the
                // mapped key string.
                DataTable dt = DBHelper.HappyCheckEmrObj.GetWltSmartBandCardBatchBesicData(getWebURLInfo(), readataVirual());

                return JSONHelper.ToJson(JsonResultInfo((int)ErrorCode.没有任何错误, msg_Success, dt));
            }
            catch (Exception ex)
            {
                return JSONHelper.ToJson(JsonError((int)ErrorCode.未知错误, ex.Message));
            }
        }
        #endregion

        #region 模板消息统一发送
        /// <summary>
        /// 模板消息统一发送
        /// </summary>
        /// <returns></returns>
        public string GetGeneralWeChatMessage()
        {
            WebResResult resWeb = new WebResResult();
            // NotFinished marks a request that has not finished. It becomes Done after a successful
            // send, or Failed with the exception message on failure.
            resWeb.code = ReplyCode.NotFinished;
            try
            {
                // An empty string is passed as the helper's third argument.
                DataTable dt = DBHelper.HappyCheckEmrObj.WXTemplateMessageSend(getWebURLInfo(), readataVirual(), "");
                resWeb.code = ReplyCode.Done;
                resWeb.data = dt;
                return JSONHelper.ToJson(resWeb);
            }
            catch (Exception ex)
            {
                resWeb.msg = ex.Message;
                resWeb.code = ReplyCode.Failed;
                // data becomes an empty string instead of a table, so on failure clients see a
                // string in the data field.
                resWeb.data = string.Empty;
                return JSONHelper.ToJson(resWeb);
            }
        }
        #endregion
    }
}
