/*
 * Marks a batch of dispatch bills as not needing dispatch and sends a notification about them. For
 * each bill it runs a check query and an update, both built from the bill's serial number and
 * publish GUID. It then refreshes the sales-platform orders for the rows the check returns, and
 * writes the dispatch bill body, a course entry at the prepare step and the logistics status.
 * After the loop, one batched confirmation query covers all bills, and its result table feeds the
 * dispatch message. All statements share one connection opened for the current user, and any
 * exception ends the batch with an error JSON.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Http;
using Model;
using DBUtility;
using Newtonsoft.Json;
using static Model.Web_Query;
using static Model.JsonClass;
using BLL;
using Quartz;
using Quartz.Impl;
using Quartz.Impl.Matchers;
using System.Web.Script.Serialization;
using static EVTAVIA.Common;
using Singletons;
namespace EVTAVIA.Controllers
{
    public partial class WltDispatchController : BaseController
    {
        public string NoNeedDispatchBill(List<CheckDispatchBillInfo> CheckData)
        {
            WebResResult jr = new WebResResult();
            // This code stays on the response whenever an exception escapes, because the success
            // code is set only at the very end.
            jr.SetCode(IntConstants.Get(95320));
            try
            {
                // The single connection is opened under the caller's user name and is disposed
                // when the block exits, including on the error path.
                using (DbContext myCon = BaseMethod.OpenConnection(BaseMethod.ConnectionString(), BaseMethod.UserName(this)))
                {
                    // A null list throws here and becomes the error response in the catch below.
                    // An empty list skips straight to the batched confirmation step.
                    foreach (CheckDispatchBillInfo item in CheckData)
                    {
                        //检测当前发布信息是否需要更新
                        string sqlstr1 = StringTable.Get(100495);
                        // Every caller-supplied value spliced into the SQL text passes through
                        // EscapeSql. The serial number and publish GUID pair identifies the bill
                        // in both statements.
                        sqlstr1 += string.Format(StringTable.Get(406931) + EscapeSql(item.SerialNo) + StringTable.Get(385047) + EscapeSql(item.FaBuGUID) + StringTable.Get(406952));
                        //更新物流信息
                        string sqlstr2 = string.Format(StringTable.Get(454610) + EscapeSql(item.SerialNo) + StringTable.Get(385047) + EscapeSql(item.FaBuGUID) + StringTable.Get(384989) + EscapeSql(item.WlCompanyCode) + StringTable.Get(455096) + EscapeSql(item.SerialNo) + StringTable.Get(385047) + EscapeSql(item.FaBuGUID) + StringTable.Get(455644) + EscapeSql(item.FaBuGUID) + StringTable.Get(119141) + EscapeSql(item.QueDingIDUID) + StringTable.Get(119141) + EscapeSql(item.WlCompanyCode) + StringTable.Get(119141) + EscapeSql(item.SerialNo) + StringTable.Get(119141) + EscapeSql(item.WltUID) + StringTable.Get(457160) + EscapeSql(BaseMethod.WareHouseName(this)) + StringTable.Get(119141) + DateTime.Now.ToString(StringTable.Get(83444)) + StringTable.Get(457219) + EscapeSql(item.SerialNo) + StringTable.Get(385047) + EscapeSql(item.FaBuGUID) + StringTable.Get(457961) + EscapeSql(item.SerialNo) + StringTable.Get(385047) + EscapeSql(item.FaBuGUID) + StringTable.Get(458225) + EscapeSql(item.SerialNo) + StringTable.Get(385047) + EscapeSql(item.FaBuGUID) + StringTable.Get(458483) + EscapeSql(BaseMethod.WareHouseName(this)) + StringTable.Get(458849) + EscapeSql(item.SerialNo) + StringTable.Get(385047) + EscapeSql(item.FaBuGUID) + StringTable.Get(384989) + EscapeSql(item.WlCompanyCode) + StringTable.Get(459123));
                        // Whitespace is trimmed first so the two TrimEnd calls reach the trailing
                        // characters. Those characters are stripped before the closing fragment is
                        // appended.
                        sqlstr1 = sqlstr1.Trim().TrimEnd((char)IntConstants.Get(95548)).TrimEnd((char)IntConstants.Get(95560)) + StringTable.Get(100548);

                        DataTable dtu = new DataTable();
                        // Inside the loop the list holds at least the current item, so this branch
                        // runs for every bill.
                        if (CheckData.Count > 0)
                        {
                            sqlstr1 = string.Format(StringTable.Get(459261), sqlstr1);
                            dtu = Common.SqlExecute.ExecuteAsDataTable(myCon, sqlstr1, null, null, null, CommandType.StoredProcedure);
                        }
                        // The update in sqlstr2 runs after the check, so the check sees each bill
                        // as it was before this call. sqlstr2 also stamps the warehouse name and
                        // the current local time.
                        Common.SqlExecute.Execute(myCon, sqlstr2, null, null, null, null);

                        DispatchBillPubClass orderBill = new DispatchBillPubClass();
                        // Each returned row supplies one integer id for a sales-platform order
                        // update. An empty result table means no order is touched.
                        foreach (DataRow dr in dtu.Rows)
                        {
                            orderBill.UpdateXiaoShouPingTaiOrder(Convert.ToInt32(dr[StringTable.Get(387701)]), BaseMethod.UserName(this));
                        }

                        //写入发货单
                        DispatchBillPubClass wltdispatchb = new DispatchBillPubClass();
                        DispatchBillPubClass.Belrator_DispatchBillBodyDetail wltdispatchbd = new DispatchBillPubClass.Belrator_DispatchBillBodyDetail();
                        wltdispatchbd.UserName = BaseMethod.UserName(this);
                        wltdispatchbd.UserID = BaseMethod.UserID(this);
                        wltdispatchbd.SerialNo = item.SerialNo;
                        wltdispatchbd.FaBuGUID = item.FaBuGUID;
                        wltdispatchb.AddBelratorDispatchBillBody(wltdispatchbd);

                        // The course record maps SerialNo to WlGuid and WltUID to WXFGUID. It
                        // enters the bill at the prepare step, with the current warehouse as its
                        // memo.
                        DispatchBillPubClass.Belrator_DispatchBillCourse wltdispatchBc = new DispatchBillPubClass.Belrator_DispatchBillCourse();
                        wltdispatchBc.UserName = BaseMethod.UserName(this);
                        wltdispatchBc.FaBuGUID = item.FaBuGUID;
                        wltdispatchBc.WlGuid = item.SerialNo;
                        wltdispatchBc.WXFGUID = item.WltUID;
                        wltdispatchBc.Step = DispatchBillPubClass.Steps.prepare;
                        wltdispatchBc.SourceType = StringTable.Get(377310);
                        wltdispatchBc.WhMemo = BaseMethod.WareHouseName(this);
                        wltdispatchBc.Operator = "";
                        wltdispatchBc.Memo = "";//备注信息
                        bool res = wltdispatchb.AddBelratorDispatchBillCourseAndBillPlan(wltdispatchBc);

                        // WlId is left empty, so the model carries only the bill key and the
                        // acting user.
                        DispatchWriteGraspBillModel dismodel = new DispatchWriteGraspBillModel();
                        dismodel.SerialNo = item.SerialNo;
                        dismodel.UserID = BaseMethod.UserID(this);
                        dismodel.FaBuGUID = item.FaBuGUID;
                        dismodel.Operator = BaseMethod.UserName(this);
                        dismodel.WlId = "";
                        bool resd = wltdispatchb.UpdateLogisticsStatus(dismodel);
                    }


                    DataTable dt = new DataTable();
                    // Fragments for all bills are appended to one starting string, so the
                    // confirmation runs once for the whole batch rather than once per bill.
                    string WlConfirmationGuid = StringTable.Get(440946);
                    foreach (CheckDispatchBillInfo item in CheckData)
                    {
                        string appendstr = string.Format(StringTable.Get(441140), EscapeSql(item.SerialNo), EscapeSql(item.FaBuGUID), EscapeSql(item.CarNo), EscapeSql(item.WltUID));
                        WlConfirmationGuid += appendstr;
                    }

                    if (string.IsNullOrEmpty(WlConfirmationGuid) == false)
                    {
                        // The accumulated fragments are wrapped in one template and executed with
                        // the stored-procedure command type. The resulting table becomes the
                        // message payload, even if it is empty.
                        WlConfirmationGuid = string.Format(StringTable.Get(459611), WlConfirmationGuid);
                        dt = Common.SqlExecute.ExecuteAsDataTable(myCon, WlConfirmationGuid, null, null, null, CommandType.StoredProcedure);
                    }

                    // The message model carries the warehouse, user and token of the current
                    // request, together with fixed type codes.
                    DBUtility.PhoneInterface.SendMessageXG sendMessage = new DBUtility.PhoneInterface.SendMessageXG();
                    DBUtility.PhoneInterface.SendMessageXG.SendMessageDispatchModel messageModel = new DBUtility.PhoneInterface.SendMessageXG.SendMessageDispatchModel();
                    messageModel.MsgType = IntConstants.Get(95604);
                    messageModel.SendType = IntConstants.Get(95608);
                    messageModel.PlatformType = IntConstants.Get(95612);
                    messageModel.BillType = IntConstants.Get(95616);
                    messageModel.WareHouseName = BaseMethod.WareHouseName(this);
                    messageModel.WhNo = BaseMethod.WhNo(this);
                    messageModel.UserName = BaseMethod.UserName(this);
                    messageModel.UserID = BaseMethod.UserID(this);
                    messageModel.Token = BaseMethod.Token(this);
                    sendMessage.SendDispatchMessage(dt, messageModel);
                    // Success is recorded only after every bill, the batch query and the message
                    // send have completed.
                    jr.SetCode(IntConstants.Get(95620));
                    jr.regLog(StringTable.Get(461033));

                    return jr.ToJson();
                }

            }
            catch (Exception ex)
            {
                jr.regExceptionLog(ex.Message);
                jr.regLog(StringTable.Get(454591));
                return jr.ToJson();
            }
        }
    }
}
