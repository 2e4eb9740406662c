/*
 * Cancels the dispatch of one or more vehicles and returns the outcome as a JSON string. It builds
 * two OR-joined SQL filters from the posted ClassID/DispatchNo pairs and reads the affected car
 * load bill rows and their distinct dispatch cards. It then runs one batch update that marks the
 * car load bills and their source dispatch card rows as cancelled. Only if that update reports a
 * positive count does it go on to the follow-up work: resetting card amounts, writing a course
 * record, and updating the grasp bill and ZENMEFEN index per row, then pushing a message for the
 * vehicles.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Web;
using System.Web.Mvc;
using EVTAVIA;
using Model;
using BLL;
using Newtonsoft.Json;
using static Model.Web_Query;

namespace EVTAVIA.Controllers
{
    public partial class RalmevelDispatchController : BaseController
    {
        /// <summary>
        /// 取消调度车辆
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public string CancelCarLoadBillIndex(List<CheckDispatchBillInfo> data)
        {
            // This instance is used only for the card amount resets; the separate dispatchBill
            // instance below handles the per-row records.
            DBUtility.DispatchBillPubClass dispaude = new DBUtility.DispatchBillPubClass();
            WebResResult result = new WebResResult();
            // Success starts false, so every early return or error path reports failure unless the
            // update later succeeds.
            result.Success = false;
            // A null list returns a parameter error before any database connection is opened.
            if (data == null)
            {
                result.ErrorInfo = "参数传入有误";
                return JsonConvert.SerializeObject(result);
            }
            try
            {
                DBUtility.DispatchBillPubClass dispatchBill = new DBUtility.DispatchBillPubClass();
                // The context is opened with the user's selected class and is disposed when the
                // using block ends, after all queries and follow-up calls.
                using (DBUtility.DbContext dbhelpCenterZENMEFEN = new DBUtility.DbContext(DBUtility.WebsiteUtils.DBOracle, this.CurUser.SelectClass))
                {
                    string strWhere = "";

                    string GYBM = "(";//调度单条件
                    string YFSQL = "(";//源单条件

                    // Each item adds one predicate to each filter using the same DispatchNo value,
                    // matched as DispatchNo on car load bills and as SourceBillNo on dispatch
                    // cards; single quotes are doubled so the value stays inside the SQL literal.
                    foreach (CheckDispatchBillInfo item in data)
                    {
                        GYBM = GYBM + string.Format(" (CLASSID='" + (item.ClassID + "").Replace("'", "''") + "' and DispatchNo='" + (item.DispatchNo + "").Replace("'", "''") + "') or");
                        YFSQL = YFSQL + string.Format(" (CLASSID='" + (item.ClassID + "").Replace("'", "''") + "' and SourceBillNo='" + (item.DispatchNo + "").Replace("'", "''") + "') or");
                    }
                    // Removes the trailing "or" left by the loop: for items (A,1),(B,2) the result
                    // is "( (CLASSID='A' and DispatchNo='1') or (CLASSID='B' and DispatchNo='2')
                    // )". An empty list leaves "()".
                    GYBM = GYBM.Trim().TrimEnd('r').TrimEnd('o') + ")";

                    // The corporation-specific SQL template receives the car load bill filter in
                    // its {0} slot; its rows are later passed to the vehicle message.
                    string carSql = string.Format(DBUtility.WebsiteUtils.GetCarLoadBillSql(CurUser.CorpCode), GYBM);
                    DataTable CarLoadBill = dbhelpCenterZENMEFEN.Query(carSql).Tables[0];

                    YFSQL = YFSQL.Trim().TrimEnd('r').TrimEnd('o') + ")";

                    //1、将磅单更改为已取消
                    strWhere = strWhere + string.Format("update A_CARLOADBILLINDEX set decimal3=2,dispatchstate=3 where {0}", GYBM);
                    // The dispatch card update is appended only when at least one item was posted.
                    if (data.Count > 0)
                    {
                        strWhere = strWhere + string.Format(" ;update A_DISPATCHCARDINDEX set dispatchstate=3 where {0}", YFSQL);
                    }

                    DataTable DispatchDate = new DataTable();
                    // These rows are read before the update runs, so the follow-up steps work from
                    // the rows as they were selected.
                    string courseSql = string.Format("select * from A_CARLOADBILLINDEX where {0}", GYBM);
                    DispatchDate = dbhelpCenterZENMEFEN.Query(courseSql).Tables[0];

                    // Distinct card numbers mean each dispatch card is reset once, even when it
                    // appears on several car load bills.
                    string cardSql = string.Format("select distinct DispatchCardNo from A_CARLOADBILLINDEX where {0}", GYBM);
                    DataTable DispatchCard = dbhelpCenterZENMEFEN.Query(cardSql).Tables[0];

                    // Both statements, joined by a semicolon, are sent in a single ExecuteSql
                    // call.
                    int iResult = dbhelpCenterZENMEFEN.ExecuteSql(strWhere);
                    if (iResult > 0)
                    {
                        result.Success = true;
                        result.ErrorInfo = "操作成功!";
                        // Errors in the follow-up steps are caught here and ignored, so the
                        // response stays successful once the update has succeeded.
                        try
                        {
                            foreach (DataRow row in DispatchCard.Rows)
                            {
                                // The returned text does not affect the response.
                                string resetResult = dispaude.ResetDispatchCardAmount(row["DispatchCardNo"].ToString(), CurUser.SelectClass);
                            }

                            foreach (DataRow row in DispatchDate.Rows)
                            {
                                // Each cancelled row gets a course entry at the PlanAmount step,
                                // recording its source class, dispatch number, driver and plate.
                                DBUtility.DispatchBillPubClass.Belrator_DispatchBillCourse cdbugland = new DBUtility.DispatchBillPubClass.Belrator_DispatchBillCourse();
                                cdbugland.CubClassID = CurUser.SelectClass;
                                cdbugland.CubSourceClassID = row["ClassID"].ToString();
                                cdbugland.CubSourceBillNo = row["DispatchNo"].ToString();
                                cdbugland.CubDriver = row["SiJi"].ToString();
                                cdbugland.CubOperateStep = DBUtility.DispatchBillPubClass.Steps.PlanAmount;
                                cdbugland.CubOperateInfo = "取消调度单";
                                cdbugland.CubOperatorID = CurUser.LoginID;
                                cdbugland.CubRemark = "车牌号" + row["ChePai"].ToString();
                                cdbugland.CubOperateClass = "取消调度";
                                bool courseResult = dispatchBill.BelratorDispatchBillCourseRecord(cdbugland);

                                // Each row is also written to the grasp bill, keyed by
                                // corporation, class, dispatch number and card.
                                Model.JsonClass.DispatchWriteGraspBillModel graspModel = new Model.JsonClass.DispatchWriteGraspBillModel();
                                graspModel.CorpCode = CurUser.CorpCode;
                                graspModel.ClassID = CurUser.SelectClass;
                                graspModel.DispatchNo = row["DispatchNo"].ToString();
                                graspModel.DispatchClassID = row["ClassID"].ToString();
                                graspModel.DispatchCardNo = row["DispatchCardNo"].ToString();
                                bool graspResult = dispatchBill.DispatchWriteGraspBill(graspModel);

                                // The ZENMEFEN index entry for the source bill is updated with
                                // empty plate, driver, remark and state values.
                                DBUtility.DispatchBillPubClass.UpdateBelratorZENMEFENBillIndexModel zenmefenModel = new DBUtility.DispatchBillPubClass.UpdateBelratorZENMEFENBillIndexModel();
                                zenmefenModel.ClassID = CurUser.SelectClass;
                                zenmefenModel.SourceClassID = row["ClassID"].ToString();
                                zenmefenModel.SourceBillNo = row["DispatchNo"].ToString();
                                zenmefenModel.ChePai = "";
                                zenmefenModel.SiJi = "";
                                zenmefenModel.Remark = "";
                                zenmefenModel.BillState = "";
                                bool zenmefenResult = dispatchBill.UpdateBelratorZENMEFENBillIndex(zenmefenModel);
                            }

                            DBUtility.PhoneInterface.SendMessageXG xgcus = new DBUtility.PhoneInterface.SendMessageXG();
                            DBUtility.PhoneInterface.SendMessageXG.SendMessageDispatchModel model = new DBUtility.PhoneInterface.SendMessageXG.SendMessageDispatchModel();
                            model.message_type = 3;
                            model.expire_time = 0;
                            model.send_type = 0;
                            model.loop_times = 0;
                            model.LoginID = CurUser.LoginID;
                            model.CloudServer = CurUser.CloudServer;
                            model.ClassID = CurUser.SelectClass;
                            model.CorpCode = CurUser.CorpCode;
                            model.UserID = CurUser.UserID;
                            // The message is built from the car load bill rows that were read
                            // before the update.
                            xgcus.SendMessageCAR(CarLoadBill, model);
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        // A zero or negative count from ExecuteSql leaves Success false.
                        result.ErrorInfo = "操作失败!";
                    }
                }
                return JsonConvert.SerializeObject(result);
            }
            catch (Exception ex)
            {
                // The exception text goes into Data, while ErrorInfo carries the generic failure
                // message.
                result.Data = ex.Message;
                result.ErrorInfo = "操作失败!";
                return JsonConvert.SerializeObject(result);
            }
        }

    }
}
