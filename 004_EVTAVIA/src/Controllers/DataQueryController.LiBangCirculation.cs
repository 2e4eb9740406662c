/*
 * Controller actions for distribution-order queries, app-login statistics and trial-period checks,
 * each returning a JSON string built by SerializeHelper. Every action works from the per-request
 * value of SystemInformation.GetEncryptConn(Request), either opening a DbContext with it or
 * handing it, or a connection derived from it by CommonBLL.GetDbConn, to BLL and interface
 * classes. Most actions catch any exception and serialize a failure wrapper carrying ex.Message,
 * so the client receives a string rather than an HTTP error.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using DBUtility;
using BLL;
using Newtonsoft.Json;
using static Model.JsonClass;
using System.Security.Cryptography;
using System.Drawing.Imaging;
using NPOI.XSSF.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System.Data.SqlClient;
using Dapper;
using DBUtility.PhoneInterface;
using System.Net.Http;
using Microsoft.VisualBasic;

namespace EVTAVIA.Controllers
{
    public partial class DataQueryController : BaseController
    {                
        /// <summary>
        /// 适用于安卓(计数iPad)
        /// 新增获取配送单终端类型
        /// 1  安卓
        /// 2  苹果
        /// </summary>
        public string GetDispatchMode()
        {
            // The wrapper starts as a failure and is serialized only from the catch block.
            WebResResult result = new WebResResult();
            result.Code = GlobalConstant.AjaxResult_Failure;
            string xml = "";
            try
            {
                using (DbContext dbcontext = new DbContext(GlobalConstant.GetCommandTimeout, SystemInformation.GetEncryptConn(Request)))
                {
                    // Ordering by LoginTime descending with top 1 picks the Type of the current
                    // user's most recent app login.
                    string strSql = "select top 1 Type from sys_LoginApp where UserCode=@UserCode order by LoginTime desc".Parameter("@UserCode", SystemInformation.UserCode);
                    xml = dbcontext.ExecuteSingle<string>(string.Empty, strSql, null, null, null, CommandType.Text);
                }
                // On success the bare Type string is serialized, not the WebResResult wrapper, so
                // callers get a different JSON shape for success and failure.
                return SerializeHelper.Serialize(xml);
            }
            catch (Exception ex)
            {
                result.Code = GlobalConstant.AjaxResult_Failure;
                result.Message = ex.Message;
                return SerializeHelper.Serialize(result);
            }
        }

        /// <summary>
        /// 获取物联通理帮单据数据
        /// </summary>
        /// <param name="BeginDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="StypeID"></param>
        /// <param name="KtypeID"></param>
        /// <param name="BillState"></param>
        /// <param name="Givkback"></param>
        /// <param name="Receivable"></param>
        /// <param name="Page"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public string GetWltLiBangByCirculationData(string BeginDate, string EndDate, string StypeID, string KtypeID, string BillState, string Givkback, string Receivable, string CheckCompleted, string BillCode, int PageSize, int Page)
        {
            var responseData = new ResponseData();            
            try
            {
                int TotalCount = 0;                
                //取当前系统存在的销售机构编码用于筛选指定销售机构的配送单
                var OrgCode = CommonFun.ConvertListToString(BLL.CommonBLL.GetCurrentOrgCode(SystemInformation.GetEncryptConn(Request)),SystemInformation.GetEncryptConn(Request));
                // Arguments follow the BLL method's own order, which differs from this action's
                // signature (BillCode comes before Receivable, PageSize before Page); reordering
                // them here would silently swap filters. TotalCount is filled by the BLL through
                // ref.
                DataTable dtTemp = BLL.EvtaVia.BillQueryBLL.GetWltLiBangByCirculationData(BLL.CommonBLL.GetDbConn(SystemInformation.GetEncryptConn(Request)), BeginDate, EndDate, StypeID, KtypeID, BillState, Givkback, BillCode,Receivable,CheckCompleted, OrgCode, ref TotalCount, PageSize, Page, SystemInformation.GetEncryptConn(Request));
                responseData.Code = GlobalConstant.AjaxResult_Success;
                // Lowercase code carries the row total for paging, while uppercase Code carries
                // the success or failure status.
                responseData.code = TotalCount;
                responseData.data = dtTemp;
                return SerializeHelper.Serialize(responseData);
            }
            catch (Exception ex)
            {
                responseData.Code = GlobalConstant.AjaxResult_Failure;
                // Failure text goes into lowercase message on ResponseData, unlike the
                // WebResResult actions, which use Message.
                responseData.message = ex.Message;
                return SerializeHelper.Serialize(responseData);
            }
        }
        /// <summary>
        /// 根据单据编码获取物联通理帮单据数据
        /// </summary>
        /// <param name="BillCode"></param>
        /// <param name="Page"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public string GetLiBangBillByBillCode(string BillCode, int Page, int PageSize)
        {
            WebResResult result = new WebResResult();
            result.Code = GlobalConstant.AjaxResult_Failure;
            try
            {
                int totalCount = 0;
                // Page comes before PageSize here, the reverse of GetWltLiBangByCirculationData;
                // totalCount is filled through ref.
                DataTable dtTemp = BLL.EvtaVia.BillQueryBLL.GetLiBangBillByBillCode(BLL.CommonBLL.GetDbConn(SystemInformation.GetEncryptConn(Request)), BillCode, ref totalCount, Page, PageSize, SystemInformation.GetEncryptConn(Request));
                result.Data = dtTemp;
                result.Code = GlobalConstant.AjaxResult_Success;
                result.totalCount = totalCount;
                return SerializeHelper.Serialize(result);
            }
            catch (Exception ex)
            {
                result.Message = ex.Message;
                // Code keeps the failure value set before the try, and Data carries a fixed text
                // naming the bill code so the client can tell which bill failed.
                result.Data = "查询理帮数据失败:" + BillCode;
                return SerializeHelper.Serialize(result);
            }
        }

        /// <summary>
        /// 配送单补传重传
        /// </summary>
        /// <param name="BillID"></param>
        /// <param name="BillType"></param>
        /// <param name="BillCode"></param>
        /// <returns></returns>
        public string GetBillDispatchReport(string BillID, string BillType, string BillCode)
        {
            WebResResult result = new WebResResult();
            DataTable addData = new DataTable();
            result.Code = GlobalConstant.AjaxResult_Failure;
            try
            {
                Model.JsonClass.GetDispatchBillCourse retransData = new Model.JsonClass.GetDispatchBillCourse();
                retransData.DbConn = BLL.CommonBLL.GetDbConn(SystemInformation.GetEncryptConn(Request));
                // OrgCode is set to the GetEncryptConn value itself, the same value the other
                // actions use to build connections.
                retransData.OrgCode = SystemInformation.GetEncryptConn(Request);
                retransData.UserCode = SystemInformation.UserCode;
                retransData.BillID = BillID;
                retransData.BillType = BillType;
                // The phone-interface implementation is chosen from the tenant's database
                // connection, and GetDispatchBillCourse builds its result from the request object
                // filled above.
                var phoneInterface = BLL.CommonBLL.GetPhoneInterface(BLL.CommonBLL.GetDbConn(SystemInformation.GetEncryptConn(Request)));
                addData = phoneInterface.GetDispatchBillCourse(retransData);
                result.Data = addData;
                result.Code = GlobalConstant.AjaxResult_Success;
                return SerializeHelper.Serialize(result);                                
            }
            catch (Exception ex)
            {
                result.Message = ex.Message;
                // BillCode is used only here, to name the bill in the failure text.
                result.Data = "单据上传失败：" + BillCode;
                return SerializeHelper.Serialize(result);
            }
        }

        /// <summary>
        /// 获取不同APP登录用户数
        /// </summary>
        /// <param name="Type">
        /// 1    便捷APP(扫码)
        /// 2    便捷APP
        /// 3    PAD小程序
        /// 4    扫码小程序
        /// </param>
        /// <returns></returns>
        public string GetTotalCount(string Type)
        {
            WebResResult result = new WebResResult();
            result.Code = GlobalConstant.AjaxResult_Failure;
            string AppName = "", strWhere = "";
            try
            {
                using (DbContext dbcontext = new DbContext(GlobalConstant.GetCommandTimeout, SystemInformation.GetEncryptConn(Request)))
                {
                    // Types 1 and 3 add a Type condition equal to the app name, while 2 and 4
                    // filter on AppName only; for example Type "3" yields AppName='WXApplet' and
                    // (1=1 and Type='WXApplet' ).
                    if (Type == "1")
                    {
                        AppName = "AppBarCode";
                        strWhere = "and Type='" + AppName + "' ";
                    }
                    else if (Type == "2")
                    {
                        AppName = "AppAllFunction";
                    }
                    else if (Type == "3")
                    {
                        AppName = "WXApplet";
                        strWhere = "and Type='" + AppName + "' ";
                    }
                    else if (Type == "4")
                    {
                        AppName = "WXApplet";
                    }
                    // CONVERT style 23 formats today's server date as yyyy-mm-dd, so only logins
                    // whose FormatLoginTime matches today are counted, once per distinct UserCode.
                    // The 1=1 lets strWhere be either empty or begin with "and" without breaking
                    // the parentheses.
                    var sql = string.Format(@"select count(distinct UserCode) as TotalCount 
                                            from sys_LoginApp where FormatLoginTime=CONVERT(varchar(100), GETDATE(), 23) and AppName='{0}'
                                            and (1=1 {1})", AppName, strWhere);
                    // AppName and strWhere hold only the fixed literals set above, never the
                    // incoming Type text.
                    var TotalCount = dbcontext.ExecuteSingle<int>(string.Empty, sql, null, null, null, CommandType.Text);
                    result.Code = GlobalConstant.AjaxResult_Success;
                    result.Data = TotalCount;
                    // Returning inside the using block still disposes the DbContext.
                    return SerializeHelper.Serialize(result);
                }
            }
            catch (Exception ex)
            {
                result.Message = ex.Message;
                result.Code = GlobalConstant.AjaxResult_Failure;
                return SerializeHelper.Serialize(result);
            }
        }

        /// <summary>
        /// 获取试用期链接
        /// 2018-6-29 16:15:30
        /// </summary>
        /// <returns></returns>
        public string TrialPeriodExpired(string ProductCode)
        {
            var interFace = BLL.CommonBLL.GetInterfaceClass();
            // Unlike the other actions there is no try/catch, so any exception from the interface
            // reaches the MVC pipeline; the returned string is passed through unchanged.
            var result = interFace.WithinTheTrialPeriod(ProductCode, SystemInformation.GetEncryptConn(Request));
            return result;
        }
    }
}
