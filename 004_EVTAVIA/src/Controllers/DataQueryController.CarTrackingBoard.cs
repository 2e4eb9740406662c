/*
 * Five POST actions that each return a WebResResult serialized to JSON, and every exception is
 * caught and turned into that same JSON shape. Two of them gather BillId values from a database
 * query and send them to a remote QRCodeConfirm API, which is reached through addresslbs, signed
 * with the API key and stamped with the current time. One of these reports what the API decided,
 * and the other uses the answer to refuse opening a bill. The other three pass the login user or a
 * SysID filter to shared queries and return counts, a page of rows with a total, or a single
 * summary value.
 */
using DBUtility;
using Model;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using WLT_PAY;

namespace EVTAVIA.Controllers
{
    public partial class DataQueryController : BaseController
    {
        /// <summary>
        /// 20180111 提送卡门卡口数据
        /// </summary>
        [HttpPost]
        public string GetDataBoardByCarTracking()
        {
            // Starts as Success. Every branch below either overwrites it or returns before using
            // it.
            WebResResult list = new WebResResult();
            list.rel = Success;
            string vTempResult = string.Empty;
            try
            {
                GetBatckTrackingModel modelInfo = new GetBatckTrackingModel();
                //模型
                modelInfo.SysId = SystemParam.签收流程模型Id;
                modelInfo.SubmitType = SystemParam.BillPhysicsSubmitType;
                modelInfo.Stamp = SystemParam.Stamp;

                using (DbContext context = DapperFactory.FetchContext(this))
                {
                    // A null timeout is passed through to FetchTable unchanged.
                    int? cmdTimeOut = null;
                    string sqlComm = string.Format(SystemPreviewSql.GetDataBoardByCarTracking);
                    DataTable dtCar = DapperExtensions.FetchTable(context, sqlComm, null, null, cmdTimeOut, CommandType.Text);
                    if (dtCar.Rows.Count > 0)
                    {
                        // Comma-joins the BillId column of every row, so rows "A1" and "B2" give
                        // "A1,B2". A DBNull cell reads as null and is joined as an empty entry.
                        modelInfo.BillId = string.Join(",", dtCar.AsEnumerable().Select(T => T.Field<string>(SystemParam.BillId)));
                        var str = modelInfo.ToJson();
                        GraspPayData graspPayData = new GraspPayData();
                        graspPayData.Add(SystemParam.APIKEY, SystemParam.APIKEYNOHO);
                        // Local time, 24-hour clock, zero-padded to the second.
                        graspPayData.Add("Date", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        graspPayData.Add("Data", str);

                        // The API response body is deserialized as a ResultMsg, and its rel is
                        // checked below.
                        var result = JsonConvert.DeserializeObject<WLT_PAY.ResultMsg>(ApiHelper.HttpPost(addresslbs + "v37.web/api/QRCodeConfirm/GetBatckTrackingModel", graspPayData));
                        // Exact, case-sensitive string compare, so "true" takes the else branch.
                        if (result.rel == "True")
                        {
                            // On acceptance the remote message is passed on, and value carries the
                            // constant SysId rather than any query data.
                            list.msg = result.msg;
                            list.value = SystemParam.SysId;
                            vTempResult = list.ToJson();
                            return vTempResult;
                        }
                        else
                        {
                            // When the API does not answer "True", a second local query supplies
                            // the rows returned to the caller, paired with the remote value.
                            string dst = SystemFunctionStep.GetDataBoardByCarTracking;
                            var res = DapperExtensions.FetchTable(context, dst, null, null, cmdTimeOut, CommandType.Text);
                            vTempResult = new WebResResult(Success, res, result.value).ToJson();
                            return vTempResult;
                        }

                    }
                    else
                    {
                        // No bills to send, so the remote API is not called at all.
                        list.value = SystemMessage.暂无数据;
                        list.rel = SystemCore.Fail;
                    }
                }
                // Reached only from the no-rows branch, because both remote branches return early.
                vTempResult = list.ToJson();
            }
            catch (Exception vE)
            {
                // The exception text goes into msg, while rel keeps its initial Success value.
                list.msg = vE.Message;
                list.value = SystemMessage.暂无数据;
                vTempResult = list.ToJson();
            }
            return vTempResult;
        }

        /// <summary>
        /// 20180705 提送派车情况
        /// </summary>
        [HttpPost]
        public string GetDispatchSituation()
        {
            WebResResult list = new WebResResult();
            list.rel = Success;
            int vTempWaitDispatchCount = 0;
            int vTempTodayDispatchCount = 0;
            int vTempTodayDispatchTaskCount = 0;
            int vTempWaitReturn = 0;
            int vTempWaitBillValue = 0;
            try
            {
                // The five counts come back through out parameters. They stay 0 only if the call
                // does not assign them.
                var result1 = Common.Instance(this.GetConnectionKey()).GetDataNoDispatchSituation(this.GetLoginUser(), out vTempWaitDispatchCount, out vTempTodayDispatchCount, out vTempTodayDispatchTaskCount, out vTempWaitReturn, out vTempWaitBillValue);
                // The five counts are passed positionally, so their order must match
                // getDispatchUnitAndCompany's parameters.
                return getNoDispatchSituation.getDispatchUnitAndCompany(vTempWaitDispatchCount, vTempTodayDispatchCount, vTempTodayDispatchTaskCount, vTempWaitReturn, vTempWaitBillValue).ToJson();
            }
            catch (Exception vE)
            {
                list.msg = vE.Message;
                list.value = SystemMessage.暂无数据;
                return list.ToJson();
            }
        }

        /// <summary>
        /// Decides whether a bill may be opened. rel is Fail with a reason in msg when the bill
        /// type matches Stamp or the remote API reports Existimei.
        /// </summary>
        [HttpPost]
        public string GetBoolExistimei()
        {
            WebResResult list = new WebResResult();
            list.rel = Success;
            string sqlComm = string.Empty;
            string result = string.Empty;
            try
            {
                using (DbContext context = DapperFactory.FetchContext(this))
                {
                    int? cmdTimeOut = null;

                    sqlComm = string.Format(SystemFunctionStep.SelectBillType);
                    DataTable dtCar = DapperExtensions.FetchTable(context, sqlComm, null, null, cmdTimeOut, CommandType.Text);
                    // Reads the first cell of the first row. An empty result throws here, and the
                    // catch block below handles it.
                    if (dtCar.Rows[0][0].ToString() == SystemParam.Stamp)
                    {
                        list.rel = SystemCore.Fail;
                        list.msg = SystemParam.CanNotOpen_BillType;
                        return list.ToJson();
                    }

                    sqlComm = string.Format(SystemFunctionStep.SelectTransportID);
                    // Only when this second query returns rows is the remote API consulted.
                    // Otherwise the bill passes as openable.
                    DataTable dtRel = DapperExtensions.FetchTable(context, sqlComm, null, null, cmdTimeOut, CommandType.Text);
                    //判断单子能否打开
                    if (dtRel.Rows.Count > 0)
                    {
                        GetBatckTrackingModel modelInfo = new GetBatckTrackingModel();
                        // Builds the same comma-joined BillId list as above, but SysId, SubmitType
                        // and Stamp are left unset on this model.
                        modelInfo.BillId = string.Join(",", dtRel.AsEnumerable().Select(T => T.Field<string>(SystemParam.BillId)));
                        var str = modelInfo.ToJson();
                        GraspPayData graspPayData = new GraspPayData();
                        graspPayData.Add(SystemParam.APIKEY, SystemParam.APIKEYNOHO);
                        graspPayData.Add("Date", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        graspPayData.Add("Data", str);

                        var rel = JsonConvert.DeserializeObject<WLT_PAY.ResultMsg>(ApiHelper.HttpPost(addresslbs + "v37.web/api/QRCodeConfirm/GetBatckTrackingModel", graspPayData));
                        // Only the remote msg is compared, and rel is ignored. result is assigned
                        // only on an exact match.
                        if (rel.msg == SystemParam.Existimei)
                        {
                            result = SystemParam.CanNotOpen_IMEI;
                        }
                        if (result.IsNotNull())
                        {
                            list.msg = result;
                            list.rel = SystemCore.Fail;
                            return list.ToJson();
                        }
                    }
                }
                return list.ToJson();

            }
            catch (Exception)
            {
                // Any failure, including an empty bill-type query, reports Fail with
                // SystemParam.True as the message.
                list.rel = SystemCore.Fail;
                list.msg = SystemParam.True;
            }

            return list.ToJson();
        }
        #region 网货--收费管理--确认收款看板

        /// <summary>
        ///  实时获取单据数据 
        /// </summary>
        [HttpPost]
        public string GetDataBoardByGatheringConfirmData(string BillCode, string SysID, int Page, int PageSize)
        {
            WebResResult list = new WebResResult();
            list.rel = Success;

            try
            {
                int total = 0;

                // Paging arguments go straight through to FetchDBPlatformData, which also fills
                // total through an out parameter for the caller's pager.
                DataTable pacCarTable = Common.Instance(this.GetConnectionKey()).FetchDBPlatformData(
                    BillCode,
                    SysID,
                    Page,
                    PageSize,
                    out total,
                    this.GetLoginUser());
                list.value = pacCarTable;

                // total is the out value from the call above.
                list.total = total;
                list.rel = Success;
                return list.ToJson();
            }
            catch (Exception vE)
            {
                list.msg = vE.Message;
                // On failure value becomes the no-data message, and total keeps its default.
                list.value = SystemMessage.暂无数据;

                return list.ToJson();
            }
        }


        /// <summary>
        /// 实时获取单据据合计指标
        /// </summary>
        [HttpPost]
        public string GetBillGatheringTotal(string SysID)
        {
            WebResResult list = new WebResResult();
            list.rel = Success;

            try
            {
                using (DbContext context = DapperFactory.FetchContext(this))
                {
                    // Holds SystemParam.True as the default value, which is returned unchanged
                    // when SysID is not IsNotNull.
                    string cmdText = SystemParam.True;

                    if (SysID.IsNotNull())
                    {
                        // Single quotes are doubled before splitting. For example, "a,b'c" becomes
                        // the parts "a" and "b''c", which are then joined with ResourceFolder as
                        // the separator and inserted into the count SQL template.
                        string value = string.Join(SQLJsonManager.ResourceFolder,
                            SysID.Replace("'", "''").Split(new char[] { ',' }));

                        string displayOperationSql = string.Format(SystemPreviewSql.GetDataBoardByCarTrackingCount, value);

                        int? cmdTimeOut = null;
                        // The current cmdText is passed in along with the formatted SQL. The
                        // single string result replaces it and becomes the response value.
                        cmdText = DapperExtensions.ExecuteSingle<string>(context, cmdText, displayOperationSql, null, null, cmdTimeOut,
                            CommandType.Text);
                    }

                    list.rel = Success;
                    list.value = cmdText;
                    return list.ToJson();
                }
            }
            catch (Exception vE)
            {
                list.msg = vE.Message;
                // On failure value falls back to the same SystemParam.True default.
                list.value = SystemParam.True;
                return list.ToJson();
            }
        }
        #endregion
    }
}
