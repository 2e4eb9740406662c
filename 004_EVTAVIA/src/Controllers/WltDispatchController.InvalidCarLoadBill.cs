/*
 * Changes the loading information of a hazardous-goods customer bill and reworks the dispatch of
 * its vehicles, with a second action that only rewrites the bill's KTypeID. The full path checks
 * the bill through a stored procedure, reads the vehicles on it, and pulls matching recent
 * send-car vehicles out of dispatch. It then updates KTypeID and runs the invalidation procedure
 * inside one transaction. Only after a commit are the vehicles read earlier put back into
 * dispatch, their index rows blanked and batch messages sent. Each action opens its own DbContext
 * per call, disposes it in finally, and answers with a JSON WebResResult.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Model;
using DBUtility;
using System.Data;
using BLL;
using System.Data.SqlClient;
using System.Data.OleDb;
using static Model.JsonClass;
using DBUtility.PhoneInterface;

namespace EVTAVIA.Controllers
{
    public partial class WltDispatchController : BaseController
    {
        /// <summary>
        /// 第三种调度发车危化品业务:根据客户提单修改发车单装车信息
        /// </summary>
        /// <param name="BillID">客户提单id</param>
        /// <param name="KTypeID">修改成的装车信息id</param>
        /// <returns>修改结果</returns>
        public string InvalidCarLoadBillIndex(string BillID, string KTypeID)
        {
            //返回操作结果
            WebResResult n = new WebResResult();
            // State stays 0 on every path except the committed success branch, so callers can test
            // State alone.
            n.State = 0;

            try
            {
                if (!string.IsNullOrEmpty(BillID))
                {
                    // The context is opened only once BillID is present, so a null or empty ID
                    // returns before any database access.
                    DbContext ORM = new DbContext(GetConnDB(), Select_CompID_ByID(this));
                    try
                    {
                        // The same anonymous object binds BillID to @SPID in the check procedure,
                        // the three text queries and the invalidation procedure.
                        object SPID = new { SPID = BillID };
                        string SName = "Belrator_QueryChangeCarLoadData";

                        //校验提单是否可修改
                        if (ORM.ExecuteSingle<int>(0, SName, SPID, null, null, CommandType.StoredProcedure) > 0)
                        {
                            // A procedure result above zero, for example 1, means the bill is
                            // cancelled, and the method returns here with State 0 before anything
                            // is read or changed.
                            BLL_RETURN_VALUE(n, "提单已取消,无法修改装车信息");
                            return MODEL_TO_JSON_DATA(n);
                        }

                        //查询该提单已组的车辆信息
                        DataTable dt = Select_BelratorZENMEFENBillIndexList_ByBillID(this, BillID);

                        //查询用户名
                        string cmdText = "select * from RUser_View where ID=@SPID";
                        // These rows become the recipient list of the second batch message, which
                        // is sent only after a commit.
                        DataTable dtLogin1 = ORM.ExecuteDataTable(cmdText, SPID, null, null, CommandType.Text);

                        string SPName = "exec Belrator_InvalidCarLoadBillIndex @SPID";

                        //查询其他大货司机的占用
                        string cmdText2 = "select * from FRTSendCar WHERE CreateTime > GETDATE()-3 AND ISNULL(AuditState,0) <2 AND BillID in ( SELECT ID FROM  dbo.BelratorZENMEFENBillIndex A WHERE A.KTypeState IN (2,3,7) AND A.IsCancel IS NULL AND A.CarLoadID = @SPID )";
                        // A row created two days ago with a null AuditState is included, because
                        // ISNULL turns null into 0 and 0 < 2. A row with AuditState 2, or one
                        // older than three days, is left out.
                        DataTable dtFRTSendCar = ORM.ExecuteDataTable(cmdText2, SPID, null, null, CommandType.Text);

                        //循环车辆，退出调度
                        DispatchBillPubClass DPC1 = new DispatchBillPubClass();
                        // Each matching vehicle is written out of dispatch one by one before the
                        // transaction starts, so these calls stay in effect whether the procedure
                        // later commits or rolls back.
                        foreach (DataRow lrow in dtFRTSendCar.Rows)
                        {
                            DispatchWriteGraspBillModel graspBill = new DispatchWriteGraspBillModel();    //退出调度订单
                            // Each row gets the current user's name and company and the same
                            // BillID, so only the nature ID and phone vary per vehicle.
                            graspBill.CreateUser = Select_UserName_ByID(this);
                            graspBill.CompID = Select_CompID_ByID(this);
                            graspBill.NatureID = ObjectToString(lrow["NatureID"]);
                            graspBill.MobilePhone = ObjectToString(lrow["MobilePhone"]);
                            graspBill.BelratorZENMEFENBillIndexID = BillID;    //关联前端框架抢单订单ID
                            graspBill.Explain = "修改危化品装车信息";    //车辆状态说明
                            //开始调度
                            DPC1.wlt_WriteToGraspBill(graspBill);
                        }

                        //查询提单中已组的车辆
                        string cmdText3 = "select * from BelratorZENMEFENBillIndex_View where BillID=@SPID";
                        // This is read before the transaction and the procedure, so the
                        // re-dispatch loop works from the vehicles as they stood before the bill
                        // was invalidated.
                        DataTable dt2 = ORM.ExecuteDataTable(cmdText3, SPID, null, null, CommandType.Text);

                        // The KTypeID update and the procedure run in one transaction, kept only
                        // when the procedure changes rows.
                        ORM.BeginTransaction();

                        //修改提单装车信息
                        if (!string.IsNullOrEmpty(KTypeID))    //判断是否有装车点
                        {
                            // With an empty KTypeID this update is skipped and only the procedure
                            // decides the outcome. The update's row count is not checked, so a
                            // BillID with no matching row still goes on to the procedure.
                            SqlDbParameters param1 = new SqlDbParameters();
                            param1.Add("BillID", BillID);
                            param1.Add("KtypeID", KTypeID);
                            int h = ORM.ExecuteNonQuery("Update BelratorZENMEFENBillIndex set KTypeID =@KtypeID  where id =@BillID", param1);
                        }

                        // Only a positive row count from the stored procedure counts as success;
                        // on zero, no vehicle re-enters dispatch, no notice goes out, the KTypeID
                        // update above is rolled back and the caller gets the failure message.
                        if (ORM.ExecuteNonQuery(SPName, SPID) > 0)
                        {
                            // Committing before dispatch and messaging means a failure in the loop
                            // or in the sends cannot undo the database changes.
                            ORM.Commit();

                            //循环提单已组的车辆，进入调度
                            foreach (DataRow lrow in dt2.Rows)
                            {
                                // Each vehicle is re-entered as a hazardous (ISHY 1) second-step
                                // dispatch, using phone, tractor number and vehicle type from the
                                // snapshot read before the procedure.
                                DispatchBillPubClass.Belrator_DispatchBillCourse belratorMsgInfo = new DispatchBillPubClass.Belrator_DispatchBillCourse();
                                belratorMsgInfo.CompID = Select_CompID_ByID(this);
                                belratorMsgInfo.Belrator_MobilePhone = ObjectToString(lrow["MobilePhone"]);
                                belratorMsgInfo.Belrator_TractorNumber = ObjectToString(lrow["TractorNumber"]);
                                belratorMsgInfo.Belrator_VehicleType = ObjectToString(lrow["VehicleType"]);
                                belratorMsgInfo.Belrator_BirthType = DispatchBillPubClass.Steps.Belrator_DispatchBillCourse_Second;//修改为大货直装发车的订单调度
                                belratorMsgInfo.ISHY = "1";    //判断是否危险品 0：否，1：是
                                belratorMsgInfo.AuditUser = Select_UserLogin_ByID(this);
                                belratorMsgInfo.Remark = "所属单位:" + ObjectToString(lrow["CompID"]);
                                belratorMsgInfo.LogMsg = "修改提单颜色装车信息发送消息";

                                //开始调度
                                DPC1.wlt_DispatchBillCourse(belratorMsgInfo);

                                //修改抢单订单状态为未调度
                                DispatchBillPubClass.UpdateBelratorZENMEFENBillIndexModel uu = new DispatchBillPubClass.UpdateBelratorZENMEFENBillIndexModel();
                                // The reset carries company, phone and tractor number and sends
                                // load ID, driver ID and both duty phones as empty strings.
                                uu.CompID = Select_CompID_ByID(this);
                                uu.MobilePhone = ObjectToString(lrow["MobilePhone"]);
                                uu.TractorNumber = ObjectToString(lrow["TractorNumber"]);
                                uu.LoadID = "";
                                uu.DutyMobilePhone = "";
                                uu.DriverID = "";
                                uu.DutyMobilePhone2 = "";
                                //开始修改
                                DPC1.DB_UpdateBelratorZENMEFENBillIndex(uu);
                            }

                            //批量发送消息
                            SendMessageXG xgsend = new SendMessageXG();
                            // The two message models are built identically and differ only in the
                            // table they are sent against: the vehicles read for the bill here,
                            // and the RUser_View rows below.
                            SendMessageXG.SendMessageDispatchModel objcontent = new SendMessageXG.SendMessageDispatchModel();
                            objcontent.display_type = (int)CarDispatch_DisplayType.UpdateDispatchBill;//修改订单的装车信息
                            objcontent.message_type = 1;
                            objcontent.expire_time = 0;
                            objcontent.send_type = 0;
                            objcontent.SendUserLogin = Select_UserLogin_ByID(this);
                            objcontent.SendRealName = Select_RealName_ByID(this);
                            objcontent.SendCompID = Select_CompID_ByID(this);
                            objcontent.SendUserName = Select_UserName_ByID(this);
                            objcontent.SendPhone = Select_UserPhone_ByID(this);
                            // dt was read before the procedure ran, so the drivers grouped on the
                            // bill at that time are the ones notified.
                            xgsend.sendCustomMessageBatch(dt, objcontent);

                            //通知发车计划登陆人
                            SendMessageXG.SendMessageDispatchModel cmodel = new SendMessageXG.SendMessageDispatchModel();
                            cmodel.display_type = (int)CarDispatch_DisplayType.UpdateDispatchBill;//修改订单的装车信息
                            cmodel.message_type = 1;
                            cmodel.expire_time = 0;
                            cmodel.send_type = 0;
                            cmodel.SendUserLogin = Select_UserLogin_ByID(this);
                            cmodel.SendRealName = Select_RealName_ByID(this);
                            cmodel.SendCompID = Select_CompID_ByID(this);
                            cmodel.SendUserName = Select_UserName_ByID(this);
                            cmodel.SendPhone = Select_UserPhone_ByID(this);
                            xgsend.sendCustomMessageBatch(dtLogin1, cmodel);

                            //返回成功
                            n.State = 1;
                            BLL_RETURN_VALUE(n, "修改成功!");
                            return MODEL_TO_JSON_DATA(n);
                        }

                        // The vehicles taken out of dispatch above are not restored here, even
                        // though the transaction is discarded.
                        ORM.Rollback();
                        BLL_RETURN_VALUE(n, "修改装车信息失败!");
                        return MODEL_TO_JSON_DATA(n);
                    }
                    finally
                    {
                        if (ORM != null)
                            ORM.Dispose();
                    }
                }

                // Null and empty BillID both end here with State 0. Whitespace-only IDs pass the
                // check and go on to the database.
                BLL_RETURN_VALUE(n, "提单ID不能为空!");
                return MODEL_TO_JSON_DATA(n);
            }
            catch (Exception ex)
            {
                // Any exception, including ones from dispatch or messaging after the database
                // changes, is returned to the caller as its message with State 0; an uncommitted
                // KTypeID update is rolled back when the context is disposed, committed changes
                // and vehicles already pulled out of dispatch are not.
                BLL_RETURN_VALUE(n, ex.Message);
                return MODEL_TO_JSON_DATA(n);
            }
        }

        /// <summary>
        /// 仅修改托头KTypeID 用于拉圈的装车点编的不正确
        /// </summary>
        /// <param name="BillID">客户提单id</param>
        /// <param name="KtypeID">修改成的装车信息id</param>
        /// <returns>修改结果</returns>
        public string InvalidBillLoadUpdateKtype(string BillID, string KtypeID)
        {
            //返回操作结果
            WebResResult n = new WebResResult();

            // Unlike the full path, this action has no transaction, no cancellation check and no
            // dispatch or messaging; it only rewrites KTypeID on the row whose id equals BillID.
            int result = 0;
            try
            {
                // Neither value is checked, and a BillID that matches no row gives result 0 and
                // the failure message.
                SqlDbParameters param = new SqlDbParameters();
                param.Add("BillID", BillID);
                param.Add("KtypeID", KtypeID);

                DbContext ORM = new DbContext(GetConnDB(), Select_CompID_ByID(this));
                try
                {
                    //修改提单装车信息
                    result = ORM.ExecuteNonQuery("Update BelratorZENMEFENBillIndex set KTypeID =@KtypeID  where id =@BillID", param);
                    // Any positive count, such as 1 for a single matching row, counts as success.
                    if (result > 0)
                    {
                        n.State = 1;
                        BLL_RETURN_VALUE(n, "修改成功!");
                    }
                    else
                    {
                        n.State = 0;
                        BLL_RETURN_VALUE(n, "修改失败!");
                    }
                }
                finally
                {
                    if (ORM != null)
                        ORM.Dispose();
                }
                // The JSON is built after the finally block, so the context is already disposed
                // when the answer is returned.
                return MODEL_TO_JSON_DATA(n);
            }
            catch (Exception)
            {
                // The exception text is dropped here, so callers see the same message for a
                // database error as for a zero row count, unlike the full path, which returns
                // ex.Message.
                BLL_RETURN_VALUE(n, "修改失败!");
                n.State = 0;
                return MODEL_TO_JSON_DATA(n);
            }
        }
    }
}
