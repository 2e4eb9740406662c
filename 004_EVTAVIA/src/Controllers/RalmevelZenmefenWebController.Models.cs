/*
 * Closes an audit state record for the "khtzt" module and holds the nested data classes that this
 * controller's actions bind, fill and serialize. The close action takes the result of
 * WebReqDataCheck and builds SQL text through clsSysComm.SqlActiveClose from the posted SAID
 * value, the current UserName and the module ID stored under "khtzt". It runs that text against
 * the connection named by UserTable() and returns the result object as JSON. The nested classes
 * hold only properties, constants and one constructor, and their properties are all strings,
 * objects or other nested models. Because they sit inside a partial class, code elsewhere reaches
 * them as members of RalmevelZenmefenWebController.
 */
using static EVTAVIA.Common;
using System;
using System.Web.UI.WebControls;
using DBUtility;
using System.Data.SqlClient;
using System.Drawing.Imaging;
using System.Reflection.Emit;
using System.Web.UI;

using System.Data.OleDb;
using System.IO.MemoryMappedFiles;
using System.Web.Mvc;
using Newtonsoft.Json;

namespace EVTAVIA.Controllers
{
    public partial class RalmevelZenmefenWebController : BaseController
    {

        /// <summary>
        /// 关闭看或通审核状态
        /// </summary>
        [AcceptVerbs(HttpVerbs.Get | HttpVerbs.Post)]
        public string CloseZENMEFENAuditState()
        {
            // WR starts as whatever the request check produced, and the catch branch returns it
            // unchanged, so any failure below reports that initial state rather than the success
            // values.
            WebResResult WR = WebReqDataCheck();
            string WResult = string.Empty;
            try
            {
                // SqlActiveClose only returns SQL text; nothing in the database changes until
                // ExecuteBySql runs it on the next lines.
                WResult = new clsSysComm().SqlActiveClose(ComResult.FormGetFormValue("SAID"), UserName, ConfigData.moduleID["khtzt"]);
                // The context is disposed as soon as the single statement has run, before the
                // response object is touched.
                using (DbContext DB = new DBUtility.DbContext(UserTable()))
                {
                    DB.ExecuteBySql(WResult);
                }
                // These success fields are set only after ExecuteBySql returns without throwing,
                // so ResCode 0 in the reply means the statement ran.
                WR.ResMessage = "操作成功";
                WR.ResCode = 0;
                return JsonConvert.SerializeObject(WR);
            }
            catch (Exception)
            {
                // The exception itself is discarded, and the caller sees only the fields
                // WebReqDataCheck set.
                return JsonConvert.SerializeObject(WR);
            }
        }

        /// <summary>
        /// Carries two parallel sets of reply fields, ResCode/ResMessage and Code/Message, plus
        /// ResData and State, all as strings.
        /// </summary>
        public class ResultCode
        {
            public string ResCode { get; set; }
            public string ResMessage { get; set; }
            public string ResData { get; set; }
            public string Code { get; set; }
            public string Message { get; set; }
            public string State { get; set; }

            /// <summary>
            /// The constants come in pairs with equal values: 成功 and OK are both 0, and Error and
            /// 异常错误 are both 1, so either name matches the same code.
            /// </summary>
            public const int 成功 = 0;
            public const int OK = 0;
            public const int Error = 1;
            public const int 异常错误 = 1;
            public const int 缺少必要参数 = 2;
            public const int 绑定账户已存在 = 3;
            public const int 微信公众帐号验证中 = 4;
            public const int 修改账户 = 5;

            /// <summary>
            /// The empty constructor leaves every property null, which lets a serializer create the
            /// object and fill it field by field.
            /// </summary>
            public ResultCode() { }

            /// <summary>
            /// For example, new ResultCode(2, "a", "b") gives ResCode "2", Code "2", Message "a"
            /// and ResMessage "b", while ResData and State stay null; note the error text lands in
            /// Message and the message text in ResMessage.
            /// </summary>
            public ResultCode(int code, string error, string message)
            {
                ResCode = code.ToString();
                Code = ResCode;
                Message = error;
                ResMessage = message;
            }
        }

        public class ResModel
        {
            public string Method { get; set; }
            public string ReqData { get; set; }
            public string Data { get; set; }
        }

        /// <summary>
        /// Data is typed object, so any payload can be attached, and its serialized form follows
        /// whatever runtime type is stored there.
        /// </summary>
        public class ZENMEFENSysData
        {
            public string TeamNum { get; set; }
            public string TeamName { get; set; }
            public object Data { get; set; }
        }

        public class SaveSetWechatConfigModel
        {
            public string WeChatWebUrl { get; set; }
            public string WeChatAppID { get; set; }
            public string UseZmRalmevelWeChatAppID { get; set; }
            public string WeChatAppSecret { get; set; }
            public string PCMacAddress { get; set; }
            public string RegisterEndTime { get; set; }
            public string RegisterStatus { get; set; }
            public string ServerIP { get; set; }
            public string WeChatAppKey { get; set; }
            public string WeChatAppToken { get; set; }
            public string WeChatAppUri { get; set; }
        }

        /// <summary>
        /// UserTeam and StypeID get their defaults at construction, and a deserialized instance
        /// keeps them unless the incoming data sets those fields.
        /// </summary>
        public class ZENMEFENUserModel
        {
            public string UserTeam { get; set; } = "ralmevel365";

            public string StypeID { get; set; } = "106";

            public string Type { get; set; }
            public string SysID { get; set; }
            public string BTypeID { get; set; }
            public string BtypeName { get; set; }
            public string Mobile { get; set; }
            public string PassWord { get; set; }
            public string Person { get; set; }
            public string GraspETypeID { get; set; }
            public string GraspUserID { get; set; }
            public string GraspKTypeID { get; set; }
            public string PriceRule { get; set; }
            public string PriceType { get; set; }
            public string SettlementWay { get; set; }

        }

        public class WeChatZENMEFENUserModel
        {
            public string Type { get; set; }
            public string CodeNumber { get; set; }
            public string ZTCode { get; set; }
            public string ZTDBName { get; set; }
            public string Mobile { get; set; }
            public string Person { get; set; }
            public string PassWord { get; set; }
            public string ZENMEFENUserID { get; set; }
            public string WeChatAppID { get; set; }
        }

        /// <summary>
        /// The lowercase label and value names serialize under exactly those names, which suits
        /// label/value pair lists.
        /// </summary>
        public class GjpEdition
        {
            public string label { get; set; }
            public string value { get; set; }
        }

        /// <summary>
        /// ServerData and AccountData bind to typed models, while PCInfo and PCZT are plain
        /// objects; when Newtonsoft.Json fills them from JSON they hold JSON token objects rather
        /// than typed models.
        /// </summary>
        public class UploadServerInfoModel
        {
            public WeChatPCInfoModel ServerData { get; set; }
            public WeChatPCZTModel AccountData { get; set; }
            public object PCInfo { get; set; }
            public object PCZT { get; set; }
        }

        /// <summary>
        /// Every field is a string, including flags, ports and end times, so any parsing or
        /// validation is left to the code that reads them.
        /// </summary>
        public class WeChatPCInfoModel
        {
            public string Type { get; set; }
            public string WeChatAppID { get; set; }
            public string WeChatAppSecret { get; set; }
            public string UseZmRalmevelWeChatAppID { get; set; }
            public string OldCodeNumber { get; set; }
            public string CodeNumber { get; set; }
            public string WebUrl { get; set; }
            public string Virtual { get; set; }
            public string WebPort { get; set; }
            public string Compary { get; set; }
            public string Industry { get; set; }
            public string Area { get; set; }
            public string Person { get; set; }
            public string Mobile { get; set; }
            public string Version { get; set; }
            public string State { get; set; }
            public string IsStop { get; set; }
            public string Deleted { get; set; }
            public string HasBuy { get; set; }
            public string ImageUrl { get; set; }
            public string IsLimit { get; set; }
            public string LoginPCMac { get; set; }
            public string PCMACaddress { get; set; }
            public string RegisterEndTime { get; set; }
            public string RegisterStatus { get; set; }
            public string SerBigVer { get; set; }
            public string ServerIP { get; set; }
            public string ServiceEndTIme { get; set; }
            public string WechatAccount { get; set; }
            public string WochatVer { get; set; }
        }
        /// <summary>
        /// Shares Type, CodeNumber and ZTDBName with WeChatZENMEFENUserModel, so the same values
        /// can be copied field by field between the two.
        /// </summary>
        public class WeChatPCZTModel
        {
            public string Type { get; set; }
            public string CodeNumber { get; set; }
            public string ZTCode { get; set; }
            public string ZTName { get; set; }
            public string ZTDBName { get; set; }
            public string EditionName { get; set; }
            public string State { get; set; }
            public string Deleted { get; set; }
            public string ConnectionKey { get; set; }
            public string Courier { get; set; }
            public string DesCode { get; set; }
            public string Dispatcher { get; set; }
            public string LoginCode { get; set; }
            public string LoginMessage { get; set; }
            public string LoginPCMac { get; set; }
            public string LoginState { get; set; }
            public string Person { get; set; }
            public string RegisterStatus { get; set; }
            public string RegisterTime { get; set; }
            public string Sender { get; set; }
            public string SubNumber { get; set; }
            public string WechatID { get; set; }
            public string WechatNickName { get; set; }
            public string WechatVersion { get; set; }
            public string istate { get; set; }
        }

        /// <summary>
        /// All fields are strings, including amounts, type codes and flags such as UseWeChatPay and
        /// isAccessCash.
        /// </summary>
        public class SaveZenmefenPaySetModel
        {
            public string PayAccountID { get; set; }
            public string PayAccountName { get; set; }
            public string Business_ID { get; set; }
            public string ServiceChargeType { get; set; }
            public string ServiceCharge { get; set; }
            public string GraspATypeID { get; set; }
            public string Account { get; set; }
            public string BankID { get; set; }
            public string BankUserID { get; set; }
            public string ExecSql { get; set; }
            public string UseWeChatPay { get; set; }
            public string isAccessCash { get; set; }
        }
    }
}
