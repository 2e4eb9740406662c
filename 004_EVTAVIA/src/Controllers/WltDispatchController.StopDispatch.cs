/*
 * Checks and then carries out a stop on a batch of selected dispatch bills, and returns JSON
 * result objects. JudgeStopDispatchBillEligibility turns the checked bills into an inline VALUES
 * table and an XML key/value list. It then runs two lookups against the OMS database and reports
 * the first set of blocking rows it finds. SaveStopDispatch walks the same list and asks the
 * edition-specific phone interface to stop each bill. After each success it builds and sends a
 * push message. Both methods report the outcome in res.code, where 0 means an exception was
 * caught.
 */
using static Model.JsonClass;
using static Model.Web_Query;
using System;
using System.Data;
using System.Linq;

namespace EVTAVIA.Controllers
{
    public partial class WltDispatchController : BaseController
    {
        /// <summary>
        /// 判断是否可以制停派单
        /// </summary>

        public string JudgeStopDispatchBillEligibility(SaveStopDispatchModel data)
        {
            // The res.code values are 0 for an exception, 1 when every bill passes, 2 for convoys
            // whose status is not 2 or 3, and 3 for open phone orders of dispatch type 32. Codes 2
            // and 3 carry the blocking rows as data.
            WebResResult res = new WebResResult();
            res.code = 0;
            try
            { 
                string sqlStr = "Select [convoy_id],[convoy_num_str],[train_num] From (Values ";
                string billIncluded = "";
                foreach (var item in data.CheckedDispatchBillList)
                {
                    billIncluded = billIncluded + "<Item Key=\"convoyId\" Value=\"" + EscapeSqlText(item.ConvoyId)
                        + "\"/><Item Key=\"convoyNumStr\" Value=\"" + EscapeSqlText(item.ConvoyNumStr)
                        + "\"/><Item Key=\"trainNum\" Value=\"" + EscapeSqlText(item.TrainNum)
                        + "\"/><Item Key=\"convoyType\" Value=\"" + EscapeSqlText(item.ConvoyType) + "\"/>";
                    // EscapeSqlText doubles quotes so each value stays inside its SQL literal. Two
                    // bills give "Values ('a','n1','t1'),('b','n2','t2'),".
                    sqlStr += string.Format("('" + EscapeSqlText(item.ConvoyId) + "','" + EscapeSqlText(item.ConvoyNumStr) + "','" + EscapeSqlText(item.TrainNum) + "'),");
                }
                // Drops the last row's trailing comma and closes the derived table with its column
                // names. With an empty list no rows sit inside Values, so the server rejects the
                // text and the catch returns code 0.
                sqlStr = sqlStr.Trim().TrimEnd(',').TrimEnd(' ') + ") As SC([convoy_id],[convoy_num_str],[train_num])";
                billIncluded = billIncluded + "\r\n";
                DBUtility.DbContext beCon = DBUtility.DbContext.Create(ObviviaOMSDB);
                try
                {
                    // {0} is the VALUES table and {1} the XML. The temp table is dropped first so
                    // that a leftover #CodeFlowTbl on the same connection does not make SELECT
                    // INTO fail. A bill must appear in both sources to match.
                    string strValidateBill = string.Format(@"Declare @BillIncluded Xml='{1}'
                        IF OBJECT_ID('Tempdb..#CodeFlowTbl') IS NOT NULL
						Drop Table #CodeFlowTbl
						SELECT *INTO #CodeFlowTbl FROM (
								SELECT I.value('@Key', 'NVARCHAR(65)') AS [key] , 
                                        I.value('@Value', 'NVARCHAR(65)') AS [value] 
								FROM @BillIncluded.nodes('/*') N ( I )) tt

						Select DC.Id,DC.Num,DC.[Status] From Dispatch_convoy as DC With(Nolock)
                        inner join ({0}) as SC on SC.[convoy_id] = DC.Id
                        inner join #CodeFlowTbl as DCF on DCF.[key]='convoyId' and DC.Id=DCF.[value]
				        Where DC.[Status] not in (2,3)
						", sqlStr, billIncluded);
                    DataTable dt = null;
                    Int32? timeOut = null;
                    dt = beCon.QueryDataTable(strValidateBill, null, null, timeOut, CommandType.Text);
                    // Returns at the first check that finds rows, so the phone-order query runs
                    // only when every matched convoy is in status 2 or 3.
                    if (Convert.ToInt32(dt.Rows.Count) > 0)
                    {
                        res.code = 2;
                        res.SetData(dt);
                        return res.ToJson();
                    }
                    if (beCon.TranState == DBUtility.TranState.Open)
                    {
                        beCon.RollbackTran();
                    }
                    // Reuses the same VALUES table and matches convoy ids against PhoneOrderId.
                    strValidateBill = string.Format(@"Select OP.PhoneOrderId,OP.PhoneOrderNo,OP.PhoneOrderStatus
						From oms_driver_phone_order_dispatch_record As OP With(Nolock)
                        inner join ({0}) as SC on SC.[convoy_id] = OP.PhoneOrderId
				        Where
				        OP.PhoneOrderStatus not in (3,4,5,6,11) And OP.DispatchOrderType = 32
						", sqlStr);
                    timeOut = null;
                    dt = beCon.QueryDataTable(strValidateBill, null, null, timeOut, CommandType.Text);
                    if (Convert.ToInt32(dt.Rows.Count) > 0)
                    {
                        res.code = 3;
                        res.SetData(dt);
                        return res.ToJson();
                    }
                    res.code = 1;
                    return res.ToJson();
                }
                finally
                {
                    // Runs on every return inside the try, so the connection is released on each
                    // outcome.
                    if (beCon != null) beCon.Dispose();
                }
            }
            catch (Exception ex)
            {
                res.SetFaile(ex.Message);
                res.SetData("作废失败，请联系管理员");
                return res.ToJson();
            }
        }

        private static string EscapeSqlText(string value)
        {
            // Null becomes an empty string, and only single quotes are changed.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// 制停派单
        /// </summary>
        public string SaveStopDispatch(Model.Web_Query.SaveStopDispatchModel data)
        {
            WebResResult res = new WebResResult();
            res.code = 0;
            try
            {
                DBUtility.PhoneInterface.BasePhoneInterface bPI = DBUtility.PhoneInterface.BasePhoneInterface.GetPhoneInterface(CurrentUser.EditionName);
                // One request object is reused for all bills. Only ConvoyId and ConvoyNumStr
                // change on each pass.
                SubmitDispatchStop subModels = new SubmitDispatchStop();
                subModels.LastMaintainTime = GetCurrTime;
                subModels.HttpPostData = GetHttpPostData;
                subModels.StopDispatchType = data.DispatchOperateType;
                subModels.DataIndex = data.Id;
                subModels.CreateUser = GetUsrId;
                string msg="";
                foreach (var item in data.CheckedDispatchBillList)
                {
                    subModels.ConvoyId = item.ConvoyId;
                    subModels.ConvoyNumStr = item.ConvoyNumStr;
                    // The first failure returns at once with msg. Bills handled earlier stay
                    // stopped and notified.
                    var b = bPI.StopDispatch(subModels,ref msg);
                    if (b == false)
                    {
                        res.SetFaile(msg);
                        res.SetData("未知错误");
                        return res.ToJson();
                    }
                    DispatchMessPublic msgModel = new DispatchMessPublic();
                    // BillId, TrainNum, ConvoyType and ConvoyRemark are not set in this method, so
                    // they reflect whatever StopDispatch left on subModels.
                    msgModel.BillId = subModels.BillId;
                    msgModel.DriverId = "";
                    msgModel.CreateUser = subModels.CreateUser;
                    msgModel.LastMaintainTime = subModels.LastMaintainTime;
                    // Joins the number and the train with no separator, so "C01" and "T5" give
                    // "C01T5", and an empty TrainNum leaves just "C01".
                    msgModel.Content = subModels.ConvoyNumStr + (string.IsNullOrEmpty(subModels.TrainNum) ? "" : subModels.TrainNum);
                    msgModel.ConvoyType = subModels.ConvoyType;
                    //推送消息
                    DBUtility.PhoneInterface.SendMessageXG XG = new DBUtility.PhoneInterface.SendMessageXG();
                    //获取推送消息模型
                    DataTable srcModel = bPI.GetWltPushMessageModelDataTable(msgModel);
                    DBUtility.PhoneInterface.SendMessageXG.SendMessageDispatchModel model = new DBUtility.PhoneInterface.SendMessageXG.SendMessageDispatchModel();
                    model.accuratetype = 1;
                    model.amount_transfer = 0;
                    model.appplatform = 1;
                    model.code = 0;
                    model.sendtime = subModels.LastMaintainTime;
                    model.driverid = "";
                    model.senduser = subModels.CreateUser;
                    model.orderno = subModels.ConvoyRemark;
                    model.pip = "";
                    model.content = subModels.ConvoyNumStr + (string.IsNullOrEmpty(subModels.TrainNum) ? "" : subModels.TrainNum);

                    // Sends the message using the table from GetWltPushMessageModelDataTable
                    // together with the fixed settings above.
                    XG.SelSendMessageToXingEntityBP(srcModel, model);
                }
                // Reached only when every bill was stopped. An empty list also returns 1.
                res.code = 1;
                return res.ToJson();
            }
            catch (Exception ex)
            {
                res.SetFaile(ex.Message);
                res.SetData("未知错误");
                return res.ToJson();
            }
        }
    }
}
