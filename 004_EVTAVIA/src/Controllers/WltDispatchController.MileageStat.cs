/*
 * Serves dispatch and mileage data to the caller, mostly wrapped in JSON result envelopes.
 * GetDispatchBillTypeSet reads every row of a local settings table. GetDispatchCarManageInfo fills
 * a request from the session's user values and sends it through a phone interface chosen by
 * edition. GetMileageStat posts a time range and IMEI list to a remote service and parses the
 * per-device results. The two JSON actions start at Code 0, set it to 1 only on success, and on an
 * exception return the message with data "0M008".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Data;
using System.Data.SqlClient;
using DBUtility;
using Model;
using static Model.JsonClass;
using BLL;
using DBUtility.PhoneInterface;
using BaseHash;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web.Http;

namespace EVTAVIA.Controllers
{
    public partial class WltDispatchController : BaseController
    {
        #region 获取派工单类型设置 ,GetDispatchBillTypeSet
        public DataTable GetDispatchBillTypeSet()
        {
            try
            {
                using (var cmdLocal = DbHelperLocalSqlServer.CreateCommandLocal())
                {
                    string txtSql = string.Format(" select  * from  tb_DispatchBillTypeSet  ");
                    int? iTimeOut = null;
                    return DbHelperLocalSqlServer.GetDataTable(cmdLocal, txtSql, null, null, iTimeOut, CommandType.Text);
                }
            }
            catch (Exception)
            {
                // On any failure the caller gets an empty table with no columns, which looks the
                // same here as a query that returned nothing.
                return new DataTable();
            }
        }
        #endregion

        #region 获取派工中的车辆的详情,GetDispatchCarManageInfo
        public string GetDispatchCarManageInfo(string SearchValue)
        {
            var result = new WebResResult();
            result.Code = 0;
            try
            {
                var req = new GetDispatchCarInfoModel();
                req.Userid = LoginUserID;
                // The Username field is filled with the access token value.
                req.Username = AccessToken;
                req.Language = Language;
                req.carnumber = SearchValue;
                req.DbName = CurrentUser.DBName;
                // The implementation is picked from the current user's edition name.
                var phoneFun = BasePhoneInterface.GetPhoneInterface(CurrentUser.EditionName);
                var Lb = phoneFun.GetDispatchCarInfo(req);
                result.Data = Lb;
                result.Code = 1;
                return result.ToZJson();
            }
            catch (Exception ex)
            {
                result.Msg = ex.Message;
                result.Data = "0M008";
                return result.ToZJson();
            }
        }
        #endregion

        #region 查询里程统计
        public string GetMileageStat(MileageStatModel model)
        {
            var result = new WebResResult();
            result.Code = 0;
            try
            {
                // An empty SelectImeis leaves ImeiList as it was; otherwise "a,b" splits into two
                // entries.
                if (!string.IsNullOrEmpty(model.SelectImeis))
                {
                    model.ImeiList = model.SelectImeis.Split(',');
                }

                var req_StartTime = model.BeginTime;
                var req_EndTime = model.EndTime;

                var codel = new WLT_PAY.GraspPayData();
                codel.WLT_PAY.Add("qishishijian", req_StartTime);
                codel.WLT_PAY.Add("jieshushijian", req_EndTime);
                // The remote call receives the raw comma-separated string, not ImeiList.
                codel.WLT_PAY.Add("imeilist", model.SelectImeis);

                string Logstr = JsonConvert.SerializeObject(codel);

                // A reply that cannot be parsed throws and ends in the catch below.
                string ResPonStr = HttpHelp.HttpPost(addresslbs + "GetLCTJCount", Logstr);
                WLT_PAY.ResultMsg getMsg = JsonConvert.DeserializeObject<WLT_PAY.ResultMsg>(ResPonStr);
                // Only "0G100" parses DateMsg as a list of per-device stats; any other code
                // returns DateMsg unchanged with Code still 0.
                if (getMsg.resultMsg == "0G100")
                {
                    result.Code = 1;
                    var Lb = JsonConvert.DeserializeObject<List<DeviceImeiMileageStat>>(getMsg.DateMsg);
                    result.Data = Lb;
                    return result.ToZJson();
                }
                else
                {
                    result.Data = getMsg.DateMsg;
                    return result.ToZJson();
                }
            }
            catch (Exception ex)
            {
                result.Msg = ex.Message;
                result.Data = "0M008";
                return result.ToZJson();
            }
        }
        #endregion
    }
}
