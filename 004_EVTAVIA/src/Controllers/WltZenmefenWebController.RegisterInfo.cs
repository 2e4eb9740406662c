/*
 * Serves a back-office page for WeChat account settings through three actions that share only
 * controller properties such as the robot identifier. GetRegisterInfo runs a query through the
 * robot's database helper and rewrites two columns of each row before returning the table as JSON.
 * GetLoginData fetches one page of PC login records and reports success or failure with an error
 * number and message. SaveSetWechatConfigToServe builds PC-info and PC-state models from the
 * request, the robot identifier and a database lookup, then serializes them and hands them to
 * ConvertWLTMessage.
 */
using DBUtility;
using Model;
using Newtonsoft.Json;
using Singletons;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.Mvc;
using static EVTAVIA.Controllers.RalmevelZenmefenWebController;

namespace EVTAVIA.Controllers
{
    /// <summary>
    /// 微拓客后台微信号设置
    /// </summary>
    public partial class WltZenmefenWebController : BaseController
    {
        #region （微拓客后台）获取微信号相关信息

        public string GetRegisterInfo()
        {
            // The argument array holds only nulls, so string.Format fills any placeholders in the
            // template with empty text.
            string sql = string.Format(StringTable.Get(540539), new object[IntConstants.Get(102576)]);
            DataTable result = ConfigDALWeChat.Instance.GetDbHelper(this.WLTWebRobot).ExecuteDataSet(sql).Tables[IntConstants.Get(102580)];
            // Walks the rows by hand and disposes the enumerator in finally, just as foreach
            // would. Changing cell values in place is allowed because no rows are added or removed
            // during the walk.
            IEnumerator enumerator = result.Rows.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    DataRow dataRow = (DataRow)enumerator.Current;
                    // Each cell is read as text, converted with the same second argument for both
                    // columns, and written back to its own column, so the column type must accept
                    // the converted value.
                    dataRow[StringTable.Get(206354)] = CommDAL.ConverDrpData(dataRow[StringTable.Get(206354)].ToString(), StringTable.Get(538858));
                    dataRow[StringTable.Get(206373)] = CommDAL.ConverDrpData(dataRow[StringTable.Get(206373)].ToString(), StringTable.Get(538858));
                }
            }
            finally
            {
                IDisposable disposable;
                if ((disposable = (enumerator as IDisposable)) != null)
                {
                    disposable.Dispose();
                }
            }
            // Json.NET writes the DataTable as an array of row objects. The success value and the
            // empty message are the same on every call; any query failure throws instead of
            // reaching here.
            return JsonConvert.SerializeObject(new
            {
                success = IntConstants.Get(102584),
                message = "",
                data = result
            });
        }

        public string GetLoginData(string searchUserName, int page, int pageSize)
        {
            // errorNo changes from its initial value only after the query returns without
            // throwing. On failure, error holds the exception text, data stays an empty table and
            // totalCount keeps its initial value.
            int errorNo = IntConstants.Get(102588);
            string error = "";
            DataTable dataTable = new DataTable();
            int totalCount = IntConstants.Get(102592);
            try
            {
                // totalCount is passed by ref so the callee can report the full record count
                // across all pages.
                dataTable = WLTConfigBll.GetPCLoginInfoPub(WLTPubClassExten.ConvertRegion(this.ConfigZENMEFEN), searchUserName, page, pageSize, ref totalCount, this.WLTWebRobot);
                errorNo = IntConstants.Get(102596);
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            return JsonConvert.SerializeObject(new
            {
                errorNo,
                error,
                data = dataTable,
                totalCount
            });
        }

        #endregion

        #region （微拓客后台）设置微信号

        /// <summary>
        /// 后台集团版 保存设置微信号
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public ResultCode SaveSetWechatConfigToServe(SaveSetWechatConfigModel data)
        {
            // This State survives only on the early-return and exception paths, because the
            // success path replaces retCode.
            ResultCode retCode = new ResultCode();
            retCode.State = StringTable.Get(79660);
            try
            {
                WeChatPCInfoModel wechatPCInfo = new WeChatPCInfoModel();
                WeChatPCZTModel weChatPCZT = new WeChatPCZTModel();
                UploadServerInfoModel uploadServer = new UploadServerInfoModel();
                string code = "";
                string message = "";
                string loginPCMac = this.GetWLTWebRobot("");
                wechatPCInfo.WechatAccount = StringTable.Get(79822);
                wechatPCInfo.SerBigVer = DBUtility.WLTVersion.serBigVer + StringTable.Get(541352) + "";
                wechatPCInfo.ImageUrl = this.ConnectionName;
                wechatPCInfo.HasBuy = StringTable.Get(79660);
                wechatPCInfo.ServiceEndTIme = StringTable.Get(79660);
                wechatPCInfo.IsLimit = StringTable.Get(79660);
                wechatPCInfo.RegisterEndTime = data.RegisterEndTime;
                string loginPCMacAddress = "";
                // PCMACaddress depends on the robot identifier. An empty identifier gives an empty
                // address. One specific identifier gives the formatted base MAC alone. Any other
                // identifier gives the base MAC, a separator and the identifier, formatted
                // together.
                if (string.IsNullOrEmpty(loginPCMac))
                {
                    wechatPCInfo.PCMACaddress = "";
                }
                else
                {
                    if (loginPCMac.Equals(StringTable.Get(514279)))
                    {
                        loginPCMacAddress = WLTPubClassExten.FormatMac(WLTPubClass.PCMACaddressZENMEFEN);
                    }
                    else
                    {
                        loginPCMacAddress = WLTPubClassExten.FormatMac(string.Concat(WLTPubClass.PCMACaddressZENMEFEN, StringTable.Get(82405), loginPCMac));
                    }
                    wechatPCInfo.PCMACaddress = loginPCMacAddress;
                }

                //登录电脑MAC地址
                if (data.PCMacAddress.Equals(StringTable.Get(83787)))
                {
                    wechatPCInfo.ServerIP = "";
                    wechatPCInfo.WochatVer = StringTable.Get(79822);
                    wechatPCInfo.RegisterStatus = "";
                    loginPCMacAddress = WLTPubClassExten.FormatMac(WLTPubClass.PCMACaddressZENMEFEN);
                }
                else
                {
                    // Without a server IP, the method returns before any database work.
                    if (string.IsNullOrEmpty(data.ServerIP))
                    {
                        retCode.Code = StringTable.Get(541123);
                        return retCode;
                    }
                    wechatPCInfo.ServerIP = data.ServerIP;
                    wechatPCInfo.WochatVer = StringTable.Get(79660);
                    wechatPCInfo.RegisterStatus = data.RegisterStatus;
                    loginPCMacAddress = WLTPubClassExten.FormatMac(string.Concat(WLTPubClass.PCMACaddressZENMEFEN, StringTable.Get(82405), data.ServerIP));
                }
                wechatPCInfo.LoginPCMac = loginPCMacAddress;

                // The using block closes the connection before the payload is built, even if the
                // lookup throws.
                using (DbContext db = WLTConfigBll.Instance.CreateSqlConnection(StringTable.Get(84748)))
                {
                    // The current WeChat account is placed between two template parts to form the
                    // lookup query, and formatting again uses a null-only argument array.
                    string sqlWechatInfo = string.Format(string.Concat(StringTable.Get(541355), this.CurrentWechatAccount, StringTable.Get(50588)), new object[IntConstants.Get(102612)]);
                    DataTable infoDT = db.ExecuteDataTable(sqlWechatInfo, null, null, null, (CommandType)IntConstants.Get(102616));
                    weChatPCZT.LoginCode = StringTable.Get(79822);
                    // The state fields are filled only when the lookup returns more rows than the
                    // threshold, and every field is read from a fixed row index. Otherwise PCZT
                    // carries only LoginCode.
                    if (infoDT.Rows.Count > IntConstants.Get(102620))
                    {
                        weChatPCZT.LoginPCMac = loginPCMacAddress;
                        weChatPCZT.WechatID = infoDT.Rows[IntConstants.Get(102624)][StringTable.Get(94281)].ToString();
                        weChatPCZT.WechatNickName = infoDT.Rows[IntConstants.Get(102628)][StringTable.Get(541597)].ToString();
                        weChatPCZT.WechatVersion = infoDT.Rows[IntConstants.Get(102632)][StringTable.Get(221302)].ToString();
                        weChatPCZT.LoginMessage = this.LoginUserName.ToString();
                        weChatPCZT.RegisterStatus = infoDT.Rows[IntConstants.Get(102636)][StringTable.Get(90719)].ToString();
                        weChatPCZT.RegisterTime = infoDT.Rows[IntConstants.Get(102640)][StringTable.Get(176382)].ToString();
                        weChatPCZT.LoginState = StringTable.Get(79660);
                    }
                }
                uploadServer.PCInfo = wechatPCInfo;
                uploadServer.PCZT = weChatPCZT;
                // ConvertWLTMessage receives a fixed code and the JSON payload, and its result
                // becomes the whole return value.
                code = StringTable.Get(541610);
                message = JsonConvert.SerializeObject(uploadServer);
                retCode = ConvertWLTMessage(code, message);
                return retCode;
            }
            catch (Exception ex)
            {
                // Any exception in the steps above, including from the lookup or serialization,
                // produces this code together with the exception message.
                retCode.Code = StringTable.Get(541643);
                retCode.Message = ex.Message;
                return retCode;
            }
        }
        #endregion
    }
}
