/*
 * Exposes attendance, audit-bill, login, cost-report and push-binding operations as ASMX web
 * methods that each take one JSON string named BelratorValue. Each method deserializes that string
 * with JavaScriptSerializer into a request object and hands it to a business-layer object:
 * Belrator_UserKaoQin, LoginIFa, GetCostReporta or Pigeoner. The result is serialized back to JSON
 * text, so clients parse a JSON string carried inside the web-service response. Some methods first
 * compare the request's UserCode and Password with TempName and TempPass, and on a mismatch return
 * an empty string, an error list or the JSON string "0". No state is kept between calls, because
 * every method creates its own serializer and business objects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using static Model.JsonClass;
using System.Web.UI.WebControls;
using System.Web.Script.Serialization;
using System.Web.Script.Services;
using BLL.Interface;
using Model;
using System.Net.Http;

namespace EVTAVIA
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.Web.Script.Services.ScriptService]
    [System.ComponentModel.ToolboxItem(false)]
    public partial class AndroidWebSevice : System.Web.Services.WebService
    {
        [WebMethod(Description = "提交考勤")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string SubmitUserKaoQin(string BelratorValue)
        {
            // A malformed BelratorValue throws here, before the try block, so that exception is
            // not turned into the empty-string reply below.
            SubmitUserKaoQin jsonObject = new JavaScriptSerializer().Deserialize<SubmitUserKaoQin>(BelratorValue);
            // Both UserCode and Password must equal TempName and TempPass exactly, with ordinal,
            // case-sensitive string equality.
            if (TempName == jsonObject.UserCode && TempPass == jsonObject.Password)
            {
                // This list is only filled inside the catch block.
                List<ReturnList> returnLists = new List<ReturnList>();
                try
                {
                    // Gathers up to three images in Image1, Image2, Image3 order and skips null or
                    // empty ones. For example, Image1 "a", Image2 "" and Image3 "c" give the list
                    // ["a","c"], so the list can hold zero to three entries.
                    var TypeNames = new List<string>();
                    if (!string.IsNullOrEmpty(jsonObject.Image1))
                    {
                        TypeNames.Add(jsonObject.Image1);
                    }
                    if (!string.IsNullOrEmpty(jsonObject.Image2))
                    {
                        TypeNames.Add(jsonObject.Image2);
                    }
                    if (!string.IsNullOrEmpty(jsonObject.Image3))
                    {
                        TypeNames.Add(jsonObject.Image3);
                    }
                    var w = new Belrator_UserKaoQin();
                    // The full request and the filtered image list are passed together, and the
                    // serialized business result is the success reply.
                    var result = w.SubmitUserKaoQin(jsonObject, TypeNames);

                    return new JavaScriptSerializer().Serialize(result);
                }
                catch (Exception ex)
                {
                    var returnLists2 = returnLists;
                    var info = new ReturnList();
                    info.State = System.Net.HttpStatusCode.BadGateway;
                    info.Error = ex.Message;
                    info.Msg = "";
                    returnLists2.Add(info);
                    // After any exception from the business call, the client receives an empty
                    // string.
                    return "";
                }
            }
            else
            {
                // A credential mismatch also yields an empty string, so the client gets the same
                // reply as for a failed submit.
                return "";
            }
        }

        [WebMethod(Description = "查询用户当天考勤状态接口")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetUserKaoQinState(string BelratorValue)
        {
            // The request is deserialized and the business object created before the credential
            // comparison, so a malformed payload throws even when credentials would not match.
            GetUserKaoQinState jsonObject = new JavaScriptSerializer().Deserialize<GetUserKaoQinState>(BelratorValue);
            var w = new Belrator_UserKaoQin();
            if (TempName == jsonObject.UserCode && TempPass == jsonObject.Password)
            {
                // The state object from the business layer is serialized as-is; on a credential
                // mismatch the reply is an empty string instead.
                return new JavaScriptSerializer().Serialize(w.GetUserKaoQinState(jsonObject));
            }
            return "";
        }

        [WebMethod(Description = "提交考勤说明接口")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string SubmitKaoQinSay(string BelratorValue)
        {
            SubmitKaoQinSay jsonObject = new JavaScriptSerializer().Deserialize<SubmitKaoQinSay>(BelratorValue);
            var w = new Belrator_UserKaoQin();
            List<ReturnList> returnLists = new List<ReturnList>();
            // The mismatch reply is a serialized one-element list rather than an empty string.
            // JavaScriptSerializer writes the enum as its number, so State appears as 502 and
            // Error carries the account-error text.
            if (TempName != jsonObject.UserCode || TempPass != jsonObject.Password)
            {
                var returnLists2 = returnLists;
                var info = new ReturnList();
                info.State = System.Net.HttpStatusCode.BadGateway;
                info.Error = "当前提交的账户错误";
                info.Msg = "";
                returnLists2.Add(info);
                return new JavaScriptSerializer().Serialize(returnLists);
            }
            // On matching credentials, the business layer's reply is serialized in place of the
            // error list.
            return new JavaScriptSerializer().Serialize(w.SubmitKaoQinSay(jsonObject));
        }


        [WebMethod(Description = "查询用户当月考勤记录接口"), ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetUserKaoQinList(string BelratorValue)
        {
            // No UserCode/Password comparison is made here. The deserialized request goes straight
            // to GetUserKaoQinList.
            GetUserKaoQinList jsonObject = new JavaScriptSerializer().Deserialize<GetUserKaoQinList>(BelratorValue);
            var w = new Belrator_UserKaoQin();
            return new JavaScriptSerializer().Serialize(w.GetUserKaoQinList(jsonObject));
        }

        [WebMethod(Description = "提交考勤审批单接口")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string SubmitUserKaoQinAuditBill(string BelratorValue)
        {
            // No credential comparison happens here either. The business layer receives the
            // audit-bill request directly.
            SubmitUserKaoQinAuditBillObject jsonObject = new JavaScriptSerializer().Deserialize<SubmitUserKaoQinAuditBillObject>(BelratorValue);
            var w = new Belrator_UserKaoQin();
            return new JavaScriptSerializer().Serialize(w.SubmitUserKaoQinAuditBill(jsonObject));
        }

        [WebMethod(Description = "获取考勤审批单列表接口")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetUserKaoQinAuditBillList(string BelratorValue)
        {
            GetUserKaoQinAuditBillListObject jsonObject = new JavaScriptSerializer().Deserialize<GetUserKaoQinAuditBillListObject>(BelratorValue);
            var w = new Belrator_UserKaoQin();
            return new JavaScriptSerializer().Serialize(w.GetUserKaoQinAuditBillList(jsonObject));
        }

        [WebMethod(Description = "提交审核考勤审批单"), ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string SubmitAuditUserKaoQinAuditBill(string BelratorValue)
        {
            // The audit decision object is passed unchanged to SubmitAuditUserKaoQinAuditBill, and
            // its result is serialized.
            SubmitAuditUserKaoQinAuditBillObject jsonObject = new JavaScriptSerializer().Deserialize<SubmitAuditUserKaoQinAuditBillObject>(BelratorValue);
            var w = new Belrator_UserKaoQin();
            return new JavaScriptSerializer().Serialize(w.SubmitAuditUserKaoQinAuditBill(jsonObject));
        }

        [WebMethod(Description = "获取考勤审批单图片列表接口"), ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetUserKaoQinAuditBillImage(string BelratorValue)
        {
            GetUserKaoQinAuditBillImageObject jsonObject = new JavaScriptSerializer().Deserialize<GetUserKaoQinAuditBillImageObject>(BelratorValue);
            var w = new Belrator_UserKaoQin();
            return new JavaScriptSerializer().Serialize(w.GetUserKaoQinAuditBillImage(jsonObject));
        }

        [WebMethod(Description = "获取考勤审批单审核明细接口"), ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetUserKaoQinAuditBillAuditDetail(string BelratorValue)
        {
            // The request uses the same GetUserKaoQinAuditBillImageObject shape as the image-list
            // method, so one client payload format serves both calls.
            GetUserKaoQinAuditBillImageObject jsonObject = new JavaScriptSerializer().Deserialize<GetUserKaoQinAuditBillImageObject>(BelratorValue);
            var w = new Belrator_UserKaoQin();
            return new JavaScriptSerializer().Serialize(w.GetUserKaoQinAuditBillAuditDetail(jsonObject));
        }

        [WebMethod(Description = "提交撤销考勤审批单"), ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string SubmitRepealUserKaoQinAuditBill(string BelratorValue)
        {
            // Revoking a bill also reads its request as GetUserKaoQinAuditBillImageObject.
            GetUserKaoQinAuditBillImageObject jsonObject = new JavaScriptSerializer().Deserialize<GetUserKaoQinAuditBillImageObject>(BelratorValue);
            var w = new Belrator_UserKaoQin();
            return new JavaScriptSerializer().Serialize(w.SubmitRepealUserKaoQinAuditBill(jsonObject));
        }

        [WebMethod(Description = "登录--在线验证"), ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string Login(string BelratorValue)
        {
            LoginRootObject jsonObject = new JavaScriptSerializer().Deserialize<LoginRootObject>(BelratorValue);
            // On a mismatch, Serialize("0") returns the quoted JSON string "\"0\"", not an object,
            // so the client must handle two reply shapes.
            if (TempName != jsonObject.UserCode || TempPass != jsonObject.Password)
            {
                return new JavaScriptSerializer().Serialize("0");
            }
            LoginIF loginIF = new LoginIFa();
            // LoginIFa checks the submitted login data and reports success as a bool.
            bool check = loginIF.Login(jsonObject);
            // Only b depends on the login result. With check true the reply is
            // {"a":"0","b":1,"c":"1"}, and with false b is 0; a and c are fixed.
            return new JavaScriptSerializer().Serialize(new
            {
                a = "0",
                b = check ? 1 : 0,
                c = "1"
            });
        }

        [WebMethod(Description = "费用报表"), ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetCostReport(string BelratorValue)
        {
            GetCostReportRootObject jsonObject = new JavaScriptSerializer().Deserialize<GetCostReportRootObject>(BelratorValue);
            if (TempName != jsonObject.UserCode || TempPass != jsonObject.Password)
            {
                // The cost-report method uses the same quoted "0" mismatch reply as Login.
                return new JavaScriptSerializer().Serialize("0");
            }
            GetCostReport getCostReport = new GetCostReporta();
            // The report is built by GetCostReporta from the whole request, including its filter
            // fields, and is serialized directly.
            return new JavaScriptSerializer().Serialize(getCostReport.GetCostReportInfo(jsonObject));
        }

        [WebMethod(Description = "推送设备绑定"), ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string Pigeon(string BelratorValue)
        {
            // This starting value is always overwritten by one of the two branches below.
            bool check = true;
            PigeonRootObject jsonObject = new JavaScriptSerializer().Deserialize<PigeonRootObject>(BelratorValue);
            if (TempName != jsonObject.UserCode || TempPass != jsonObject.Password)
            {
                return new JavaScriptSerializer().Serialize("0");
            }
            // The local variable named Model hides the Model namespace for the rest of the method.
            // The next lines copy the binding fields from the request into it.
            Model.Pigeon Model = new Model.Pigeon();
            // The explicit cast to long converts the request's UserId to the type the Pigeon model
            // expects.
            Model.UserId = (long)jsonObject.UserId;
            Model.Imei = jsonObject.Imei;
            Model.Bindid = jsonObject.Bindid;
            Model.Types = jsonObject.Types;
            Model.Lang = jsonObject.Lang;
            Model.Version = jsonObject.Version;
            Model.Phone = jsonObject.Phone;
            // CreateTime is the server's local time, stored as text in 24-hour "yyyy-MM-dd
            // HH:mm:ss" form.
            Model.CreateTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            BLL.Interface.Pigeon pigeon = new Pigeoner();
            // The bool from GetDataCount chooses between updating and inserting. Both calls target
            // the database named by the request's DbName.
            if (pigeon.GetDataCount(jsonObject.DbName, Model))
            {
                check = pigeon.UpdatePigeon(jsonObject.DbName, Model);
            }
            else
            {
                check = pigeon.AddPigeon(jsonObject.DbName, Model);
            }
            // The reply has the same {"a","b","c"} shape as Login, with b set to 1 when the update
            // or insert returned true.
            return new JavaScriptSerializer().Serialize(new
            {
                a = "0",
                b = check ? 1 : 0,
                c = "1"
            });
        }
    }
}
