/*
 * Two dispatch endpoints that each return a serialized WebResResult, whose intResult starts at 2
 * and is raised only on success. GetTracking sends the query model as JSON to a remote tracking
 * gateway and passes the gateway's data back when its rspCode is "0000". AddCarLoadBillFromScan
 * passes a trimmed bill code to a stored procedure and reads up to three result tables from it.
 * Both catch any exception and report its message instead of throwing.
 */
using BLL;
using DBUtility;
using Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Http;
using WLT_PAY;

namespace EVTAVIA.Controllers
{
    public partial class WltDispatchController : BaseController
    {
        public string GetTracking(GetTrackingModel model)
        {
            WebResResult result = new WebResResult();
            result.intResult = 2;

            try
            {
                if (!string.IsNullOrEmpty(model.BillCode))
                {
                    // Only spaces are trimmed, not tabs or newlines, and this happens before
                    // serialization so the gateway receives the cleaned code.
                    model.BillCode = model.BillCode.Trim(new char[] { ' ' });
                }
                DateTime time = DateTime.Now;
                string timestr = time.ToString("yyyy-MM-dd HH:mm:ss");
                string jsonModel = JsonConvert.SerializeObject(model);
                GraspPayData requestData = new GraspPayData();
                requestData.SetValue("actionType", "getTracking");
                requestData.SetValue("timestamp", timestr);
                // The whole serialized model goes under the orgCode key, not just the bill code.
                requestData.SetValue("orgCode", jsonModel);
                // The path is appended straight onto addresslbs, so that base address needs its
                // trailing slash.
                string productStr = PostWebJson(addresslbs + "gtms-gateway/trackpoint.do", requestData);
                // An empty or non-JSON reply makes this line or the rspCode check throw, which
                // lands in the catch below.
                ResultMsg resultMsg = JsonConvert.DeserializeObject<ResultMsg>(productStr);
                if (resultMsg.rspCode == "0000")
                {
                    result.data = resultMsg.data;
                    result.intResult = 1;
                }
                else if (resultMsg.message == "0056")
                {
                    // For this message intResult stays 2, but data echoes the bill code as a small
                    // JSON object so the caller can tell which code failed.
                    result.data = string.Concat("{\"BillCode\":\"", model.BillCode, "\"}");
                    result.strMsg = resultMsg.message;
                }
                else
                {
                    result.intResult = 2;
                }
                return JsonConvert.SerializeObject(result);
            }
            catch (Exception e)
            {
                result.strMsg = e.Message;
                // The null check matters because a null model already throws at the first BillCode
                // access and ends up here.
                result.data = string.Concat("{\"BillCode\":\"", model != null ? model.BillCode : "", "\"}");
                return JsonConvert.SerializeObject(result);
            }
        }

        /// <summary>
        /// 添加单号
        /// </summary>
        public string AddCarLoadBillFromScan(string BillCode, string NoNeedStatus)
        {
            WebResResult result = new WebResResult();
            result.intResult = 2;
            string hsisno = string.Empty;
            // NoNeedStatus "1" becomes BillNo "Y", and any other value leaves BillNo empty.
            if (NoNeedStatus == "1")
            {
                hsisno = "Y";
            }
            try
            {
                // A null BillCode throws here and is reported through the catch below.
                if (String.IsNullOrEmpty(BillCode.Trim()))
                {
                    result.data = "请传入单号";
                    return JsonConvert.SerializeObject(result);
                }
                String OrgLotNumber = "";
                String BillNo = !String.IsNullOrEmpty(hsisno) ? hsisno.Replace(" ", "") : "";
                // OrgLotNumber is always sent as an empty string.
                object param = new
                {
                    OrgLotNumber = OrgLotNumber,
                    BillNo = BillNo,
                    BillCode = BillCode.Trim()
                };
                //使用加载单表操作
                using (DbContext db = new DbContext(new DBContextContent(), new DBContextFactory(this)))
                {
                    string procName = string.Format("SP_WLT_ADDCARLOADBILLFROMSCAN");
                    DataTable[] DataTables = db.RunProcReturn(procName, param, null, null, CommandType.StoredProcedure);
                    // The first table holds a status row. "1" means success, and any other value
                    // returns WLT_ERRORMESSAGE as data with intResult still 2.
                    if (DataTables[0].Rows[0]["WLT_ERRORCODE"].ToString() == "1")
                    {
                        result.intResult = 1;
                        // The first cell of the second table becomes SysNo.
                        result.SysNo = Convert.ToInt32(DataTables[1].Rows[0][0]);
                        if (DataTables[2].Rows.Count == 0)
                        {
                            // The call succeeded but returned no detail rows, so the code gives
                            // intResult 3, and the message depends on whether NoNeedStatus was
                            // "1".
                            result.intResult = 3;
                            if (NoNeedStatus == "1")
                            {
                                result.strMsg = BillCode + "无需更新装车状态";
                            }
                            else
                            {
                                result.strMsg = BillCode + "未找到装车明细";
                            }
                        }
                        result.data = DataTables[2];
                        return JsonConvert.SerializeObject(result);
                    }
                    result.data = DataTables[0].Rows[0]["WLT_ERRORMESSAGE"];
                    return JsonConvert.SerializeObject(result);
                }
            }
            catch (Exception ex)
            {
                // Missing tables or rows from the procedure also end here, as index exceptions.
                result.strMsg = ex.Message;
                result.data = "接口访问出错！";
                return JsonConvert.SerializeObject(result);
            }
        }
    }
}
