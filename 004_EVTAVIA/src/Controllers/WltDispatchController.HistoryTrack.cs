/*
 * Exposes HTTP endpoints for vehicle tracking and shuttle dispatch, and every one returns a
 * WebResResult serialized to a JSON string. Two endpoints call the external GraspTrace service at
 * addresslbs. GetHistoryTrack first fetches raw track data through CommonFunc.JsonSend and then
 * forwards it to that service. The other endpoints read vehicle teams from the database or
 * delegate a report query to a partition-specific BasePhoneInterface. Exceptions are turned into a
 * Msg rather than thrown, except for the argument check in GetCarDispatchFinishBillList.
 */
using DBUtility;
using DBUtility.PhoneInterface;
using static Model.JsonClass;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Http;
using System.Web.Http.Description;
using Newtonsoft.Json;
using System.Web.Script.Serialization;
namespace EVTAVIA.Controllers
{
    public partial class WltDispatchController : BaseController
    {
     

        #region BOOL相关接口
        /// <summary>
        /// BOOL-获取GPS坐标
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public string BoolExistimei(GetTrackingModel model)
        {
            // Code starts at 0, so every path that does not set it explicitly reports failure.
            WebResResult result = new WebResResult();
            result.Code = 0;
            try
            {

                // A null model makes this line throw, and the catch block below handles that
                // through model?.tracking_number.
                if (!string.IsNullOrEmpty(model.tracking_number))
                {
                    // Only space characters are trimmed; tabs and other whitespace stay.
                    model.tracking_number = model.tracking_number.Trim(new char[] { ' ' });
                }
                string time = DateTime.Now.ToString("yyyy-MM-dd h:mm:ss");
                // The whole request model, not just the tracking number, is sent as the poNo
                // field.
                string poNo = JsonConvert.SerializeObject(model);

                string url = addresslbs + "/GraspTrace/queryTrackDetail";

                WLT_PAY.GraspPayData graspPayData = new WLT_PAY.GraspPayData();
                graspPayData.ExtFields.Add("registCode", "BOOLE");
                graspPayData.ExtFields.Add("time", time);
                graspPayData.ExtFields.Add("poNo", poNo);
                
                string ReMsg = ApiHelper.HttpPost(url, graspPayData);
                WLT_PAY.ResultMsg resultMsg = JsonConvert.DeserializeObject<WLT_PAY.ResultMsg>(ReMsg);
                // On success only Code changes; Data and Msg stay unset.
                if (resultMsg.success == "1")
                {
                    result.Code = 1;
                }
                else if (resultMsg.result == "0")
                {
                    // A result of "0" is reported with the tracking number echoed back and Code
                    // left at 0.
                    result.Data = "Id:" + model.tracking_number + "," + "无对应的数据";
                    result.Msg = resultMsg.result;

                }
                else
                {
                    result.Code = 0;

                }
                return JsonConvert.SerializeObject(result);
            }
            catch (Exception ex)
            {
                result.Msg = CommonFunc.GetErrorMessage(ex);
                result.Data = "Id:" + model?.tracking_number + "," + "无对应的数据";
                return JsonConvert.SerializeObject(result);
            }

        }
        /// <summary>
        /// PDA接口实现-提供历史行车轨迹接口 + PC百度地图实现接口-提供行车轨迹接口
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        [HttpPost]
        public string GetHistoryTrack(GetHistoryTrackModel data)
        {
            WebResResult result = new WebResResult();
            result.Code = 0;
            string remesg = String.Empty;
            string errmsg = string.Empty;
            Model.Web_Query.GetGPSAPIModel ModelLog = new Model.Web_Query.GetGPSAPIModel();
            // The same GUID is sent as the log request's appKey and later as the GraspTrace
            // requestId, which ties the two outbound calls together.
            string appKey = Guid.NewGuid().ToString();
            ModelLog.appKey = appKey;          
            try
            {
                GPSGetHistoryModel gpsModel = new GPSGetHistoryModel();
                gpsModel.appKey = "YOUR_APP_KEY";
                // BOOL requests query a single calendar day from queryDate, while other types use
                // the caller's explicit beginTime and endTime.
                if (data.type == "BOOL")
                {
                    // When currentTime is given as a millisecond timestamp, it replaces the start
                    // of the window. For example, "3600000" becomes 1970-01-01 01:00:00.
                    if (!string.IsNullOrEmpty(data.currentTime))
                    {
                        gpsModel.beginTime = NewDate(Convert.ToInt64(data.currentTime)).ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    else
                    {
                        gpsModel.beginTime = data.queryDate + " 00:00:00";
                    }
                    gpsModel.endTime = data.queryDate + " 23:59:59";
                }
                //**********************车队
                else {
                    if (!string.IsNullOrEmpty(data.currentTime))
                    {
                        gpsModel.beginTime = NewDate(Convert.ToInt64(data.currentTime)).ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    else
                    {
                        gpsModel.beginTime = data.beginTime;
                    }
                    gpsModel.endTime = data.endTime;
                }
                    ModelLog.CarNumber = data.carnumber;
                    ModelLog.beginTime = gpsModel.beginTime;
                    ModelLog.endTime = gpsModel.endTime;

                    // errmsg is filled through ref by JsonSend and is only consulted when the
                    // reply is empty.
                    remesg = CommonFunc.JsonSend(CommonFunc.EVTAVIALineTrack(), ModelLog, ref errmsg);
                    if (string.IsNullOrEmpty(remesg) && !string.IsNullOrEmpty(errmsg))
                    {
                        result.Code = 0;
                        result.Msg = errmsg;
                        return JsonConvert.SerializeObject(result);
                    }
                    // An empty reply without an error message still ends the request here, so
                    // GraspTrace never receives empty trackData.
                    if (string.IsNullOrEmpty(remesg))
                    {
                        result.Code = 0;
                        result.Msg = "未获取到轨迹数据";
                        return JsonConvert.SerializeObject(result);
                    }

                    gpsModel.requestId = appKey;
                    // The raw JsonSend reply is forwarded unchanged as the track payload.
                    gpsModel.trackData = remesg;
                    string poNo = JsonConvert.SerializeObject(gpsModel);

                    WLT_PAY.GraspPayData graspPayData = new WLT_PAY.GraspPayData();
                    graspPayData.ExtFields.Add("registCode", "BOOLE");
                    graspPayData.ExtFields.Add("time", DateTime.Now.ToString("yyyy-MM-dd h:mm:ss"));
                    graspPayData.ExtFields.Add("poNo", poNo);

                    string ReMsg = ApiHelper.HttpPost(addresslbs + "/GraspTrace/queryTrackDetail", graspPayData);
                    WLT_PAY.ResultMsg resultMsg = JsonConvert.DeserializeObject<WLT_PAY.ResultMsg>(ReMsg);
                    if (resultMsg.success == "1")
                    {
                        result.Code = 1;
                        result.Data = resultMsg.data;
                        return JsonConvert.SerializeObject(result);
                    }
                    result.Msg = resultMsg.result;
                    // Failures return an empty list instead of null, so clients always receive an
                    // array in Data.
                    result.Data = new List<object>();
                    return JsonConvert.SerializeObject(result);

            }
            catch (Exception exp)
            {
                //***************错误信息写入
                result.Msg = CommonFunc.GetErrorMessage(exp);
                result.Data = new List<object>();
                return JsonConvert.SerializeObject(result);
            }
        }

        //日期转毫秒时间戳
        public static string ConvertTimestamp(DateTime time)
        {
            double intResult = 0;
            // The epoch is shifted into local time first, so time is measured as a local time. For
            // example, local midnight of 1970-01-01 yields "0" in any zone.
            DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1, 0, 0, 0));
            intResult = (time - startTime).TotalMilliseconds;
            // The value is rounded to whole milliseconds before it is formatted.
            double roundResult = Math.Round(intResult, 0);
            return roundResult.ToString();
        }
        //时间戳转DateTime
        public DateTime NewDate(long timestamp) 
        {   
            // The epoch is used as is, with no time-zone conversion, unlike in ConvertTimestamp;
            // the result has an unspecified Kind.
            DateTime dtStart = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            // One millisecond equals 10,000 ticks, so a timestamp of 1000 adds 10,000,000 ticks
            // and gives 1970-01-01 00:00:01.
            long lTime = dtStart.Ticks + timestamp * 10000;
            return new DateTime(lTime);
        }

        /// <summary>
        /// PDA接口实现-获取班车车队
        /// </summary>
        /// <returns></returns>
        public string GetCarSelect()
        {
            WebResResult result = new WebResResult();
            result.Code = 0;
            try
            {
                // The context is disposed when the using block ends, on both the success path and
                // the exception path.
                using (DbContext db = OMADBContext.GetTransactionDBContext(OMADBContext.GetMainFactoryName(), OMADBContext.EnumPartition(this)))
                {
                    // Only teams referenced by at least one BT_Branch row are returned; DISTINCT
                    // in the subquery does not change the IN result.
                    string sqlCar = $"select * from BT_VehicleTeam where VehicleTeamCode in ( select distinct VehicleTeamCode from BT_Branch)";
                    DataTable dataTable = db.ExecuteDataTable(sqlCar, null,null, null, CommandType.Text);

                    result.Code = 1;
                    // Json.NET serializes the DataTable as an array of row objects keyed by column
                    // name.
                    result.Data = dataTable;
                    return JsonConvert.SerializeObject(result);
                }

            }
            catch (Exception ex)
            {
                result.Msg = CommonFunc.GetErrorMessage(ex);
                result.Data = new List<object>();
                return JsonConvert.SerializeObject(result);
            }
        }
        
        /// <summary>
        /// PDA接口实现-班车发到报表
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public string GetCarDispatchFinishBillList(CarDispatchFinishBillListModel Model)
        {
            WebResResult result = new WebResResult();

            // This check runs outside the try block, so its failure reaches the caller instead of
            // becoming an error Msg.
            ComUtil.CalledAssert(Model, "班车发车对应数据");

            // Ordering, filtering and field projection are taken from the current request and
            // stored on the model before the query object is created.
            Model.OrderByExpression = this.GetOrderByExpression();
            Model.WhereExpression = this.GetWhereExpression(); ;
            Model.TableExpressFields = this.GetTableExpressFields();
            try
            {
                result.Code = 1;
                // The database partition is chosen from the model itself, not from the controller
                // as in GetCarSelect.
                BasePhoneInterface ticketInfo = OMADBContext.CreateInstance(OMADBContext.EnumPartition(Model));//实例化
                result.Data = ticketInfo.CarDispatchFinishBillList(Model);
                return JsonConvert.SerializeObject(result);
            }
            catch (Exception ex)
            {
                result.Msg = CommonFunc.GetErrorMessage(ex);
                result.Data = new List<object>();
                return JsonConvert.SerializeObject(result);
            }
        }
        #endregion

    }
}
