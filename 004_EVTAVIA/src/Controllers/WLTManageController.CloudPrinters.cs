/*
 * Controller actions that query a cloud printing service for the user's printers and, using a team
 * identifier kept in a cookie, for the team's printers and users, answering with JSON. Each action
 * first calls A_Helper.CheckUserHadLogin and redirects to the login action when it returns true.
 * GetCloudPrinter posts a signed form, built from the openid and access_token cookies, to the
 * shared CloudPrint base address, and resends the request once when the service answers -1073. The
 * team actions pass the cookie value to helpers and turn their results into DataTables before
 * serializing. Exceptions are caught and returned as JSON.
 */
using System;
using System.Text;
using System.Web.Mvc;
using DBUtility.Common;
using System.Data;
using System.Web;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.Serialization.Json;
using Newtonsoft.Json;
using static EVTAVIA.Controllers.RALMEVELManageController;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {

        /// <summary>
        /// 获取云打印机列表
        /// </summary>
        /// <returns></returns>
        public ActionResult GetCloudPrinter()
        {
            // CloudPrint is shared state that is filled from WLTServiceUrl only while it is null
            // or empty, so a value set earlier is kept.
            if (string.IsNullOrEmpty(CloudPrint))
            {
                CloudPrint = WLTServiceUrl.YunDaYinURL;
            }

            if (A_Helper.CheckUserHadLogin(this))
            {
                return RedirectToAction(CustomerPageAction.Login, CustomerPageAction.A_Default);
            }
            try
            {
                // A missing cookie makes .Value throw, and the catch block below turns that into a
                // JSON error.
                string openid = Request.Cookies["openid"].Value;
                string access_token = Request.Cookies["access_token"].Value;
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(CloudPrint + "/printer/list");

                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                // This value is replaced once the signed body's length is known, because
                // ContentLength must match the bytes written.
                request.ContentLength = 0;
                request.ServicePoint.Expect100Continue = false;

                addParam(request, openid, access_token);

                var dic = ToDictionary(openid, access_token);
                // CalcSign turns the openid and access_token pair into the form-encoded body, and
                // those are the bytes sent below.
                string url = CalcSign(dic);
                byte[] formData = UTF8Encoding.UTF8.GetBytes(url);
                request.ContentLength = formData.Length;

                using (Stream post = request.GetRequestStream())
                {
                    post.Write(formData, 0, formData.Length);
                }
                // The POST is only sent when GetResponse is called, after the request stream has
                // been closed.
                HttpWebResponse resp = (HttpWebResponse)request.GetResponse();

                //读取返回消息  
                StreamReader responseReader = new StreamReader(resp.GetResponseStream(), Encoding.GetEncoding("utf-8"));
                var result = (ResultModel)JsonConvert.DeserializeObject(responseReader.ReadToEnd(), typeof(ResultModel));
                // When the code is -1073, the first response is closed and a fresh request is
                // built. It is sent with no body, and its outcome is final.
                if (result.ret == -1073)
                {
                    resp.Close();

                    request = (HttpWebRequest)WebRequest.Create(CloudPrint + "/printer/list");
                    request.Method = "POST";
                    request.ContentType = "application/x-www-form-urlencoded";
                    request.ContentLength = 0;
                    request.ServicePoint.Expect100Continue = false;
                    addParam(request, openid, access_token);
                    resp = (HttpWebResponse)request.GetResponse();
                    //读取返回消息  
                    responseReader = new StreamReader(resp.GetResponseStream(), Encoding.GetEncoding("utf-8"));
                    result = (ResultModel)JsonConvert.DeserializeObject(responseReader.ReadToEnd(), typeof(ResultModel));
                    if (result.ret == 0)
                    {
                        // On the retry path a success returns the whole result model, not the
                        // single-printer string built below.
                        return Json(DataToJson.ModelToJson(result));
                    }
                    else
                    {
                        return Json(result.msg);
                    }
                }
                else if (result.ret == 0)
                {
                    string message = string.Empty;
                    // Only the first printer is reported, as "name|place|id". An empty list yields
                    // an empty string.
                    if (result.printerList.Count > 0)
                    {
                        message = result.printerList[0].name + "|" + result.printerList[0].place + "|" + result.printerList[0].id;
                    }
                    return Json(message);
                }
                // Any other code returns the service's message text.
                return Json(result.msg);
            }
            catch (Exception ex)
            {
                return Json(ex.ToJson());
            }
        }

        /// <summary>
        /// 根据云打印团队标示获取打印机列表
        /// </summary>
        /// <returns></returns>
        public ActionResult GetCloudPrintTeamPrinterWithTeamID()
        {
            if (A_Helper.CheckUserHadLogin(this))
            {
                return RedirectToAction(CustomerPageAction.Login, CustomerPageAction.A_Default);
            }
            try
            {
                // An empty team cookie gives a plain message instead of a service call.
                if (!string.IsNullOrEmpty(Request.Cookies["CloudPrintTeamID"].Value))
                {

                    // The helper's result is reshaped into a DataTable so DataToJson.ToJson can
                    // serialize it as rows.
                    DataTable dt = ToPrinterTable(GetAllCloudPrinterWithTeamID(WLTServiceUrl.PrintListByTeamID, Request.Cookies["CloudPrintTeamID"].Value, "50"));
                    return Json(DataToJson.ToJson(dt));
                }
                return Json("该用户没有云打印团队！");
            }
            catch (Exception ex)
            {
                return Json(ex.ToJson());
            }
        }


        /// <summary>
        /// 根据云打印团队标示获取用户列表
        /// </summary>
        /// <returns></returns>
        public ActionResult GetCloudPrintTeamUserWithTeamID()
        {
            if (A_Helper.CheckUserHadLogin(this))
            {
                return RedirectToAction(CustomerPageAction.Login, CustomerPageAction.A_Default);
            }
            try
            {
                if (!string.IsNullOrEmpty(Request.Cookies["CloudPrintTeamID"].Value))
                {

                    // This mirrors the printer lookup but uses the user-list address and its own
                    // table conversion.
                    DataTable dt = ToCloudPrintTeamUserTable(GetCloudPrintTeamUserWithTeamID(WLTServiceUrl.QueryUserListByTeamID, Request.Cookies["CloudPrintTeamID"].Value, "50"));
                    return Json(DataToJson.ToJson(dt));
                }
                return Json("该用户没有云打印团队！");
            }
            catch (Exception ex)
            {
                return Json(ex.ToJson());
            }
        }
    }

}
