/*
 * Updates the state of a delivery or pickup bill for the phone interface and then notifies
 * clients. It reads two account settings, builds SQL by joining resource strings with the escaped
 * bill id, and queries the express and pickup rows. It then runs one combined statement in a
 * transaction with the user's LoginID and, on success, pushes refreshes and sends two dispatch
 * messages. The same class returns an empty VIP card type table and runs a formatted statement for
 * a print-success submit.
 */
using Model;
using static Model.JsonClass;
using Singletons;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Transactions;

namespace DBUtility.PhoneInterface
{
    internal partial class AccessoryBillPhoneInterface : BasePhoneInterface
    {
        /// <summary>
        /// 更新送(取)货单状态
        /// </summary>
        /// <param name="model"></param>
        public override void UpdateBIllDispatchState(GetDispatchBillListModel model)
        {
            // Stays empty unless the DispatchWeight branch builds the statement; the whole
            // update-and-notify block below is gated on it.
            string resultStr = string.Empty;
            // Filled from the pickup query; its rows drive the per-row refresh pushes after a
            // successful update.
            DataTable dt_Update = new DataTable();
            DataTable dt_Select_Cancel = new DataTable();
            DataTable dt_Select_Express = new DataTable();
            DataTable dt_Select_PickUp = new DataTable();

            #region Data
            string sql_Express = "";
            string sql_PickUp = "";
            // Inserted into every SQL text below; replaced by another resource string when
            // model.IsBusiness matches the compared value.
            string xml_sltype = StringResources.GetString(8360957);
            string str_OutDeptName = string.Empty;
            if (model.IsBusiness == StringResources.GetString(46100))
            {
                xml_sltype = StringResources.GetString(8360970);
            }

            // Holds the DispatchWeight account setting for the database, copied to sql_weight and
            // compared below.
            string strSql = AccountSetting.Get(model.DbName, "DispatchWeight");
            string str_failmsg = AccountSetting.Get(model.DbName, "OutDeptName");
            // The emptiness test yields 1 for an empty setting and 0 otherwise, and that flag is
            // compared with a constant; when the test fails, str_OutDeptName stays empty and adds
            // nothing to the SQL.
            if ((string.IsNullOrEmpty(str_failmsg) ? 1 : 0) == IntConstants.GetInt(220756))
            {
                // The setting value sits inside the format text, so any braces in it are parsed by
                // string.Format as placeholders.
                str_OutDeptName = string.Format(string.Concat(StringResources.GetString(8360993), str_failmsg, StringResources.GetString(51021)), new object[IntConstants.GetInt(220760)]);
            }
            string sql_weight = strSql;
            // All SQL is built only when DispatchWeight equals this resource string; otherwise
            // resultStr stays empty and nothing is updated or sent.
            if (sql_weight == StringResources.GetString(2027340))
            {
                // The array size and each slot index come from constants, and string.Concat joins
                // slots in array order, so those indices set the order of the SQL text; unset
                // slots are null and add nothing.
                string[] param_Express = new string[IntConstants.GetInt(220764)];
                param_Express[IntConstants.GetInt(220768)] = StringResources.GetString(8361074);
                param_Express[IntConstants.GetInt(220772)] = xml_sltype;
                param_Express[IntConstants.GetInt(220776)] = StringResources.GetString(8362042);
                param_Express[IntConstants.GetInt(220780)] = str_OutDeptName;
                param_Express[IntConstants.GetInt(220784)] = StringResources.GetString(58088);
                // The bill id is the only caller-supplied value spliced into the text, and it goes
                // through EscapeSqlLiteral first.
                param_Express[IntConstants.GetInt(220788)] = EscapeSqlLiteral(model.BillId);
                param_Express[IntConstants.GetInt(220792)] = StringResources.GetString(6365062);
                // Placeholders in the joined text resolve against an array of null elements, which
                // format as empty strings.
                sql_Express = string.Format(string.Concat(param_Express), new object[IntConstants.GetInt(220796)]);
                // The first result table is kept for the express message sent after the update.
                dt_Select_Express = DbHelperSQL.Query(PublicHelper.sConn(model.DbName), sql_Express).Tables[0];

                string[] param_Data = new string[IntConstants.GetInt(220800)];
                param_Data[IntConstants.GetInt(220804)] = StringResources.GetString(8363892);
                param_Data[IntConstants.GetInt(220808)] = xml_sltype;
                param_Data[IntConstants.GetInt(220812)] = StringResources.GetString(8364882);
                param_Data[IntConstants.GetInt(220816)] = str_OutDeptName;
                param_Data[IntConstants.GetInt(220820)] = StringResources.GetString(58088);
                param_Data[IntConstants.GetInt(220824)] = EscapeSqlLiteral(model.BillId);
                param_Data[IntConstants.GetInt(220828)] = StringResources.GetString(6365062);
                sql_PickUp = string.Format(string.Concat(param_Data), new object[IntConstants.GetInt(220832)]);
                // Built like the express query from a different set of resource strings; the
                // result goes to the pickup message.
                dt_Select_PickUp = DbHelperSQL.Query(PublicHelper.sConn(model.DbName), sql_PickUp).Tables[0];

                using (DbContext context = new DbContext(ConnectionStringProvider.GetConnection(), model.DbName))
                {
                    // Runs sql_PickUp a second time on its own context; because this happens
                    // before the update, dt_Update holds the rows as they were beforehand.
                    dt_Update = DapperExtensions.ExecuteDataTable(context, sql_PickUp, null, null, null, (CommandType)IntConstants.GetInt(220836));
                }

                // Two blocks, each with the type string, department text and escaped bill id, are
                // joined into the single statement run below.
                string[] param_Cancel = new string[IntConstants.GetInt(220840)];
                param_Cancel[IntConstants.GetInt(220844)] = StringResources.GetString(8366438);
                param_Cancel[IntConstants.GetInt(220848)] = xml_sltype;
                param_Cancel[IntConstants.GetInt(220852)] = StringResources.GetString(8367286);
                param_Cancel[IntConstants.GetInt(220856)] = str_OutDeptName;
                param_Cancel[IntConstants.GetInt(220860)] = StringResources.GetString(58088);
                param_Cancel[IntConstants.GetInt(220864)] = EscapeSqlLiteral(model.BillId);
                param_Cancel[IntConstants.GetInt(220868)] = StringResources.GetString(8370272);
                param_Cancel[IntConstants.GetInt(220872)] = xml_sltype;
                param_Cancel[IntConstants.GetInt(220876)] = StringResources.GetString(8371380);
                param_Cancel[IntConstants.GetInt(220880)] = str_OutDeptName;
                param_Cancel[IntConstants.GetInt(220884)] = StringResources.GetString(58088);
                param_Cancel[IntConstants.GetInt(220888)] = EscapeSqlLiteral(model.BillId);
                param_Cancel[IntConstants.GetInt(220892)] = StringResources.GetString(6371728);
                resultStr = string.Format(string.Concat(param_Cancel), new object[IntConstants.GetInt(220896)]);
            }
            #endregion

            // The statement runs only when this emptiness check matches the constant.
            if ((string.IsNullOrEmpty(resultStr) ? 1 : 0) == IntConstants.GetInt(220900))
            {
                //调用配送方法更改状态
                using (DbContext context = new DbContext(ConnectionStringProvider.GetConnection(), model.DbName))
                {
                    bool isSuccess = IntConstants.GetInt(220904) != 0;
                    try
                    {
                        // The transaction is opened first and passed explicitly to Execute so the
                        // statement runs inside it.
                        context.BeginTransaction();
                        // Supplies the LoginID parameter from model.UserID.
                        var parameters = new { LoginID = model.UserID };
                        IDbTransaction transaction = context.Transaction;
                        // Success means the affected row count is greater than the constant.
                        isSuccess = DapperExtensions.Execute(context, resultStr, parameters, transaction, null, null) > IntConstants.GetInt(220908);
                        // The commit happens even when no rows were affected; isSuccess then stays
                        // false and no notifications go out.
                        context.Commit();
                    }
                    catch (Exception)
                    {
                        // Rolls back only if a transaction is still open, then rethrows, so the
                        // caller sees the error and no pushes are made.
                        if (context.IsInTransaction)
                        {
                            context.Rollback();
                        }

                        throw;
                    }

                    //更改成功后推送
                    if (isSuccess)
                    {
                        foreach (DataRow dr in dt_Update.Rows)
                        {
                            // Sends one refresh per dt_Update row with two column values as
                            // strings; a DBNull value becomes an empty string.
                            bool resBool = BillChangePush.NotifyRefresh(this, model, dr[StringResources.GetString(6371868)].ToString(), dr[StringResources.GetString(157983)].ToString());
                        }

                        SendMessageXG SMX = new SendMessageXG();

                        // The first message carries the express rows; flag fields come from
                        // constants and the login name is looked up for the user and database.
                        SendMessageXG.SendMessageDispatchModel dispatchmodel = new SendMessageXG.SendMessageDispatchModel();
                        dispatchmodel.carBillOrOther = IntConstants.GetInt(220912);
                        dispatchmodel.isEtypeOrMore = IntConstants.GetInt(220916);
                        dispatchmodel.state = IntConstants.GetInt(220920);
                        dispatchmodel.editUserOrDate = IntConstants.GetInt(220924);
                        dispatchmodel.LoginID = model.UserID;
                        dispatchmodel.LoginName = new SendMessageXG().GetLoginName(model.UserID, model.DbName);
                        dispatchmodel.DBName = model.DbName;
                        dispatchmodel.EditionName = model.EditionName;
                        dispatchmodel.DispatchStopContent = "";
                        SMX.SendInformation(dt_Select_Express, dispatchmodel);

                        // A fresh model keeps values from the express message from carrying over
                        // to the pickup message.
                        dispatchmodel = new SendMessageXG.SendMessageDispatchModel();
                        dispatchmodel.carBillOrOther = IntConstants.GetInt(220928);
                        dispatchmodel.isEtypeOrMore = IntConstants.GetInt(220932);
                        dispatchmodel.state = IntConstants.GetInt(220936);
                        dispatchmodel.editUserOrDate = IntConstants.GetInt(220940);
                        dispatchmodel.LoginID = model.UserID;
                        dispatchmodel.LoginName = new SendMessageXG().GetLoginName(model.UserID, model.DbName);
                        dispatchmodel.DBName = model.DbName;
                        dispatchmodel.EditionName = model.EditionName;
                        dispatchmodel.DispatchStopContent = "";
                        SMX.SendInformation(dt_Select_PickUp, dispatchmodel);
                    }
                }
            }

        }

        /// <summary>
        /// 获取vip卡类型列表
        /// </summary>
        public override DataTable GetVipCardTypeList(GetGetVipCardTypeListObject m)
        {
            // No query runs; callers always get an empty table.
            return new DataTable();
        }


        #region 提交抢单的打印成功状态
        /// <summary>
        /// 提交抢单的打印成功状态
        /// </summary>
        public override bool SubmitGraspBillPrintSuccess(Model.JsonClass.SubmitGraspBillPrintSuccess model)
        {
            // For DbName "A01" and BillID "123" the content is "A01:123".
            string content = model.DbName + ":" + model.BillID;
            // The resource template receives BillNo and the content as its two format arguments,
            // and the result is run as SQL.
            string log = string.Format(StringResources.GetString(8399694), model.BillNo, content);
            int result = DbHelperSQL.ExecuteSql(string.Concat(ConnectionStrings.ServerPrefix(), model.DbName), log);

            // The returned flag comes from a constant, not from the row count in result.
            return IntConstants.GetInt(222496) != 0;
        }
        #endregion

    }
}
