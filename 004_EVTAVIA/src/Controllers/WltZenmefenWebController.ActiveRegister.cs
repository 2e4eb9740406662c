/*
 * Handles an activation-registration request for the ZENMEFEN machine type. It records the caller
 * in T_REGISTERINFO, asks a remote SOAP service for the signed registration result and stores the
 * decrypted validity back in the same table. A config lookup chooses the first write and the
 * approval date, and the machine identity built from the client IP keys every later query and
 * comparison. Each outcome becomes a message string serialized as ResultCode JSON. A blank IP
 * returns 101, a stored and unexpired result returns 102, and all other results return 0.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Xml;
using Model;
using DBUtility;
using Newtonsoft.Json;

using WLTPubClass = DBUtility.WLTPubClass;
using JsonHelper = DBUtility.Common.JsonHelper;
using static EVTAVIA.Controllers.RalmevelZenmefenWebController;

namespace EVTAVIA.Controllers
{
	public partial class WltZenmefenWebController : BaseController
	{
        /// <summary>
        /// 激活注册信息传输接口
        /// </summary>
        /// <param name="EditionCode">版本号</param>
        /// <param name="RegTypeID">注册类型标识</param>
        /// <param name="DesCode">经销商编码</param>
        /// <param name="Company">客户单位名称</param>
        /// <param name="Person">客户单位联系人</param>
        /// <param name="Mobile">联系人手机号</param>
        /// <param name="ProName">省份</param>
        /// <param name="CityName">城市</param>
        /// <param name="PayType">付款方式</param>
        /// <returns>返回状态码Code与返回信息</returns>
        public string ActiveRegisterInfo(string EditionCode, string RegTypeID, string DesCode,
            string Company, string Person, string Mobile, string ProName, string CityName, string PayType)
        {
            string resultStr = "";
            string clientIP = WLTPubClass.getClientIP(this, "");
            try
            {
                // An IP that is blank after trimming is rejected as not whitelisted before any
                // database access.
                if (clientIP.Trim() == "")
                {
                    return JsonHelper.toJson(new ResultCode(101, "", "非白名单IP"));
                }
                string ApproveDate = "";
                bool isZhuKzb = false;
                // The row with ConfigID 1000 supplies both the switch for the first write and,
                // when its value is positive, the approval date.
                string strSql = @"select top 1 BusinessLogic from T_SYSCONFIG where ConfigID='1000'";
                DataTable dtConfig = SqlHelper.Query(clsConn.sqlConnstr, strSql).Tables[0];
                try
                {
                    // A config row switches the first write to an update keyed by dealer code.
                    // Without one, a row is inserted only when no ZENMEFEN row's CPUCode list already
                    // holds this identity.
                    if (dtConfig.Rows.Count > 0)
                    {
                        ApproveDate = dtConfig.Rows[0][0].ToString().Trim();
                        isZhuKzb = true;
                    }
                }
                finally
                {
                    if (dtConfig != null) dtConfig.Dispose();
                }

                // A config value that does not read as a positive number is replaced by
                // GetApproveDate(). isZhuKzb stays true in that case, so the dealer-code update
                // still runs, using the fetched date.
                if (StringHelper.toInt(ApproveDate) <= 0)
                {
                    ApproveDate = GetApproveDate();
                }

                string PCMAC = string.Empty;
                if (clientIP == "")
                {
                    PCMAC = WLTPubClass.PCMACaddressZENMEFEN.ToUpper();
                }
                else
                {
                    // The identity is the shared ZENMEFEN address string with a fixed token
                    // swapped for the client IP, upper-cased. This exact value is written as
                    // PCMACaddress, matched against CPUCode lists, sent to the remote service and
                    // compared with the decrypted reply, so all four must agree.
                    PCMAC = WLTPubClass.PCMACaddressZENMEFEN.Replace(@"7C587CFF58BC", clientIP).ToUpper();
                }

                SqlParameter[] parameters = {
					new SqlParameter("@PCMACaddress", SqlDbType.NVarChar),
					new SqlParameter("@ApproveDate", SqlDbType.VarChar),
					new SqlParameter("@DandHCode", SqlDbType.NVarChar),
					new SqlParameter("@Company", SqlDbType.VarChar),
					new SqlParameter("@Proname", SqlDbType.VarChar),
					new SqlParameter("@ciytname", SqlDbType.VarChar),
					new SqlParameter("@Person", SqlDbType.VarChar),
					new SqlParameter("@Mobile", SqlDbType.VarChar),
					new SqlParameter("@Email", SqlDbType.VarChar),
					new SqlParameter("@PayType", SqlDbType.VarChar),
					new SqlParameter("@RegTypeID", SqlDbType.VarChar),
					new SqlParameter("@EditionCode", SqlDbType.VarChar),
					new SqlParameter("@CreateTime", SqlDbType.VarChar)};

                parameters[0].Value = PCMAC;
                parameters[1].Value = ApproveDate;
                parameters[2].Value = DesCode;
                parameters[3].Value = Company;
                parameters[4].Value = ProName;
                parameters[5].Value = CityName;
                parameters[6].Value = Person;
                parameters[7].Value = Mobile;
                // Email is always stored empty, here and in the later write.
                parameters[8].Value = "";
                parameters[9].Value = PayType;
                parameters[10].Value = RegTypeID;
                parameters[11].Value = EditionCode;
                parameters[12].Value = DateTime.Now;

                // CPUCode holds a comma-separated list. Wrapping it and the identity in commas
                // makes LIKE match whole entries only: 'AB,CD' becomes ',AB,CD,', which matches
                // '%,CD,%' but not '%,C,%'.
                string upSql = isZhuKzb ?
                    @"update T_REGISTERINFO set [PCMACaddress]=@PCMACaddress,[ApproveDate] = @ApproveDate where mactype='ZENMEFEN' and DandHCode=@DandHCode" :
                    @"if not exists(select 1 from T_REGISTERINFO where mactype='ZENMEFEN' and ',' 
                         + CPUCode + ',' like ('%,' + @PCMACaddress + ',%')) 
                     begin 
                         INSERT INTO T_REGISTERINFO(PCMACaddress,ApproveDate,DandHCode,Company, Proname, ciytname, Person,Mobile,Email,PayType,RegTypeID,EditionCode,CreateTime,mactype) 
                         values(@PCMACaddress,@ApproveDate,@DandHCode,@Company, @Proname,@ciytname, @Person, @Mobile, @Email, @PayType, @RegTypeID, @EditionCode, @CreateTime,'ZENMEFEN')  
                     end
                     ;select top 1 ActivationNum from T_REGISTERINFO where mactype='ZENMEFEN' 
                         and ','+CPUCode+',' like ('%,' + @PCMACaddress + ',%') 
                 ";

                int intResult = SqlHelper.ExecuteSql(clsConn.sqlConnstr, upSql, parameters);

                try
                {
                    Dictionary<string, object> dicParam = new Dictionary<string, object>();
                    dicParam.Add("PCMACaddress", PCMAC);
                    dicParam.Add("mactype", "ZENMEFEN");
                    // The remote lookup sends the same identity and machine type as the local row,
                    // so the reply describes this registration.
                    string url = addresszc + "/WebService.asmx";
                    XmlDocument doc = WebSvcCaller.QuerySoapWebService(url, "GetRegisterInfo", dicParam);
                    XmlNodeList nodeList = null;
                    XmlElement root = doc.DocumentElement;
                    nodeList = root.ChildNodes;
                    string jsonStr = string.Empty;
                    // The reply's JSON is rebuilt by joining the inner text of every child of the
                    // SOAP root in document order.
                    foreach (XmlNode node in nodeList)
                    {
                        jsonStr = jsonStr + node.InnerText;
                    }
                    RegisterReturnModel returnModel = (RegisterReturnModel)JsonConvert.DeserializeObject(jsonStr, typeof(RegisterReturnModel));
                    // Any Code other than "0" ends processing with the remote message as the
                    // result, and nothing more is written locally.
                    if (returnModel.Code.Trim() != "0")
                    {
                        resultStr = returnModel.Message;
                    }
                    else
                    {
                        try
                        {
                            // Data is read dynamically for a RegCode member, which is
                            // RSA-decrypted into a '|'-separated string. Its first three fields
                            // are the validity date, payment type and machine identity. A string
                            // with fewer than three fields throws and is handled below as a parse
                            // error.
                            string decryptStr = RSAHelper.Decrypt(((dynamic)returnModel.Data).RegCode);
                            string[] arr = decryptStr.Split(new char[] { '|' });
                            string valDate = arr[0];
                            string payType = arr[1];
                            // A reply for another machine is rejected before any local write.
                            if (PCMAC != arr[2].Trim())
                            {
                                resultStr = "机器标识不匹配";
                            }
                            else
                            {
                                parameters = new SqlParameter[] {
                                    new SqlParameter("@PCMACaddress", SqlDbType.NVarChar),
                                    new SqlParameter("@SynTime", SqlDbType.VarChar),
                                    new SqlParameter("@ValDate", SqlDbType.VarChar),
                                    new SqlParameter("@Email", SqlDbType.VarChar),
                                    new SqlParameter("@PayType", SqlDbType.VarChar),
                                    new SqlParameter("@ApproveDate", SqlDbType.VarChar)};

                                parameters[0].Value = PCMAC;
                                // SynTime is today's date at midnight and ValDate the returned
                                // date at midnight, both sent as text.
                                parameters[1].Value = DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00";
                                parameters[2].Value = valDate + " 00:00:00";
                                parameters[3].Value = "";
                                parameters[4].Value = payType;
                                parameters[5].Value = ApproveDate;

                                isZhuKzb = false;
                                // isZhuKzb is reused here to mean that a row whose CPUCode list
                                // holds this identity exists; its config meaning no longer
                                // applies.
                                strSql = @"select 1 from T_REGISTERINFO where mactype='ZENMEFEN' and ','+CPUCode+',' like ('%,' + @PCMACaddress + ',%')";
                                DataTable dtExists = SqlHelper.Query(clsConn.sqlConnstr, strSql, parameters).Tables[0];
                                try
                                {
                                    if (dtExists.Rows.Count > 0)
                                    {
                                        isZhuKzb = true;
                                    }
                                }
                                finally
                                {
                                    if (dtExists != null) dtExists.Dispose();
                                }

                                if (isZhuKzb)
                                {
                                    strSql = @"update T_REGISTERINFO set SynTime=@SynTime,ValDate=@ValDate,Email=@Email,PayType=@PayType 
                                     where mactype='ZENMEFEN' and ','+CPUCode+',' like ('%,' + @PCMACaddress + ',%')";
                                }
                                else
                                {
                                    // A new row carries only the identity, sync fields and machine
                                    // type, not the customer details.
                                    strSql = @"INSERT INTO T_REGISTERINFO(PCMACaddress,SynTime,ValDate,Email,PayType,mactype) 
                                     values(@PCMACaddress,@SynTime,@ValDate,@Email,@PayType,'ZENMEFEN')";
                                }
                                // The approval date is appended as a second statement in the same
                                // batch. It applies to every row whose CPUCode list contains the
                                // identity.
                                strSql = strSql + @";update T_REGISTERINFO set ApproveDate=@ApproveDate where mactype='ZENMEFEN' and ','+CPUCode+',' like ('%,' + @PCMACaddress + ',%')";
                                int intUpdate = SqlHelper.ExecuteSql(clsConn.sqlConnstr, strSql, parameters);
                                // This value marks a completed store and is mapped to code 102 at
                                // the end. It survives only if the expiry check below does not
                                // overwrite it.
                                resultStr = "kfyz:操作重复";

                                // Both dates are reduced to midnight so the span is in whole days.
                                // A validity date of yesterday gives -1 and counts as expired,
                                // while today gives 0 and passes.
                                DateTime now = DateTime.Parse(valDate);
                                DateTime dtValDate = DateTime.Parse(now.ToString("yyyy-MM-dd"));
                                now = DateTime.Now;
                                now = DateTime.Parse(now.ToShortDateString());
                                TimeSpan span = dtValDate - DateTime.Parse(now.ToString("yyyy-MM-dd"));
                                if ((int)span.TotalDays < 0)
                                {
                                    resultStr = "激活已过期";
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Decryption, splitting, database and date-parsing failures all land
                            // here. The detail goes only to the log, and the caller gets a generic
                            // message.
                            LogHelper.WriteLog("激活信息解析异常：" + ex.ToString());
                            resultStr = "激活出现异常";
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Failures in the SOAP call, reading the reply or JSON deserialization return
                    // the full exception text joined to the generic message.
                    resultStr = ex.ToString() + "激活出现异常";
                }
            }
            catch (Exception ex)
            {
                // Failures in the config query, the approval-date lookup or the first write also
                // return the exception text.
                resultStr = ex.ToString() + "激活出现异常";
            }

            if (resultStr == "kfyz:操作重复")
            {
                // Before returning 102, GetWxAccessToken is called with the duplicate-operation
                // text and GetLicense. The response is built from resultStr, not from that call's
                // result.
                ResultCode result = GetWxAccessToken("", "", "", "操作重复", "GetLicense");
                return JsonHelper.toJson(new ResultCode(102, "", resultStr));
            }

            // Every other outcome, including remote errors, identity mismatch, expiry and
            // exceptions, is returned with code 0 and resultStr as its message.
            return JsonHelper.toJson(new ResultCode(0, "", resultStr));
        }
    }
}
