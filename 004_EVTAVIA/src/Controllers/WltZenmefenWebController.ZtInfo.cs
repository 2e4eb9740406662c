/*
 * Three controller actions deal with wholesale registration data. SaveBelratorZTInfo looks up a
 * member row in g_vipinfo by CodeNumber, fills a WeChatPCZTModel from it and posts it as JSON
 * through WebHelper.Post. UpdateLocalZENMEFENRegisterInfo upserts a row of outbill_zt_pz_line
 * keyed by code_number: a select picks update or insert, and both statements share one parameter
 * array. SaveDeliveryAddress checks two inputs, writes them to CompanyBaseInfo through a DbContext
 * bound to the request's sessionid, and returns a WebResResult as JSON. The methods share no
 * state, and each one reads or writes the database through OMSSql.Web.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Newtonsoft.Json;
using System.Data;
using DBUtility;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using System.Net.Http;
using System.Data.SqlClient;
using static EVTAVIA.Controllers.RalmevelZenmefenWebController;

namespace EVTAVIA.Controllers
{
    /// <summary>
    /// 微擎快花批发
    /// </summary>
    public partial class WltZenmefenWebController : BaseController
    {
        #region 微擎立即批发
        public string SaveBelratorZTInfo(string CodeNumber)
        {
            string result = "";
            string resultmsg = "";
            try
            {
                // The lookup is parameterized, and only the first returned row is read, even if
                // several rows match.
                DataTable dtVip = DBHelper.ExecuteQueryDT(OMSSql.Web, "select Mobile,Organization from g_vipinfo where CodeNumber=@CodeNumber", new SqlParameter("@CodeNumber", CodeNumber));

                // State starts as "0", and the other fields are filled only when a member row is
                // found.
                WeChatPCZTModel model = new WeChatPCZTModel
                {
                    State = "0",
                };
                // With no matching row, nothing is posted and the method still returns an empty
                // string.
                if (dtVip.Rows.Count > 0)
                {

                    model.CodeNumber = CodeNumber;
                    // The Mobile column fills Courier, Dispatcher, Person and SubNumber, while
                    // Organization goes to DesCode.
                    model.Courier = dtVip.Rows[0]["Mobile"].ToString();
                    model.Dispatcher = dtVip.Rows[0]["Mobile"].ToString();
                    model.DesCode = dtVip.Rows[0]["Organization"].ToString();
                    model.Person = dtVip.Rows[0]["Mobile"].ToString();
                    model.SubNumber = dtVip.Rows[0]["Mobile"].ToString();

                    model.Sender = "普采管理员";

                    model.istate = "进入普采微信商城专题";
                    result = "http://wechatmall.example/api/zt";
                    resultmsg = JsonHelper.ObjectToJSON(model);
                    // result holds the post address and resultmsg holds the JSON body built from
                    // the model.
                    ResultCode code = WebHelper.Post(this, result, resultmsg);
                }
                // This path and the catch both return an empty string, so a failure shows only in
                // the log.
                return "";
            }
            catch (Exception ex)
            {
                string ErrorMessage = "快花普采缴费异常";
                Exception ex1 = ex;
                // The log entry is the fixed message followed by the full exception text.
                LogHelper.WriteStringLog(ErrorMessage + ((ex1 == null) ? "" : ex1.ToString()));
                return "";
            }
        }

        /// <summary>
        /// 快花批发
        /// </summary>
        public bool UpdateLocalZENMEFENRegisterInfo(string CodeNumber, string SubNumber, string DesCode, string Company, string ProName, string CityName, string Person, string Mobile, string PayType, string RegTypeID, string EditionCode, string GraspEdition)
        {
            // A returned row means code_number already exists, which sends the call to the update
            // branch instead of the insert.
            string sql = "select code_number from outbill_zt_pz_line where code_number=@code_number";
            DataTable dtmaintain = DBHelper.ExecuteQueryDT(OMSSql.Web, sql, new SqlParameter("@code_number", CodeNumber));
            // Whichever statement runs uses this same array. BelraTorState is always "0" and fills
            // InterfaceState. A null GraspEdition becomes DBNull, so it is stored as SQL NULL
            // rather than left out as an unsupplied parameter.
            SqlParameter[] parameters = {
                                            new SqlParameter("@CodeNumber", CodeNumber),
                                            new SqlParameter("@subnumber", SubNumber),
                                            new SqlParameter("@destcode", DesCode),
                                             new SqlParameter("@company", Company),
                                              new SqlParameter("@proname", ProName),
                                               new SqlParameter("@cityname", CityName),
                                                new SqlParameter("@person", Person),
                                                 new SqlParameter("@mobilephone", Mobile),
                                                  new SqlParameter("@paytype", PayType),
                                                   new SqlParameter("@RegTypeID", RegTypeID),
                                                   new SqlParameter("@EditionCode", EditionCode),
                                                      new SqlParameter("@BelraTorState", "0"),
                                                      new SqlParameter("@GraspEdition", (object)GraspEdition ?? DBNull.Value),
            };
            if (dtmaintain.Rows.Count > 0)
            {
                // The update resets type to 'N' and InterfaceState to "0" and leaves createdate
                // and grasptime as they were.
                string sql1 = @"update outbill_zt_pz_line
set  subnumber =@subnumber
,destcode = @destcode 
,company = @company
,type='N'
,proname = @proname
,cityname = @cityname 
,person = @person
,mobilephone = @mobilephone 
,paytype = @paytype
,RegTypeID = @RegTypeID 
,EditionCode = @EditionCode 
,InterfaceState = @BelraTorState 
where code_number = @CodeNumber";
                string ex = "快花批发微服务更新" + RJson.ConvertJsonString(Request.Url.ToString());
                string OMessage = "提交报文->更新成功";
                LogHelper.WriteStringLog(ex, OMessage);
                // Returns true when at least one row is affected.
                return DBHelper.ExecuteNonQuery(OMSSql.Web, sql1, parameters) > 0 ? true : false;
            }
            else
            {
                // The insert stamps createdate and grasptime with the server's GETDATE(), stores
                // GraspEdition in the Summary column and sets Type to 'N'.
                string sql1 = @"INSERT OUTBILL_ZT_PZ_LINE (CODE_NUMBER
, SubNumber
, DesCode
,Company
,proname
,cityname
,person
,mobilephone
,paytype
,RegTypeID
,EditionCode
,Type
,createdate
,grasptime
,Summary
,InterfaceState
)
VALUES (@CodeNumber
,@SubNumber
,@DestCode
,@Company
,@ProName
,@CityName
,@Person
,@mobilephone
,@PayType
,@RegTypeID
,@EditionCode
,'N'
,GETDATE()
,GETDATE()
,@GraspEdition
,@BelraTorState
)";
                string ex = "快花批发微服务插入" + RJson.ConvertJsonString(Request.Url.ToString());
                string OMessage = "提交报文->插入成功";
                LogHelper.WriteStringLog(ex, OMessage);
                return DBHelper.ExecuteNonQuery(OMSSql.Web, sql1, parameters) > 0 ? true : false;
            }
        }


        /// <summary>
        /// 保存公司的配送地址信息
        /// </summary>
        /// <param name="DeliveryAddress">配送地址中文描述</param>
        /// <param name="DeliveryGPSCoordinate">配送地址坐标值，例如：地址描述,经度,纬度</param>
        /// <returns>json字符串</returns> 

        public string SaveDeliveryAddress(string DeliveryAddress, string DeliveryGPSCoordinate)
        {
            WebResResult res = new WebResResult();
            // The sessionid request parameter is echoed back in the response and also binds the
            // DbContext below.
            res.wm_sessionid = Request.Params["sessionid"];
            try
            {
                //必传参数为空
                if (string.IsNullOrEmpty(DeliveryAddress) || string.IsNullOrEmpty(DeliveryGPSCoordinate))
                {
                    // If either input is null or empty, the method returns CODE_REQ_PARAM_ERROR
                    // without touching the database.
                    res.code = WebResResult.CODE_REQ_PARAM_ERROR;
                    return JsonHelper.ObjectToJSON(res);
                }

                // The finally block disposes this context on both the normal return and an
                // exception.
                DBUtility.DbContext db = new DBUtility.DbContext(OMSSql.Web, Request.Params["sessionid"]);

                try
                {
                    object param = new
                    {
                        DeliveryAddress = DeliveryAddress,
                        DeliveryGPSCoordinate = DeliveryGPSCoordinate
                    };

                    // The braced placeholders carry the same names as the properties of param.
                    string sql = @"update CompanyBaseInfo set DeliveryAddress = {DeliveryAddress}, DeliveryGPSCoordinate ={DeliveryGPSCoordinate} ";

                    int ret = db.Execute(sql, param);

                    Log(res.wm_sessionid, "修改成功", sql);

                    // On success, res is returned with only wm_sessionid set and its code left at
                    // the default.
                    return JsonHelper.ObjectToJSON(res);

                }
                finally
                {
                    db.Dispose();
                }
            }
            catch (Exception e)
            {
                // Exceptions from opening the context or running the statement end up here; the
                // message is stored in res.exception and logged before the JSON is returned.
                res.exception = WebHelper.GetExceptionMessage(e);
                Log(res.wm_sessionid, "修改失败", res.exception);
                return JsonHelper.ObjectToJSON(res);
            }
        } 
        #endregion
    }
}
