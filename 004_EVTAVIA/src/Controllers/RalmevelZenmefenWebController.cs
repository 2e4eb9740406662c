/*
 * Manages an account's WeChat official-account settings across two databases. One is the shared
 * database SysConfig.Db_NineWords, where a Smp_SystemConfig row is found by matching RefershToken
 * to the request token. The other is the account's own database, returned by GetDbName. Both save
 * actions first reject an app id held by another row, then pass the data to an outside check and
 * write only if it returns the text 验证正确. Each write uses its own DbContext, so a later failure
 * does not undo an earlier write, and every action returns its result as a JSON string.
 */
using BLL;
using DBUtility;
using Model;
using System;
using System.Data;
using System.Text;
using Dapper;

namespace EVTAVIA.Controllers
{
    public partial class RalmevelZenmefenWebController : BaseController
    {
        public string SaveSetWechatConfig(SaveSetWechatConfigModel data)
        {
            var result = new WebResResult();
            result.status = ResultCode.异常错误;
            try
            {
                if (!string.IsNullOrWhiteSpace(data.WeChatAppID))
                {
                    using (DbContext dc = DbContext.CreateContext(SysConfig.Db_NineWords))
                    {
                        // A match on any other account's row counts as in use; the caller's own
                        // row is excluded, so resubmitting the current app id is allowed.
                        string sql_Check = "select count(WeChatAppID) from Smp_SystemConfig where WeChatAppID = @WeChatAppID and RefershToken<>@RefershToken";
                        var parms_Check = new { WeChatAppID = data.WeChatAppID, RefershToken = this.GetRequestToken() };
                        if (dc.ExecuteSingle<int>(0, sql_Check, parms_Check, null, null, CommandType.Text) > 0)
                        {
                            result.message = "WeChatAppID已经存在";
                            return result.ToJsonResult();
                        }
                    }
                }

                if (!string.IsNullOrWhiteSpace(data.WeChatAppUri))
                {
                    data.WeChatAppUri = data.WeChatAppUri.TrimEnd('/');
                    data.WeChatAppUri = data.WeChatAppUri + Config.DefaultClientType.WechatWebForClient;
                    if (data.WeChatAppUri.Substring(0, 4) != "http")
                    {
                        data.WeChatAppUri = "http://" + data.WeChatAppUri;
                    }
                }

                // The outside check receives the already normalised uri, and its result is judged
                // only by its string text.
                var resultcode = this.Post_AccountSmpObject(data);
                if (resultcode.ToString() != "验证正确")
                {
                    result.message = resultcode.ToString();
                    return result.ToJsonResult();
                }

                using (DbContext dc = DbContext.CreateContext(SysConfig.Db_NineWords))
                {
                    string sql = string.Format("update Smp_SystemConfig set WeChatAppID=@WeChatAppID where RefershToken=@RefershToken");
                    var parms = new { WeChatAppID = string.IsNullOrWhiteSpace(data.WeChatAppID) ? "" : data.WeChatAppID, RefershToken = this.GetRequestToken() };
                    // Zero rows means no shared row matches the request token, and the method
                    // stops before the account's database is touched.
                    if (dc.Execute(sql, parms) == 0)
                    {
                        result.message = "异常错误";
                        return result.ToJsonResult();
                    }
                }

                using (DbContext dc = DbContext.CreateContext(this.GetDbName()))
                {
                    // With no where clause, this sets the uri, token and key on every
                    // Smp_SystemConfig row in the account's database.
                    string sql_update = string.Format("update Smp_SystemConfig set WeChatAppUri=@WeChatAppUri,WeChatAppToken=@WeChatAppToken,WeChatAppKey=@WeChatAppKey");
                    var parms = new { WeChatAppUri = data.WeChatAppUri, WeChatAppToken = data.WeChatAppToken, WeChatAppKey = data.WeChatAppKey };
                    if (dc.Execute(sql_update, parms) > 0)
                    {
                        result.status = ResultCode.成功;
                        result.message = "ok";
                    }
                    else
                    {
                        result.message = "异常错误";
                    }
                    return result.ToJsonResult();
                }
            }
            catch (Exception ex)
            {
                result.error = ex.Message;
                result.message = "异常错误";
                return result.ToJsonResult();
            }
        }

        /// <summary>
        /// 更新公众号配置
        /// </summary>
        public string UpdateWeChatAppInfo(string WeChatAppID, string WeChatAppSecret)
        {
            try
            {
                var resultcode = ResultCode.异常错误;
                #region 开始执行

                #region 参数的验证
                if (string.IsNullOrWhiteSpace(WeChatAppID))
                {
                    return new WebResResult(ResultCode.缺少必要参数, "", "").ToJsonResult();
                }

                if (string.IsNullOrWhiteSpace(WeChatAppSecret))
                {
                    return new WebResResult(ResultCode.缺少必要参数, "", "").ToJsonResult();
                }

                //判断当前账户是否存在
                var sql_CheckExite = "select count(WeChatAppID) from Smp_SystemConfig where WeChatAppID = @WeChatAppID and RefershToken<>@RefershToken";

                // As in SaveSetWechatConfig, this check skips the caller's own row, so an
                // account can reuse the id it already holds.
                using (DbContext dc = DbContext.CreateContext(SysConfig.Db_NineWords))
                {
                    var parms_Check = new { WeChatAppID = WeChatAppID, RefershToken = this.GetRequestToken() };
                    var number = dc.ExecuteSingle<int>(0, sql_CheckExite, parms_Check, null, null, CommandType.Text);
                    if (number > 0)
                    {
                        return new WebResResult(ResultCode.绑定账户已存在, "", "WeChatAppID已经存在").ToJsonResult();
                    }

                }
                #endregion

                // If the returned text is anything other than the success text, it goes back to
                // the caller as the message under the 微信公众帐号验证中 code, and nothing is written.
                resultcode = WechatV3Api.GetWXTokenAndJsTicket(this, "", WeChatAppID, WeChatAppSecret, "微信客户端", "0");
                if (resultcode.ToString() != "验证正确")
                {
                    return new WebResResult(ResultCode.微信公众帐号验证中, "", resultcode.ToString()).ToJsonResult();
                }
                #region 修改数据

                #region 数据

                //更新数据
                StringBuilder sb_Update = new StringBuilder();
                sb_Update.Append("update Smp_SystemConfig set WeChatAppSecret=@WeChatAppSecret");

                #endregion


                //执行更新
                using (DbContext tran = DbContext.CreateContext(this.GetDbName()))
                {
                    if (tran.Execute(sb_Update.ToString(), new { WeChatAppSecret = WeChatAppSecret }) <= 0)
                    {
                        return new WebResResult(ResultCode.修改账户, "", "异常错误").ToJsonResult();
                    }
                }

                // The same builder is cleared and reused for the second statement against the
                // shared database.
                sb_Update.Clear();
                sb_Update.Append("update Smp_SystemConfig set WeChatAppID=@WeChatAppID where RefershToken=@RefershToken");
                using (DbContext dc = DbContext.CreateContext(SysConfig.Db_NineWords))
                {
                    var parms = new { WeChatAppID = WeChatAppID, RefershToken = this.GetRequestToken() };
                    if (dc.Execute(sb_Update.ToString(), parms) > 0)
                    {
                        return new WebResResult(ResultCode.成功, "", "ok").ToJsonResult();
                    }
                    return new WebResResult(ResultCode.修改账户, "", "异常错误").ToJsonResult();
                }
                #endregion

                #endregion
            }
            catch (Exception ex)
            {
                return new WebResResult(ResultCode.异常错误, ex.Message, "异常错误").ToJsonResult();
            }
        }

        public string GetPriceType()
        {
            try
            {
                // The query has no filter, so the result holds one PriceType row for each config
                // row in the account's database.
                string priceType = string.Format("select PriceType from Smp_SystemConfig");
                // Only the first table of the returned DataSet is used and passed back as the
                // payload.
                DataTable styleResult = DbHelper.Instance.GetDatabase(this.GetDbName()).ExecuteDataSet(priceType).Tables[0];
                return new WebResResult(ResultCode.成功, "", styleResult).ToJsonResult();
            }
            catch (Exception ex)
            {
                return new WebResResult(ResultCode.异常错误, ex.Message, "").ToJsonResult();
            }
        }

        /// <summary>
        /// 判断微信ID
        /// </summary>
        public string BoolWeChatAppIDEdit(string WeChatAppID)
        {
            #region 参数验证
            // "0" is also what the caller gets when the query throws, because the catch only logs
            // the error.
            string result = "0";
            #endregion

            try
            {
                // The count is cast to varchar so that the caller gets text: "0" means no other
                // account holds the id, and a higher number means the id is taken.
                string sql = string.Format("select cast(count(1) as varchar(10)) from Smp_SystemConfig where WeChatAppID=@WeChatAppID and RefershToken<>@RefershToken");
                using (DbContext dc = DbContext.CreateContext(SysConfig.Db_NineWords))
                {
                    var parms = new { RefershToken = this.GetRequestToken(), WeChatAppID = WeChatAppID };
                    result = dc.ExecuteSingle<string>("0", sql, parms, null, null, CommandType.Text);
                }
            }
            catch (Exception ex)
            {
                // The error is logged together with the request context, and the method goes on to
                // return the default result.
                LogUtil.Error(this.GetRequestContextAsString(), "判断微信ID", ex.ToString());
            }
            return result;
        }
    }
}
