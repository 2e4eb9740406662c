/*
 * Three actions each return a JSON-serialized response object built from calls on PadDIP.GetData()
 * and text pieces supplied by Md5Helper. GetTheBestMatchCar puts a volume and a weight into a
 * query text and reports whether any rows came back. SaveBelratorCarLoadBillStatus builds one
 * command text from a list of CarLoadBillStatus items and optional location fields, runs it, then
 * calls Insert with the code it obtained. SaveBelratorCarLoadBillData hands all of its inputs,
 * plus the controller's user and car properties, to DispatchBool in one call. All three catch
 * exceptions and report them in the response instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Web.Mvc;
using BLL;
using Model;
using BaseHash;
using DBUtility;
using System.Data;
using Newtonsoft.Json;
using static EVTAVIA.Controllers.WltDispatchController;

namespace EVTAVIA.Controllers
{
    public partial class RalmevelDispatchController : BaseController
    {
        /// <summary>
        /// 仓储经理-根据体积或重量获取最匹配的车
        /// </summary>
        /// <returns></returns>
        public string GetTheBestMatchCar(string volume, string weight)
        {
            ResponseData rd = new ResponseData();
            // A missing or empty input stays 0, so the query text is formatted with 0 for that
            // measure.
            Double volumeNew = 0;
            Double weightNew = 0;
            try
            {
                if (volume.IsNotEmpty() == true)
                {
                    volumeNew = volume.GetDouble();
                }
                if (weight.IsNotEmpty() == true)
                {
                    weightNew = weight.GetDouble();
                }
                // volumeNew fills placeholder {0} of the template and weightNew fills {1}.
                string getTheBestMatchCarBelratorcarloadbillSql = string.Format(Md5Helper.GetTheBestMatchCarBelratorcarloadbillSql(), volumeNew, weightNew);
                // Only the row count of the resulting DataTable is used; the rows themselves are
                // not returned to the caller.
                DataTable dt = JsonHelper.JsonToDataTable(PadDIP.GetData().GetTheBestMatchCarBelratorcarloadbillSql(this.BaseUserInfo.Id, getTheBestMatchCarBelratorcarloadbillSql), Md5Helper.UserRequestExtCountSql());
                if (dt.Rows.Count > 0)
                {
                    rd.BoolResult = true;
                    rd.MessageType = Md5Helper.SuccessResponseMessage();
                }
                else
                {
                    rd.MessageType = Md5Helper.NoTRuckLoadPlanResponseMessage();
                    rd.BoolResult = false;
                }
                return JsonHelper.ToJson(rd);
            }
            catch (Exception ex)
            {
                rd.MessageType = Md5Helper.FailResponseMessage();
                // The exception text goes back to the client in MessageData.
                rd.MessageData = ex.Message;
                return JsonHelper.ToJson(rd);
            }
        }

        /// <summary>
        /// 创建配单记录头表
        /// </summary>
        /// <returns></returns>
        public string SaveBelratorCarLoadBillStatus(string carloadbillstatus, string addressName, string address, string longitude, string latitude)
        {
            // count is incremented before each use, so detail entries are numbered from 2; three
            // items get 2, 3 and 4.
            int count = 1;
            string carloadbillstatuscontent = "";
            string des = "";
            ResponseData rd = new ResponseData();
            try
            {
                // A malformed JSON string throws here and comes back as a failure response from
                // the catch block.
                List<CarLoadBillStatus> carLoadBillStatuss = JsonConvert.DeserializeObject<List<CarLoadBillStatus>>(carloadbillstatus);
                string code = "";
                // An empty list leaves carloadbillstatuscontent empty, so nothing is executed and
                // rd is returned without a message type.
                if (carLoadBillStatuss.Count > 0)
                {
                    // Each non-empty location field is appended to des through Md5Helper.Record,
                    // in the order name, address, longitude, latitude.
                    if (!string.IsNullOrEmpty(addressName))
                    {
                        des = Md5Helper.Record(des, Md5Helper.AddressNameDes(), addressName, Md5Helper.LogisticsTransportSaveAudit());
                    }
                    if (!string.IsNullOrEmpty(address))
                    {
                        des = Md5Helper.Record(des, Md5Helper.AddressDes(), address, Md5Helper.LogisticsTransportSaveAudit());
                    }
                    if (!string.IsNullOrEmpty(longitude))
                    {
                        des = Md5Helper.Record(des, Md5Helper.LongitudeDes(), longitude, Md5Helper.LogisticsTransportSaveAudit());
                    }
                    if (!string.IsNullOrEmpty(latitude))
                    {
                        des = Md5Helper.Record(des, Md5Helper.LatitudeDes(), latitude, Md5Helper.LogisticsTransportSaveAudit());
                    }
                    // The code is requested with only the first item's loadBillId, so every item
                    // in the list shares this one code.
                    code = Convert.ToString(PadDIP.GetData().PostDate(this.BaseUserInfo.Id, Md5Helper.ModelOID() + carLoadBillStatuss[0].loadBillId + Md5Helper.NumberModelOID()));
                    // If no code comes back, the header segment is left out, but the detail
                    // segments are still appended and Insert later receives the empty code.
                    if (code.IsNotEmpty() == true)
                    {
                        carloadbillstatuscontent = carloadbillstatuscontent + Md5Helper.CarLoadBillStatusContentDes() + code + Md5Helper.NumberModelOID() + des + Md5Helper.CarLoadBillStatusCodeDes() + code + Md5Helper.LogisticsTransportSaveAudit();
                    }
                    foreach (CarLoadBillStatus m in carLoadBillStatuss)
                    {
                        count = count + 1;
                        carloadbillstatuscontent = carloadbillstatuscontent + Md5Helper.CarLoadBillDetailHead() + count.ToString() + Md5Helper.CarLoadBillDetailStatus() + m.loadingStatus + Md5Helper.CarLoadBillDetailBillId() + m.loadBillId + Md5Helper.CarLoadBillDetailEnd();
                    }
                }
                if (carloadbillstatuscontent.IsNotEmpty() == true)
                {
                    // The whole text is sent in a single call, and any result above 0 counts as
                    // success.
                    if (PadDIP.GetData().GetSingleSmallLetter(this.BaseUserInfo.Id, carloadbillstatuscontent) > 0)
                    {
                        // Insert runs only after that call succeeds, and it uses the GetData
                        // overload that takes the user name.
                        PadDIP.GetData(this.BaseUserInfo.UserName).Insert("", "", code, this.BaseUserInfo.Id);
                        rd.MessageType = Md5Helper.SuccessResponseMessage();
                        rd.BoolResult = true;
                    }
                    else
                    {
                        rd.MessageType = Md5Helper.FailResponseMessage();
                        rd.BoolResult = false;
                    }
                }
                return JsonHelper.ToJson(rd);
            }
            catch (Exception ex)
            {
                rd.MessageType = Md5Helper.FailResponseMessage();
                rd.MessageData = ex.Message;
                return JsonHelper.ToJson(rd);
            }
        }

        /// <summary>
        /// 配单记录明细表
        /// </summary>
        /// <returns></returns>
        public string SaveBelratorCarLoadBillData(string carloadbilldata, string carloadbillid, string carloadbillcode, string addressName, string address, string longitude, string latitude)
        {
            // IntegerResult stays 0 unless DispatchBool returns true.
            WebResResult ds = new WebResResult();
            ds.IntegerResult = 0;
            try
            {
                // Parsing and saving are left entirely to DispatchBool; this action only turns its
                // boolean result or exception into the response.
                bool dispatchBool = PadDIP.GetData(this.BaseUserInfo.UserName).DispatchBool(carloadbilldata, carloadbillid, carloadbillcode, addressName, address, longitude, latitude, this.BaseUserInfo.Id, this.BaseUserInfo.UserName, this.CarId, this.CarUser, this.CarName);
                if (dispatchBool == true)
                {
                    ds.IntegerResult = 1;
                    ds.MessageType = Md5Helper.SuccessResponseMessage();
                }
                else
                {
                    ds.MessageType = Md5Helper.FailResponseMessage();
                }
            }
            catch (Exception ex)
            {
                // An exception whose message equals Md5Helper.EffectiveRows() gets its own message
                // type, separate from the generic failure; both branches return ex.Message.
                if (ex.Message == Md5Helper.EffectiveRows())
                {
                    ds.MessageData = ex.Message;
                    ds.MessageType = Md5Helper.EffectiveRowsResponseMessage();
                }
                else
                {
                    ds.MessageData = ex.Message;
                    ds.MessageType = Md5Helper.FailResponseMessage();
                }
            }
            // The single return after try/catch serves both the success path and the error path.
            return JsonHelper.ToJson(ds);
        }
    }
}
