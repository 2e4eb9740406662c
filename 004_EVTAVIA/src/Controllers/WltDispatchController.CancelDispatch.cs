/*
 * Cancels a batch of dispatch bills in two stages. First it builds two pipe-separated lists of
 * DES-encrypted keys, one led by each bill's Bill_Key and one by its Customs_Net_Key, and passes
 * each list to the Proc_Wlt_DisPachBillCancel stored procedure, keeping the first result table of
 * each call. Then it reads each bill's current status, and only for bills in the 已核 state it saves
 * the bill with the 撤单 step, runs the read-write save and updates the bill index. Finally it sends
 * an IM message built from each result table and returns the WebResResult as JSON.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using System.Timers;
using System.Web.Mvc;
using DBUtility;
using DBUtility.PhoneInterface;
using static Model.JsonClass;
using static Model.Web_Query;
using static System.Net.Mime.MediaTypeNames;

namespace EVTAVIA.Controllers
{
    public partial class WltDispatchController : BaseController
    {
        /// <summary>
        /// 发货单撤销接口(已核签但未发货的委里得物流单)(正式)
        /// </summary>
        /// <param name="CheckData"></param>
        /// <returns></returns>
        public string CancelDispatchInfo(List<CheckedDispatchBillModel> CheckData)
        {
            var res = new WebResResult();
            // res starts out as a default system error, so the reply stays an error unless the end
            // of the method overwrites errmsg.
            res.SetDefaultSystemError(WebResResult.InterfaceLog);
            // Set when any bill found in the database is not in the 已核 state, and it decides the
            // final message.
            bool hasCancelErr = false;
            try
            {
                #region 操作数据库
            
            string Errsql = "";//错误信息提示
            DataTable dt_Rsg = new DataTable();
            DataTable dt_Rsg2 = new DataTable();
            using (DbContext _oMsDbContext = DbContextFactory.CreateOmsDbContext(BLLFactory<App_AppSettings>.GetValue(), GetAppPublicParmSetting()))
            {
                try
                {
                    string sql = "", sql2 = "";
                    foreach (CheckedDispatchBillModel cd in CheckData)//撤单清空海关的发货信息
                    {
                        string wltkey = "YOUR_WLT_KEY";
                        string SPLit = "~";
                        // Each entry is the literal prefix plus the DES encryption of
                        // "Bill_Key~Bill_CUSTOMS~ERP_CreateDateTimes~", followed by a pipe. For
                        // example, two bills give "prefixA|prefixB|".
                        sql += wltkey + "" + SecurityCode.DESEncrypt(cd.Bill_Key + SPLit + cd.Bill_CUSTOMS + SPLit + cd.ERP_CreateDateTimes + SPLit) + "|";
                        // Same format as the first list, but led by Customs_Net_Key instead of
                        // Bill_Key.
                        sql2 += wltkey + "" + SecurityCode.DESEncrypt(cd.Customs_Net_Key + SPLit + cd.Bill_CUSTOMS + SPLit + cd.ERP_CreateDateTimes + SPLit) + "|";

                    }
                    //修改订单订单状态为已撤单，开始做单才允许执行撤单
                    if (sql.Trim().Length > 1)
                    {
                        // The trailing pipe is stripped and the procedure name is joined on with a
                        // comma, forming one command string run as a stored procedure. An empty
                        // CheckData leaves the list empty, so the call is skipped.
                        sql = "Proc_Wlt_DisPachBillCancel," + sql.Substring(0, sql.Length - 1);
                        // Only the first result table is kept, and it is later used for the first
                        // message send.
                        dt_Rsg = _oMsDbContext.Query(sql, null, null, null, CommandType.StoredProcedure).Tables[0];
                    }
                    if (sql2.Trim().Length > 1)
                    {
                        sql2 = "Proc_Wlt_DisPachBillCancel," + sql2.Substring(0, sql2.Length - 1);
                        dt_Rsg2 = _oMsDbContext.Query(sql2, null, null, null, CommandType.StoredProcedure).Tables[0];
                    }

                }
                catch (Exception ae)
                {


                }

                // Runs after the batch procedures whether or not they succeeded, because
                // exceptions in that block are caught there.
                foreach (CheckedDispatchBillModel cd in CheckData)
                {
                    Errsql = "单据ID:" + cd.Bill_Key + ";";//查询返回的状态记录
                    // Looks up the bill by bill key, customs net key and customs. A bill with no
                    // row is skipped without setting an error.
                    DataTable dt = _oMsDbContext.Query("Proc_GetDispatchBillDateTimes", new
                    {
                        Bill_Key = cd.Bill_Key,
                        Customs_Net_Key = cd.Customs_Net_Key,
                        Bill_CUSTOMS = cd.Bill_CUSTOMS

                    }, null, null, null, CommandType.StoredProcedure);
                    WriteWebVisitLog("测试CD--2" + Errsql + "状态:" + dt.Rows.Count, DateTime.Now.ToString() + "_CancelDispatchTest");
                    if (dt.Rows.Count > 0)
                    {
                        // Only a bill whose stored status equals 已核 is cancelled. Any other status
                        // marks the batch as having an error.
                        if (Int32.Parse(Convert.ToString(Convert.ToDecimal(dt.Rows[0]["Bill_Status"]))) == (int)DispatchBillPubClass.BillStatus.已核)
                        {//已核状态才允许进来执行撤单        
                            // The bill's course data is loaded for the merchant token before its
                            // properties are set. The save below then writes it with the 撤单 step
                            // and the 删除 type.
                            DispatchBillPubClass BLL = new DispatchBillPubClass(); DispatchBillPubClass.UserAccount loginUser = new DispatchBillPubClass.UserAccount(); loginUser.AccountMsgToken = MerchantMsgToken;
                            BLL.Belrator_DispatchBillCourseLoad(loginUser, cd.Bill_Key); BLL.ContainerKey = cd.Container_Nbr; BLL.Appcode = cd.Bill_CY; BLL.Bill_Type = "删除";
                            BLL.DispatchBillStatus = (int)DispatchBillPubClass.Steps.撤单; BLL.errMsg = "单据已撤单";
                            bool rb = BLL.Belrator_DispatchBillCourseSave();

                            //撤单预核过则头寸解锁,通知电信
                            DispatchBillPubClass TephPM = new DispatchBillPubClass();
                            Model.JsonClass.DispatchWriteGraspBillModel TephLogin = new Model.JsonClass.DispatchWriteGraspBillModel();
                            TephLogin.Login = MerchantMsgToken; TephLogin.Bill_Key = cd.Bill_Key; TephLogin.Customs_Net_Key = cd.Customs_Net_Key; TephLogin.Bill_Type = "";
                            TephLogin.Read_Type = (int)DispatchBillPubClass.ReadType.读单方式;
                            // Runs the read-write save for this bill and customs net key, using
                            // the 读单方式 read type and an empty bill type.
                            bool reb = TephPM.ReadWriteWlt_DispatchBillSave(TephLogin);

                            //电信委里得头寸释放
                            DispatchBillPubClass BLL2 = new DispatchBillPubClass(); DispatchBillPubClass.UpdateBelratorZENMEFENBillIndexModel LoginModel = new DispatchBillPubClass.UpdateBelratorZENMEFENBillIndexModel();
                            LoginModel.Login = MerchantMsgToken; LoginModel.Bill_Key = cd.Bill_Key; LoginModel.Bill_Type = ""; LoginModel.OperationID = ""; LoginModel.Bill_User = ""; LoginModel.Customs_Net_Key = cd.Customs_Net_Key;LoginModel.Container_Nbr = "";
                            // Updates the bill index for the same bill and customs net key, with
                            // the other fields empty.
                            bool reb2 = BLL2.UpdateBelratorZENMEFENBillIndex(LoginModel);

                        }
                        else
                        {
                            // errmsg keeps only the text of the latest failing bill, and later
                            // successful bills do not clear hasCancelErr.
                            res.errmsg = "发货单撤销接口：该发货单已被核或为首次新增(或已撤单)单据";
                            hasCancelErr = true;
                        }

                    }
                }
                SendMessageXG sendMessage = new SendMessageXG();
                #region 是否给客户推送消息
                SendMessageXG.SendMessageDispatchModel model = new SendMessageXG.SendMessageDispatchModel();
                model.ActType = "IM";
                model.ContentData = "DispatchAckFull";
                ////客户
                model.CusMsgToken = MerchantMsgToken;
                ////发送者
                model.user = MerchantMsgToken;
                #endregion
                  // Sends the IM notification from the first procedure's table. If that procedure
                  // did not run, dt_Rsg is still the empty table created above.
                  sendMessage.SendMessageDispatchNR(dt_Rsg, model);

                // A fresh model with the same settings is built for the second result table.
                model = new SendMessageXG.SendMessageDispatchModel();
                model.ActType = "IM";
                model.ContentData = "DispatchAckFull";
                model.CusMsgToken = MerchantMsgToken;
                model.user = MerchantMsgToken;
                sendMessage.SendMessageDispatchNR(dt_Rsg2, model);
            }

                #endregion

            }
            catch (Exception ae)
            {
                // Any exception outside the inner batch block returns at once with the exception
                // message and a generic error text.
                res.errdetail = ae.Message;
              
                res.errmsg= "发货单撤销错误请通知IT";
                return JsonHelp.WebResResultToJson(res);
            }
            // If no bill failed the status check, the message is replaced with the success text.
            // Otherwise errmsg keeps the last failure text.
            if (!hasCancelErr)
                res.errmsg = "所有发货单均已撤销";
            return JsonHelp.WebResResultToJson(res);
        }
      
    }
}
