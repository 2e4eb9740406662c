/*
 * Two controller actions, each returning a JSON string. The first asks for a login ID's WeChat
 * binding status through a payment-data container. It builds a request URL from the first result
 * and sends an HTTP GET through the company's API client. It reports code 200 with the binding
 * status only when that call returns a positive number. The second pages payment records from the
 * current system's database and returns rows plus a total, or the exception text on failure.
 */
namespace EVTAVIA.Controllers
{
    using DBUtility;
    using Model;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Runtime.CompilerServices;
    using System.Web.Mvc;
    using WLT_PAY;

    public partial class WLTManageController : BaseController
    {

        public string GetWeChatBindingStatus(string LoginID)
        {
            // num stays 1 and str stays empty unless every step succeeds, so failures and
            // exceptions all yield code 1 with empty content.
            int num = 1;
            string str = "";
            try
            {
                List<string> listContentUserID = new List<string>();
                listContentUserID.Add(LoginID);
                GraspPayData graspPayDataMdoel = new GraspPayData();
                graspPayDataMdoel.SetPayDataFOrVariable("", "");
                // The user number mark is looked up by the region code parsed to an int.
                graspPayDataMdoel.SetPayDataFOrVariable("", this.wltver.GetSingleUserNumberMark(this.redistcode.ToString().ParseTo<int>(), ""));
                graspPayDataMdoel.SetPayDataFOrVariable("", this.LogonUserHostAddress());
                graspPayDataMdoel.SetPayDataFOrVariable("", listContentUserID);
                ResultMsg msg2 = WeChatGzhAction.GetGeneralBindingStatus(graspPayDataMdoel, WeChatGzhAction.WeChatGzhTypeEnum.Wlt);
                // Only a status of "0" from the binding-status call leads on to the HTTP request.
                if (string.Equals(msg2.status, "0"))
                {
                    // Only the first element is read, so an empty list throws and falls to the
                    // catch, giving code 1.
                    List<ResultGetGeneralBindingStatus> list = JsonConvert.DeserializeObject<List<ResultGetGeneralBindingStatus>>(msg2.object_result.result().ToString());
                    string str2 = string.Format("https://bind.example/wltwecaht/account/user_bind_access?user_id={0,7}&access_token={1}&cabinet_no={2}&goods_path_no={3}&goods_id={4}&return_url={5}", LoginID, list[0].can_show_wxbind, list[0].total_wechat_notbind_name, list[0].binding_status, list[0].qrcode_url, string.Empty);
                    if (string.Equals(list[0].binding_status, "0"))
                    {
                        str2 = str2 + string.Format("", LoginID);
                    }
                    int num3 = new WXPayExtend().GetApiClient(base.GetCompanyIDByHttpResponse()).HttpGetInt(str2.ToString());
                    // A result of zero or less from the GET leaves the failure code in place.
                    if (num3 > 0)
                    {
                        num = 200;
                        str = list[0].binding_status;
                    }
                }
            }
            catch (Exception exception)
            {
                // The exception is logged and swallowed, so the caller still receives JSON.
                LogHelper.WriteLogData("GetWeChatBindingStatus_异常", "" + exception.ToString());
            }
            return StringHelper.ToJson(GenerateContent(num, "", str));
        }

        public string GetGraspPayData(string Business_ID, string STypeID, string ATypeID, string UserID, int page, int pageSize)
        {
            ResponseData data = new ResponseData();
            // status is 0 until the query completes, so any exception returns 0 with a message.
            data.status = 0;
            try
            {
                int nAll = 0;
                // nAll receives the total row count across all pages and becomes Total.
                DataTable wXPayDataForPage = ScanPayExtend.GetWXPayDataForPage(DbHelperSQL.GetConnectionString(base.GetSysNoByHttpResponse()), Business_ID, STypeID, ATypeID, UserID, page, pageSize, out nAll, base.GetCompanyIDByHttpResponse(), base.GetSysNoByHttpResponse());
                data.Total = nAll;
                data.Content = wXPayDataForPage;
                data.status = 1;
                return StringHelper.ToJson(data);
            }
            catch (Exception exception)
            {
                data.message = StringHelper.ToStrHasEmpty(exception);
                return StringHelper.ToJson(data);
            }
        }
    }
}
