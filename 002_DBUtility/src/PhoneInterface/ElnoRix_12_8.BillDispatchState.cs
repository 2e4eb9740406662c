/*
 * Dispatches a bill: it builds statement text from a time-format constant, a per-company key and
 * the model's EncryKey, runs that statement in a transaction, and then sends two dispatch
 * notifications to two recipient tables. The same class also lists VIP card types and marks bills
 * as board-printed. The dispatch work happens only when GetXGUrl returns an empty string, because
 * that is the one case that loads the tables and fills resultJson. Each write opens its own
 * DbContext from ContextFactory, begins a transaction and commits. On any exception it rolls back
 * if a transaction is still open, then rethrows.
 */
using System;
using System.Data;
using Model;
using static Model.JsonClass;

namespace DBUtility.PhoneInterface
{
    internal partial class ElnoRix_12_8 : BasePhoneInterface
    {
        /// <summary>
        /// 分派订单
        /// </summary>
        /// <param name="model"></param>
        public override void UpdateBIllDispatchState(GetDispatchBillListModel model)
        {
            // resultJson holds the update statement text. It stays empty unless the switch below
            // fills it, and an empty value means nothing is written or sent.
            string resultJson = string.Empty;
            DataTable dt = new DataTable();
            // dt1 gets the recipients of the first message and tab1 those of the second. tab2 gets
            // rows whose xgToken and duizhanghao columns are passed to SetTransferProperty.
            DataTable dt1 = new DataTable();
            DataTable tab1 = new DataTable();
            DataTable tab2 = new DataTable();

            string activityMinSql = "";
            string arriveMinSql = "";
            // The time format defaults to the seconds constant, and 驾校充值 bills switch it to the
            // milliseconds constant.
            string timesRefValT = K.YYYY_MM_Dd_HH_mm_ss;
            string floatMin = string.Empty;
            if (model.BillType == K.BillPayType.驾校充值)
            {
                timesRefValT = K.YYYY_MM_Dd_HH_mm_ss_SSS;
            }
            string xgUrl = this.GetXGUrl(model.CompanyId);
            string xgkey = "";
            xgkey = this.GetKeyByEncryKey(model.CompanyId);
            // floatMin is filled from the company key only when that key is non-empty; otherwise
            // it adds nothing to the strings built below.
            if (!xgkey.IsEmptyString())
            {
                floatMin = string.Format("" + xgkey + "");
            }

            // Only the empty-URL case is handled. For any other URL no case matches, resultJson
            // stays empty, and the method ends without writing or messaging.
            switch (xgUrl)
            {
                case "":
                    activityMinSql = string.Format("" + timesRefValT + "" + floatMin + "" + model.EncryKey + "");
                    dt1 = this.QueryForMySql(activityMinSql, model.CompanyId);

                    arriveMinSql = string.Format("" + timesRefValT + "" + floatMin + "" + model.EncryKey + "");
                    tab1 = this.QueryForMySql(arriveMinSql, model.CompanyId);

                    using (DbContext ctx = ContextFactory.Instance.CreateContext(model.CompanyId))
                    {
                        // arriveMinSql is run twice: once through QueryForMySql into tab1 and
                        // again through the company DbContext into tab2.
                        tab2 = ctx.ExecuteDataTable(arriveMinSql, null, null, null, CommandType.Text);
                    }

                    // The update text repeats the format, key and EncryKey sequence twice.
                    resultJson = string.Format("" + timesRefValT + "" + floatMin + "" + model.EncryKey + ""
                        + timesRefValT + "" + floatMin + "" + model.EncryKey + "");
                    break;
            }

            if (!resultJson.IsEmptyString())
            {
                using (DbContext ctx = ContextFactory.Instance.CreateContext(model.CompanyId))
                {
                    Boolean dealOK = false;
                    try
                    {
                        ctx.BeginTransaction();
                        // The statement gets a BillId parameter. dealOK is true only when at least
                        // one row changed, and it gates all the messaging after the commit.
                        dealOK = ctx.Execute(resultJson, new { BillId = model.BillId }, ctx.Transaction) > 0;
                        ctx.Commit();
                    }
                    catch (System.Exception)
                    {
                        if (ctx.IsInTransaction)
                        {
                            ctx.Rollback();
                        }
                        // Rethrowing after the rollback passes the original exception to the
                        // caller, and no notifications are sent.
                        throw;
                    }

                    if (dealOK)
                    {
                        // SetTransferProperty runs once per tab2 row. An empty tab2 skips it, but
                        // both messages are still sent.
                        foreach (DataRow dr in tab2.Rows)
                        {
                            SetTransferProperty(model, dr["xgToken"].ConvertToString(), dr["duizhanghao"].ConvertToString());
                        }

                        // The two messages share type, content and bill fields. They differ only
                        // in Messagestatus (1 or 2) and in the recipient table (dt1 or tab1), and
                        // GetBillCode is called separately for each.
                        SendMessageXG sx = new SendMessageXG();
                        SendMessageXG.SendMessageDispatchModel sendMsgMsg = new SendMessageXG.SendMessageDispatchModel();
                        sendMsgMsg.MessageType = K.XGMessageMyNewDispatch;
                        sendMsgMsg.MessageContent = K.NewDispatch;
                        sendMsgMsg.NotificationMsg = K.DispatchMsg;
                        sendMsgMsg.Messagestatus = 1;
                        sendMsgMsg.BillId = model.BillId;
                        sendMsgMsg.BillCode = this.GetBillCode(model.BillId, model.CompanyId);
                        sendMsgMsg.CompanyId = model.CompanyId;
                        sendMsgMsg.BillStatus = model.Status;
                        sendMsgMsg.isboechat = "0";
                        sx.SendInformation(dt1, sendMsgMsg);

                        SendMessageXG.SendMessageDispatchModel trainMsg = new SendMessageXG.SendMessageDispatchModel();
                        trainMsg.MessageType = K.XGMessageMyNewDispatch;
                        trainMsg.MessageContent = K.NewDispatch;
                        trainMsg.NotificationMsg = K.DispatchMsg;
                        trainMsg.Messagestatus = 2;
                        trainMsg.BillId = model.BillId;
                        trainMsg.BillCode = this.GetBillCode(model.BillId, model.CompanyId);
                        trainMsg.CompanyId = model.CompanyId;
                        trainMsg.BillStatus = model.Status;
                        trainMsg.isboechat = "0";
                        sx.SendInformation(tab1, trainMsg);
                    }
                }
            }
        }

        #region 电子教练卡的类型

        /// <summary>
        /// 电子教练卡的类型
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        public override DataTable GetVipCardTypeList(GetGetVipCardTypeListObject m)
        {
            // Reads every VIP card type with no filter. The first table of the returned DataSet is
            // the result.
            string strSql = "SELECT Name,VipCardTypeId,CardDesc FROM dbo.VipCard";

            return DbHelperFactory.Instance.GetDbHelper(m.CompanyId).ExecuteDataSet(strSql).Tables[0];
        }

        #endregion

        #region 招牌打印成功
        public override bool SubmitGraspBillPrintSuccess(SubmitGraspBillPrintSuccess model)
        {
            // ToReplaceToString turns BillIds into text that is spliced into the IN clause, while
            // BoardType is bound as a parameter.
            string billIDString = model.BillIds.ToReplaceToString(model.CompanyId);
            string updateSql = string.Format("UPDATE dbo.BillHead SET BoardType = @BoardType,IsBoardPrint = 1  WHERE Id IN( {0})", billIDString);
            int res = 0;
            using (DbContext ctx = ContextFactory.Instance.CreateContext(model.CompanyId))
            {
                try
                {
                    ctx.BeginTransaction();
                    res = ctx.Execute(updateSql, new { BoardType = model.BoardType }, ctx.Transaction);
                    ctx.Commit();
                }
                catch (System.Exception)
                {
                    if (ctx.IsInTransaction)
                    {
                        ctx.Rollback();
                    }
                    throw;
                }
            }

            // Returns true when at least one bill row was updated. For example, three ids that all
            // exist give res 3 and true, and ids that match no rows give false.
            return res > 0;
        }
        #endregion
    }
}
