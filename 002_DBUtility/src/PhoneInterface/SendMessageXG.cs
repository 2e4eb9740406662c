/*
 * Sends mobile push notifications for bill approval events and records who was notified in the
 * database. Each public entry method picks a notification path from a state value (and, in one
 * state, from an allAudit flag). It checks a push configuration through
 * Belrator_MessagePushConfigMain, queries receiver rows, and hands each row to PushAndRecord,
 * which pushes and appends record SQL. A delimiter-separated SentList and an accumulated RecordSql
 * string are passed by ref, so a receiver is recorded at most once per group, and all records are
 * written in one ExecuteSql call at the end. All SQL runs through QueryTable or ExecuteSql with
 * connection strings found in app settings by DBName, and text values are quote-escaped by
 * EscapeSql before being formatted into StringResources templates.
 */
using System;
using System.Linq;
using System.Data;
using System.Configuration;
using Model;
using Singletons;

namespace DBUtility.PhoneInterface
{
    //审批信鸽推送服务类型
    public partial class SendMessageXG
    {
        #region  服务推送器Belrator_MessagePushConfigMain
        /// <summary>
        /// 服务推送器
        /// </summary>
        /// <param name="DBName"></param>
        /// <param name="PushType"></param>
        /// <param name="Receiver"></param>
        /// <param name="PushName"></param>
        /// <returns></returns>
        public bool Belrator_MessagePushConfigMain(string DBName, string PushType, string Receiver, string PushName)
        {
            // Forwards to the five-argument overload with an empty string in the third position,
            // so the two resource strings callers pass here become that overload's Receiver and
            // PushName; the bool result decides whether a group of notifications is sent at all.
            return Belrator_MessagePushConfigMain(DBName, PushType, "", Receiver, PushName);           
        }
        #endregion  返回服务推送器：Belrator_MessagePushConfigMain

        /// <summary>
        /// 审批信鸽推送服务
        /// </summary>
        /// <param name="billID"></param>
        /// <param name="teamID"></param>
        /// <param name="submitUserID"></param>
        /// <param name="state"></param>
        /// <param name="allAudit"></param>
        /// <param name="DBName"></param>
        /// <param name="EditionName"></param>
        /// <param name="ZTCode"></param>
        public void SendApprovalMessage(string billID, string teamID, string submitUserID, string state, string allAudit, string DBName, string EditionName, string ZTCode)
        {
            // A null or empty bill ID makes the whole method do nothing: no push, no query and no
            // record.
            if (!string.IsNullOrEmpty(billID))
            {
                // One message model is created and reused for every receiver below. Each push
                // overwrites Receiver, Title, Content and SendTime, while fields set once, such as
                // ZTName and BillID, carry through all pushes.
                Model.Belrator_XGPushModel modelXG = XGPush.CreateMessage();
                string PushTitle = StringResources.GetString(11812955);
                string MsgZB = "";
                // These start as empty tables, so a branch that does not refill them leaves them
                // with zero rows.
                System.Data.DataTable dtPigeon = new DataTable(), dtTeam = new DataTable(), dtUser = new DataTable();
                // TeamName and TeamDetail stay empty unless a team lookup returns rows. RecordSql
                // collects statements from every branch and is executed once at the end.
                string TeamName = "", TeamDetail = "", LoginName = "", RecordSql = "";
                //单位名称
                if (!string.IsNullOrEmpty(ZTCode))
                {
                    // The unit name comes from a separate connection whose app-settings key is a
                    // resource string. It is queried by unit code when one is given.
                    modelXG.ZTName = DbHelperSQL.GetSingle(ConfigurationManager.AppSettings[StringResources.GetString(48477)], string.Format(StringResources.GetString(11810922), EscapeSql(ZTCode))).ToString();
                }
                else
                {
                    // Used when ZTCode is null or empty: the same kind of lookup, keyed by the
                    // escaped DBName instead.
                    modelXG.ZTName = DbHelperSQL.GetSingle(ConfigurationManager.AppSettings[StringResources.GetString(48477)], string.Format(StringResources.GetString(11811021), EscapeSql(DBName))).ToString();
                }
                //模块区分
                modelXG.Module = StringResources.GetString(11812964);
                modelXG.BillID = billID;
                //推送账套
                modelXG.DBName = DBName;
                // SentList starts as the delimiter alone, so the membership test in PushAndRecord
                // (delimiter + receiver + delimiter) can match the first receiver too. With
                // delimiter D, the list grows from DaD to DaDbD.
                string SentList = StringResources.GetString(102729);
                // PushType is whatever XGPush.CreateMessage put on the new model. It is passed
                // unchanged to every configuration check in this method.
                string PushType = modelXG.PushType;
                // The state string selects one of four paths by comparison with resource strings.
                // Any other value sends nothing and leaves RecordSql empty, so nothing is written.
                if (state == StringResources.GetString(50856))
                {
                    // Receivers on this path are notified only when the configuration check
                    // returns true for this account database, push type and the two resource
                    // arguments.
                    if (Belrator_MessagePushConfigMain(modelXG.DBName, PushType, StringResources.GetString(11812995), StringResources.GetString(11813012)))
                    {
                        //信鸽推送：审批人员
                        dtPigeon = GetAuditPigeon(billID, "", DBName);
                        // The team, login name and message text are looked up only when at least
                        // one receiver row exists.
                        if (dtPigeon.Rows.Count > 0)
                        {
                            // This path uses the teamID argument as given. The other state paths
                            // derive the team from the bill through LoadBillTeam.
                            dtTeam = GetTeamName(teamID, DBName);
                            // If several team rows come back, the last row's values win. With no
                            // rows, TeamName and TeamDetail remain empty strings.
                            foreach (System.Data.DataRow dr in dtTeam.Rows)
                            {
                                TeamName = dr[StringResources.GetString(625576)].ToString();
                                // One resource substring in the team detail is replaced by another
                                // before the detail is embedded in the message.
                                TeamDetail = dr[StringResources.GetString(11813035)].ToString().Replace(StringResources.GetString(11813052), StringResources.GetString(11813057));
                            }
                            // Returns an empty string when the submitter ID matches no row, so the
                            // message then begins directly with the fixed fragment.
                            LoginName = GetLoginName(submitUserID, DBName);
                            // The same body text goes to every receiver in the loop below. It is
                            // built from the submitter's name, the team detail and two fixed
                            // fragments.
                            MsgZB = LoginName + StringResources.GetString(11813062) + TeamDetail + StringResources.GetString(11813069);
                            modelXG.DBName = DBName;
                            // Resetting SentList starts a fresh dedup list for this receiver
                            // group.
                            SentList = StringResources.GetString(102729);
                            foreach (System.Data.DataRow dr in dtPigeon.Rows)
                            {
                                // The receiver comes from a column of the current row and replaces
                                // the previous receiver on the shared model.
                                modelXG.Receiver = dr[StringResources.GetString(11813080)].ToString();
                                modelXG.Module = StringResources.GetString(11812964);
                                modelXG.ModuleName = TeamName;
                                // SentList and RecordSql are passed by ref, so each call sees the
                                // receivers already recorded and extends the same batch of record
                                // SQL.
                                PushAndRecord(modelXG, dr, PushTitle, MsgZB, submitUserID, LoginName, EditionName, DBName, ref SentList, ref RecordSql);
                            }
                        }
                    }
                }//审批通过
                else if (state == StringResources.GetString(152958))
                {
                    // Resolves teamID, TeamName and TeamDetail from the bill itself, overwriting
                    // the local value of the teamID parameter. The resource suffix completes the
                    // query that LoadBillTeam starts.
                    LoadBillTeam(billID, StringResources.GetString(7367588), DBName, ref teamID, ref TeamName, ref TeamDetail);
                    // The login name of submitUserID is used both in the message text and as the
                    // sender name in every record on this path.
                    LoginName = GetLoginName(submitUserID, DBName);
                    // allAudit chooses between notifying the submitter plus the next approvers, or
                    // only the submitter. Any other value sends nothing on this path.
                    if (allAudit == StringResources.GetString(44253))
                    {
                        string SubmitName = "";
                        //通知提交人
                        if (Belrator_MessagePushConfigMain(modelXG.DBName, PushType, StringResources.GetString(11816093), StringResources.GetString(11816114)))
                        {
                            // Each group has its own configuration check just above it, so the
                            // submitter group and the approver group can be enabled independently.
                            dtUser = GetSubmitAuditPigeon(billID, DBName);
                            // The order is a fixed fragment, the team detail, the acting user's
                            // login name, then a closing fragment.
                            MsgZB = StringResources.GetString(11816143) + TeamDetail + LoginName + StringResources.GetString(11816152);
                            SentList = StringResources.GetString(102729);
                            foreach (System.Data.DataRow dr in dtUser.Rows)
                            {
                                modelXG.Receiver = dr[StringResources.GetString(11813080)].ToString();
                                SubmitName = dr[StringResources.GetString(985123)].ToString();
                                modelXG.ModuleName = TeamName;
                                // The sender passed to PushAndRecord is the submitUserID argument
                                // and its login name, not the submitter read from the row.
                                PushAndRecord(modelXG, dr, PushTitle, MsgZB, submitUserID, LoginName, EditionName, DBName, ref SentList, ref RecordSql);
                            }
                        }
                        //通知下级审批人
                        if (Belrator_MessagePushConfigMain(modelXG.DBName, PushType, StringResources.GetString(11812995), StringResources.GetString(11816114)))
                        {
                            // The submitter is queried again instead of reusing the table above,
                            // because the block above does not run when its configuration check
                            // fails.
                            dtUser = GetSubmitAuditPigeon(billID, DBName);
                            // Falls back to an empty name when no submitter row exists, which
                            // avoids indexing Rows[0] of an empty table.
                            SubmitName = dtUser.Rows.Count > 0 ? dtUser.Rows[0][StringResources.GetString(985123)].ToString() : "";
                            dtPigeon = GetAuditPigeon(billID, "", DBName);
                            // Approver messages start with the submitter's name taken from the
                            // first submitter row. The submitter-group messages above do not
                            // include it.
                            MsgZB = SubmitName + StringResources.GetString(11816167) + TeamDetail + LoginName + StringResources.GetString(11816174);
                            // Because of this reset, a person already recorded in the submitter
                            // group gets a second record in this group.
                            SentList = StringResources.GetString(102729);
                            foreach (System.Data.DataRow dr in dtPigeon.Rows)
                            {
                                modelXG.Receiver = dr[StringResources.GetString(11813080)].ToString();
                                PushAndRecord(modelXG, dr, PushTitle, MsgZB, submitUserID, LoginName, EditionName, DBName, ref SentList, ref RecordSql);
                            }
                        }
                    }
                    else if (allAudit == StringResources.GetString(152958))
                    {
                        //全部审批通过时通知提交人
                        if (Belrator_MessagePushConfigMain(modelXG.DBName, PushType, StringResources.GetString(11816093), StringResources.GetString(11816189)))
                        {
                            // This submitter-only group is gated by a configuration check whose
                            // last argument differs from the other submitter checks.
                            dtUser = GetSubmitAuditPigeon(billID, DBName);
                            // The message has no actor name, only the team detail between two
                            // fixed fragments.
                            MsgZB = StringResources.GetString(11816143) + TeamDetail + StringResources.GetString(11816218);
                            SentList = StringResources.GetString(102729);
                            foreach (System.Data.DataRow dr in dtUser.Rows)
                            {
                                modelXG.Receiver = dr[StringResources.GetString(11813080)].ToString();
                                modelXG.ModuleName = TeamName;
                                PushAndRecord(modelXG, dr, PushTitle, MsgZB, submitUserID, LoginName, EditionName, DBName, ref SentList, ref RecordSql);
                            }
                        }
                    }
                }//审批退回
                else if (state == StringResources.GetString(152972))
                {
                    // Uses the same bill-derived team lookup and SQL suffix as the previous state
                    // path.
                    LoadBillTeam(billID, StringResources.GetString(7367588), DBName, ref teamID, ref TeamName, ref TeamDetail);
                    LoginName = GetLoginName(submitUserID, DBName);
                    // SubmitName is set in the first loop and set again in the second block, so
                    // the second block does not depend on the first having run.
                    string SubmitName = "";
                    //通知提交人
                    if (Belrator_MessagePushConfigMain(modelXG.DBName, PushType, StringResources.GetString(11816093), StringResources.GetString(11816114)))
                    {
                        dtUser = GetSubmitAuditPigeon(billID, DBName);
                        // Same framing as the approval message to the submitter, but with a
                        // different closing fragment.
                        MsgZB = StringResources.GetString(11816143) + TeamDetail + LoginName + StringResources.GetString(11816241);
                        SentList = StringResources.GetString(102729);
                        foreach (System.Data.DataRow dr in dtUser.Rows)
                        {
                            modelXG.Receiver = dr[StringResources.GetString(11813080)].ToString();
                            SubmitName = dr[StringResources.GetString(985123)].ToString();
                            modelXG.ModuleName = TeamName;
                            PushAndRecord(modelXG, dr, PushTitle, MsgZB, submitUserID, LoginName, EditionName, DBName, ref SentList, ref RecordSql);
                        }
                    }
                    //通知已审批人员
                    if (Belrator_MessagePushConfigMain(modelXG.DBName, PushType, StringResources.GetString(11812995), StringResources.GetString(11816114)))
                    {
                        dtUser = GetSubmitAuditPigeon(billID, DBName);
                        SubmitName = dtUser.Rows.Count > 0 ? dtUser.Rows[0][StringResources.GetString(985123)].ToString() : "";
                        // Unlike the other GetAuditPigeon calls, this one passes submitUserID and
                        // so selects the user-filtered query fragment.
                        dtPigeon = GetAuditPigeon(billID, submitUserID, DBName);
                        // The approvers get the submitter's name first, then the team detail, the
                        // acting user and the same closing fragment as the submitter message.
                        MsgZB = SubmitName + StringResources.GetString(11816167) + TeamDetail + LoginName + StringResources.GetString(11816241);
                        SentList = StringResources.GetString(102729);
                        foreach (System.Data.DataRow dr in dtPigeon.Rows)
                        {
                            modelXG.Receiver = dr[StringResources.GetString(11813080)].ToString();
                            modelXG.ModuleName = TeamName;
                            PushAndRecord(modelXG, dr, PushTitle, MsgZB, submitUserID, LoginName, EditionName, DBName, ref SentList, ref RecordSql);
                        }
                    }
                }
                else if (state == StringResources.GetString(46367))
                {
                    // On this path the configuration check comes before every lookup, so nothing
                    // is queried when it fails.
                    if (Belrator_MessagePushConfigMain(modelXG.DBName, PushType, StringResources.GetString(11812995), StringResources.GetString(11816114)))
                    {
                        // Passes a different SQL suffix resource than the other LoadBillTeam
                        // calls. The same resource also closes the user filter in GetAuditPigeon.
                        LoadBillTeam(billID, StringResources.GetString(51021), DBName, ref teamID, ref TeamName, ref TeamDetail);
                        LoginName = GetLoginName(submitUserID, DBName);
                        MsgZB = LoginName + StringResources.GetString(11816167) + TeamDetail + StringResources.GetString(11816256);
                        // The receivers come from a query formatted inline with the escaped bill
                        // ID, not from one of the helper methods.
                        string CmdStr = string.Format(StringResources.GetString(11816271), EscapeSql(billID));
                        dtPigeon = QueryTable(DBName, CmdStr);
                        SentList = StringResources.GetString(102729);
                        LoginName = GetLoginName(submitUserID, DBName);
                        foreach (System.Data.DataRow dr in dtPigeon.Rows)
                        {
                            modelXG.Receiver = dr[StringResources.GetString(11813080)].ToString();
                            modelXG.ModuleName = TeamName;
                            PushAndRecord(modelXG, dr, PushTitle, MsgZB, submitUserID, LoginName, EditionName, DBName, ref SentList, ref RecordSql);
                        }
                    }
                }
                //保存推送记录
                if (!string.IsNullOrEmpty(RecordSql))
                {
                    // Runs every statement appended to RecordSql as one command on the account
                    // database. It is skipped when no receiver was recorded.
                    int j = ExecuteSql(DBName, RecordSql);
                }
            }
        }
        /// <summary>
        /// 货币类型，信鸽推送业务
        /// </summary>
        /// <param name="billID"></param>
        /// <param name="billCode"></param>
        /// <param name="teamID"></param>
        /// <param name="submitUserID"></param>
        /// <param name="state"></param>
        /// <param name="allAudit"></param>
        /// <param name="DBName"></param>
        /// <param name="EditionName"></param>
        /// <param name="ZTCode"></param>
        public void SendMoneyBillMessage(string billID, string billCode, string teamID, string submitUserID, string state, string allAudit, string DBName, string EditionName, string ZTCode)
        {
            // Like the approval method, a null or empty bill ID skips everything.
            if (!string.IsNullOrEmpty(billID))
            {
                Model.Belrator_XGPushModel modelXG = XGPush.CreateMessage();
                // DBName is set first, so every configuration check and query below uses
                // modelXG.DBName or the same DBName argument.
                modelXG.DBName = DBName;
                //单位名称
                if (!string.IsNullOrEmpty(ZTCode))
                {
                    // The unit-name lookup is the same as in SendApprovalMessage: by unit code
                    // when one is given, otherwise by database name.
                    modelXG.ZTName = DbHelperSQL.GetSingle(ConfigurationManager.AppSettings[StringResources.GetString(48477)], string.Format(StringResources.GetString(11810922), EscapeSql(ZTCode))).ToString();
                }
                else
                {
                    modelXG.ZTName = DbHelperSQL.GetSingle(ConfigurationManager.AppSettings[StringResources.GetString(48477)], string.Format(StringResources.GetString(11811021), EscapeSql(DBName))).ToString();
                }
                //模块区分
                modelXG.Module = StringResources.GetString(11812964);
                //模块的名称
                modelXG.ModuleName = StringResources.GetString(11817217);
                //模块编码
                modelXG.BillID = billID;
                //账单号
                modelXG.BillCode = billCode;
                //提交人
                string submitUserID1 = GetLoginName(submitUserID, DBName);
                // Uses the same title resource as the approval method, so both bill kinds share a
                // title.
                string PushTitle = StringResources.GetString(11812955);
                string MsgZB = "";
                string RecordSql = "";
                // This fixed text stands in the messages where the approval method places the team
                // detail.
                string BillTypeText = StringResources.GetString(11817228);
                string PushType = modelXG.PushType;
                System.Data.DataTable dtPigeon = new DataTable();
                System.Data.DataTable dtSubmit = new DataTable();
                // This is the only SentList initialisation before the first state's loop, which
                // does not reset it again.
                string SentList = StringResources.GetString(102729);
                // The first state is compared with a different resource string than in
                // SendApprovalMessage. The other three comparisons use the same resources.
                if (state == StringResources.GetString(44250))
                {
                    #region  信鸽推送：通知审批人员
                    if (Belrator_MessagePushConfigMain(modelXG.DBName, PushType, StringResources.GetString(11812995), StringResources.GetString(11813012)))
                    {
                        // Approvers for money bills come from a money-specific query keyed only by
                        // bill ID.
                        dtPigeon = GetAuditSendMoneyPigeon(billID, modelXG.DBName);
                        // submitUserID1 holds the looked-up login name, not an ID, so the message
                        // starts with a readable name.
                        MsgZB = submitUserID1 + StringResources.GetString(11813062) + BillTypeText + StringResources.GetString(11813069);
                        foreach (System.Data.DataRow dr in dtPigeon.Rows)
                        {
                            modelXG.Receiver = dr[StringResources.GetString(11813080)].ToString();
                            // The sender ID is the raw submitUserID and the sender name is
                            // submitUserID1.
                            PushAndRecord(modelXG, dr, PushTitle, MsgZB, submitUserID, submitUserID1, EditionName, DBName, ref SentList, ref RecordSql);
                        }
                    }
                    #endregion
                }
                else if (state == StringResources.GetString(152958))
                {
                    // Same split as the approval path: one allAudit value notifies the submitter
                    // and the approvers, the other notifies only the submitter.
                    if (allAudit == StringResources.GetString(44253))
                    {
                        string SubmitName = "";
                        //通知提交人
                        if (Belrator_MessagePushConfigMain(modelXG.DBName, PushType, StringResources.GetString(11816093), StringResources.GetString(11816114)))
                        {
                            // Submitter rows come from the money-specific submitter query. Each
                            // row's receiver column is pushed to.
                            dtSubmit = GetSubmitSendMoneyPigeon(billID, modelXG.DBName);
                            MsgZB = StringResources.GetString(11816143) + BillTypeText + submitUserID1 + StringResources.GetString(11816152);
                            SentList = StringResources.GetString(102729);
                            foreach (System.Data.DataRow dr in dtSubmit.Rows)
                            {
                                modelXG.Receiver = dr[StringResources.GetString(11813080)].ToString();
                                SubmitName = dr[StringResources.GetString(985123)].ToString();
                                PushAndRecord(modelXG, dr, PushTitle, MsgZB, submitUserID, submitUserID1, EditionName, DBName, ref SentList, ref RecordSql);
                            }
                        }
                        //通知下级审批人
                        if (Belrator_MessagePushConfigMain(modelXG.DBName, PushType, StringResources.GetString(11812995), StringResources.GetString(11816114)))
                        {
                            // Queried again, so this block still gets the submitter's name when
                            // the submitter block was skipped.
                            dtSubmit = GetSubmitSendMoneyPigeon(billID, DBName);
                            // An empty name is used when there is no submitter row, instead of
                            // reading Rows[0] of an empty table.
                            SubmitName = dtSubmit.Rows.Count > 0 ? dtSubmit.Rows[0][StringResources.GetString(985123)].ToString() : "";
                            dtPigeon = GetAuditSendMoneyPigeon(billID, modelXG.DBName);
                            // The message starts with the submitter's name, then the bill-type
                            // text and the acting user's name.
                            MsgZB = SubmitName + StringResources.GetString(11816167) + BillTypeText + submitUserID1 + StringResources.GetString(11816174);
                            SentList = StringResources.GetString(102729);
                            foreach (System.Data.DataRow dr in dtPigeon.Rows)
                            {
                                modelXG.Receiver = dr[StringResources.GetString(11813080)].ToString();
                                PushAndRecord(modelXG, dr, PushTitle, MsgZB, submitUserID, submitUserID1, EditionName, DBName, ref SentList, ref RecordSql);
                            }
                        }
                    }
                    else if (allAudit == StringResources.GetString(152958))
                    {
                        //全部审批通过时推送
                        if (Belrator_MessagePushConfigMain(modelXG.DBName, PushType, StringResources.GetString(11816093), StringResources.GetString(11816114)))
                        {
                            // Notifies only the submitter rows. The message has no actor name.
                            dtSubmit = GetSubmitSendMoneyPigeon(billID, modelXG.DBName);
                            MsgZB = StringResources.GetString(11816143) + BillTypeText + StringResources.GetString(11816218);
                            SentList = StringResources.GetString(102729);
                            foreach (System.Data.DataRow dr in dtSubmit.Rows)
                            {
                                modelXG.Receiver = dr[StringResources.GetString(11813080)].ToString();
                                PushAndRecord(modelXG, dr, PushTitle, MsgZB, submitUserID, submitUserID1, EditionName, DBName, ref SentList, ref RecordSql);
                            }
                        }
                    }
                }
                else if (state == StringResources.GetString(152972))
                {
                    // SubmitName is reassigned in each block below, so it only carries a value
                    // within the block that set it.
                    string SubmitName = "";
                    //通知提交人
                    if (Belrator_MessagePushConfigMain(modelXG.DBName, PushType, StringResources.GetString(11816093), StringResources.GetString(11816114)))
                    {
                        // Same submitter query as in the approval state. The message closing
                        // differs, matching the approval method's third state.
                        dtSubmit = GetSubmitSendMoneyPigeon(billID, modelXG.DBName);
                        MsgZB = StringResources.GetString(11816143) + BillTypeText + submitUserID1 + StringResources.GetString(11816241);
                        SentList = StringResources.GetString(102729);
                        foreach (System.Data.DataRow dr in dtSubmit.Rows)
                        {
                            modelXG.Receiver = dr[StringResources.GetString(11813080)].ToString();
                            SubmitName = dr[StringResources.GetString(985123)].ToString();
                            PushAndRecord(modelXG, dr, PushTitle, MsgZB, submitUserID, submitUserID1, EditionName, DBName, ref SentList, ref RecordSql);
                        }
                    }
                    //通知审批人员
                    if (Belrator_MessagePushConfigMain(modelXG.DBName, PushType, StringResources.GetString(11812995), StringResources.GetString(11816114)))
                    {
                        dtSubmit = GetSubmitSendMoneyPigeon(billID, DBName);
                        SubmitName = dtSubmit.Rows.Count > 0 ? dtSubmit.Rows[0][StringResources.GetString(985123)].ToString() : "";
                        // GetAuditSendMoneyPigeon has no user filter, so in this state the
                        // approvers are chosen by bill ID alone.
                        dtPigeon = GetAuditSendMoneyPigeon(billID, modelXG.DBName);
                        MsgZB = SubmitName + StringResources.GetString(11816167) + BillTypeText + submitUserID1 + StringResources.GetString(11816241);
                        SentList = StringResources.GetString(102729);
                        foreach (System.Data.DataRow dr in dtPigeon.Rows)
                        {
                            modelXG.Receiver = dr[StringResources.GetString(11813080)].ToString();
                            PushAndRecord(modelXG, dr, PushTitle, MsgZB, submitUserID, submitUserID1, EditionName, DBName, ref SentList, ref RecordSql);
                        }
                    }
                }
                else if (state == StringResources.GetString(46367))
                {
                    // The fourth state notifies approvers only, after its configuration check
                    // passes.
                    if (Belrator_MessagePushConfigMain(modelXG.DBName, PushType, StringResources.GetString(11812995), StringResources.GetString(11816114)))
                    {
                        dtPigeon = GetAuditSendMoneyPigeon(billID, modelXG.DBName);
                        // The acting user's name leads, followed by the bill-type text and a
                        // closing fragment.
                        MsgZB = submitUserID1 + StringResources.GetString(11816167) + BillTypeText + StringResources.GetString(11816256);
                        SentList = StringResources.GetString(102729);
                        foreach (System.Data.DataRow dr in dtPigeon.Rows)
                        {
                            modelXG.Receiver = dr[StringResources.GetString(11813080)].ToString();
                            PushAndRecord(modelXG, dr, PushTitle, MsgZB, submitUserID, submitUserID1, EditionName, DBName, ref SentList, ref RecordSql);
                        }
                    }
                }
                //保存推送记录
                if (!string.IsNullOrEmpty(RecordSql))
                {
                    // Writes all collected record statements in one command, only when at least
                    // one was added.
                    int j = ExecuteSql(DBName, RecordSql);
                }
            }
        }
        /// <summary>
        /// 共享收款协议审核业务推送
        /// </summary>
        /// <param name="BillID"></param>
        /// <param name="BillCode"></param>
        public void SendShareCollectionMessage(string BillID, string BillCode, string BtypeName, string AccountBill, string OldBillTypeName, string OldBillCode, 
            string LoginID, string CollectionType, string DBName, string EditionName, string ZTCode,string ZTName)
        {
            // A null or empty BillID skips the push and the record.
            if (!string.IsNullOrEmpty(BillID))
            {
                string RecordSql = "";
                // Unlike the other entry methods, the unit name comes straight from the ZTName
                // argument with no database lookup.
                Model.Belrator_XGPushModel modelXG = XGPush.CreateMessage();
                modelXG.DBName = DBName;
                //单位简称
                modelXG.ZTName = ZTName;
                //审批人
                modelXG.Receiver = LoginID;
                //模块区分
                modelXG.Module = StringResources.GetString(11817237);
                //模块的名称
                modelXG.ModuleName = "";
                // BillID and BillCode go on the model so the pushed message carries the bill
                // identity.
                modelXG.BillID = BillID;
                modelXG.BillCode = BillCode;
                modelXG.BillTypeName = "";
                // AuditType and Operation get fixed resource values here. The other two entry
                // methods leave them as CreateMessage set them.
                modelXG.AuditType = StringResources.GetString(46370);
                modelXG.Operation = StringResources.GetString(48146);
                modelXG.Remark = "";
                System.Data.DataTable dtPigeon = new DataTable();
                // Every row returned for the single LoginID causes one push to that same receiver.
                dtPigeon = GetPushUserData(LoginID, DBName);
                string PushName = StringResources.GetString(11817268);
                string DetailContent = "";
                // A CollectionType equal to the resource selects the short content. Any other
                // value, including null, builds the longer content that adds the original bill
                // type and code.
                if (CollectionType == StringResources.GetString(11817281))
                {
                    DetailContent = StringResources.GetString(11817304) + BtypeName + StringResources.GetString(11817313) + BillCode;
                }
                else
                {
                    DetailContent = StringResources.GetString(11817304) + BtypeName + StringResources.GetString(11817344) + OldBillTypeName
                        + StringResources.GetString(155777) + OldBillCode + StringResources.GetString(11817313) + BillCode;
                }
                // SentList starts as the bare delimiter, as in the other methods.
                string SentList = StringResources.GetString(102729);
                foreach (System.Data.DataRow dr in dtPigeon.Rows)
                {
                    // Title and content are constant across rows but are reassigned on the shared
                    // model each time.
                    modelXG.Title = PushName;
                    modelXG.Content = DetailContent;
                    //时间推送
                    modelXG.SendTime = dr[StringResources.GetString(11811763)].ToString();
                    new XGPush().PushSingleAccount(modelXG);
                    // The receiver's name is looked up again for every row, although the receiver
                    // stays LoginID.
                    string ReceiverName = GetLoginName(modelXG.Receiver, DBName);
                    // EditionName must not be null, since ToString() is called on it.
                    string Edition = EditionName.ToString().Trim();
                    // The receiver never changes, so only the first row passes this test and adds
                    // record SQL. Later rows are pushed but not recorded.
                    if (!SentList.Contains(StringResources.GetString(102729) + modelXG.Receiver + StringResources.GetString(102729)))
                    {
                        RecordSql = RecordSql + string.Format(StringResources.GetString(11813095), EscapeSql(Edition), EscapeSql(modelXG.Receiver), EscapeSql(ReceiverName));
                        // Uses a different record template than PushAndRecord. LoginID fills the
                        // sender slot, and ReceiverName fills both name slots.
                        RecordSql = RecordSql + string.Format(StringResources.GetString(11817347), EscapeSql(Edition), EscapeSql(PushName), EscapeSql(DetailContent),
                            DateTime.Now.ToString(StringResources.GetString(102813)), EscapeSql(LoginID), EscapeSql(ReceiverName), EscapeSql(ReceiverName), EscapeSql(modelXG.Receiver));
                        SentList = SentList + modelXG.Receiver + StringResources.GetString(102729);
                    }
                }
                //保存推送记录
                if (!string.IsNullOrEmpty(RecordSql))
                {
                    // Runs the record statements once, after all rows are pushed.
                    int j = ExecuteSql(DBName, RecordSql);
                }
            }
        }
        #region  推送给接收人并拼接推送记录
        /// <summary>
        /// 推送给接收人，接收人未推送过时拼接推送记录
        /// </summary>
        private void PushAndRecord(Model.Belrator_XGPushModel modelXG, System.Data.DataRow dr, string PushTitle, string MsgZB, string SenderID, string SenderName,
            string EditionName, string DBName, ref string SentList, ref string RecordSql)
        {
            // Title and content are overwritten on the shared model for every receiver, so any
            // values from an earlier call are replaced.
            modelXG.Title = PushTitle;
            modelXG.Content = MsgZB;
            //时间推送
            modelXG.SendTime = dr[StringResources.GetString(11811763)].ToString();
            // A new XGPush instance sends the push for every call. The push is not deduplicated;
            // only the record below is.
            new XGPush().PushSingleAccount(modelXG);
            // The receiver's display name is looked up per call and may be empty if the ID matches
            // no user.
            string ReceiverName = GetLoginName(modelXG.Receiver, DBName);
            // EditionName must not be null, because ToString() is called on it. Surrounding
            // whitespace is trimmed before it is escaped into the record.
            string Edition = EditionName.ToString().Trim();
            // The delimiter on both sides keeps one ID from matching inside another. With a list
            // D12D, receiver 1 is tested as D1D and is not found.
            if (!SentList.Contains(StringResources.GetString(102729) + modelXG.Receiver + StringResources.GetString(102729)))
            {
                // Two statements are appended for each new receiver. The first holds the edition,
                // the receiver ID and the receiver's name.
                RecordSql = RecordSql + string.Format(StringResources.GetString(11813095), EscapeSql(Edition), EscapeSql(modelXG.Receiver), EscapeSql(ReceiverName));
                // The second holds the title, the message, the current local time formatted by a
                // resource pattern, and the sender and receiver details.
                RecordSql = RecordSql + string.Format(StringResources.GetString(11813441), EscapeSql(Edition), EscapeSql(PushTitle), EscapeSql(MsgZB),
                    DateTime.Now.ToString(StringResources.GetString(102813)), EscapeSql(SenderID), EscapeSql(SenderName), EscapeSql(ReceiverName), EscapeSql(modelXG.Receiver));
                // Adding the receiver plus a trailing delimiter keeps the list in the DaDbD shape
                // the membership test expects.
                SentList = SentList + modelXG.Receiver + StringResources.GetString(102729);
            }
        }
        #endregion
        #region  根据单据获取部门信息
        /// <summary>
        /// 根据单据获取部门ID、部门名称和部门说明
        /// </summary>
        private void LoadBillTeam(string billID, string SqlEnd, string DBName, ref string teamID, ref string TeamName, ref string TeamDetail)
        {
            // The query is the prefix, the escaped bill ID, then the caller's suffix appended as
            // is. Callers pass resource strings that must finish the statement.
            string CmdStr = StringResources.GetString(11815925) + EscapeSql(billID) + SqlEnd;
            System.Data.DataTable dtBill = QueryTable(DBName, CmdStr);
            // The last row wins. With no rows, teamID keeps the value the caller passed in.
            foreach (System.Data.DataRow dr in dtBill.Rows)
            {
                teamID = dr[StringResources.GetString(625576)].ToString();
            }
            // The team lookup runs even when teamID is still empty, and then it typically returns
            // no rows, leaving name and detail unchanged.
            System.Data.DataTable dtTeam = GetTeamName(teamID, DBName);
            foreach (System.Data.DataRow dr in dtTeam.Rows)
            {
                TeamName = dr[StringResources.GetString(625576)].ToString();
                // The detail gets the same substring replacement as in the submission path of
                // SendApprovalMessage.
                TeamDetail = dr[StringResources.GetString(11813035)].ToString().Replace(StringResources.GetString(11813052), StringResources.GetString(11813057));
            }
        }
        #endregion
        #region  数据库访问
        /// <summary>
        /// DBName is a key into appSettings that yields a connection string. Only the first table
        /// of the result is returned.
        /// </summary>
        private System.Data.DataTable QueryTable(string DBName, string CmdStr)
        {
            return DbHelperSQL.Query(ConfigurationManager.AppSettings[DBName], CmdStr).Tables[0];
        }

        private int ExecuteSql(string DBName, string CmdStr)
        {
            // Uses the same appSettings lookup and returns the count that DbHelperSQL.ExecuteSql
            // reports.
            return DbHelperSQL.ExecuteSql(ConfigurationManager.AppSettings[DBName], CmdStr);
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a single-quoted SQL literal,
        /// turning O'Neil into O''Neil. Null is returned as null, which string.Format and
        /// concatenation render as empty text.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion
        #region  消息推送+GetLoginName(loginID, DBName)+获取登陆人（信鸽）
        /// <summary>
        ///  获取登陆人
        /// </summary>
        /// <param name="loginID"></param>
        /// <param name="DBName"></param>
        /// <returns></returns>
        public string GetLoginName(string loginID, string DBName)
        {
            // Starts empty, so an unknown login ID gives an empty name instead of null.
            string LoginName = "";
            // The escaped login ID is placed between two fixed query fragments.
            string CmdStr = StringResources.GetString(11819831) + EscapeSql(loginID) + StringResources.GetString(11819991);
            System.Data.DataTable dtLoginName = QueryTable(DBName, CmdStr);
            // If several rows match, the last row's value is returned.
            foreach (System.Data.DataRow dr in dtLoginName.Rows)
            {
                LoginName = dr[StringResources.GetString(985123)].ToString();
            }
            return LoginName;
        }
        #endregion
        #region  消息推送+GetTeamName(TeamID, DBName)+根据部门信息获取部门名称（信鸽）
        /// <summary>
        /// 根据部门信息获取部门名称
        /// </summary>
        /// <param name="teamID"></param>
        /// <returns></returns>
        public System.Data.DataTable GetTeamName(string teamID, string DBName)
        {
            // The escaped team ID fills the template's only placeholder.
            string cmdstr = string.Format(StringResources.GetString(11820030), EscapeSql(teamID));
            return QueryTable(DBName, cmdstr);
        }
        #endregion
        #region  发送采购单采购员推送GetSubmitAuditPigeon(billID, DBName)+查询提交人信息（信鸽）
        /// <summary>
        /// 查询提交人信息
        /// </summary>
        /// <param name="billID"></param>
        /// <returns></returns>
        public System.Data.DataTable GetSubmitAuditPigeon(string billID, string DBName)
        {
            // The submitter query is keyed by the escaped bill ID alone.
            string cmdstr = string.Format(StringResources.GetString(11820824), EscapeSql(billID));
            return QueryTable(DBName, cmdstr);
        }
        #endregion  发送采购单采购员推送GetSubmitAuditPigeon(billID, DBName)+查询提交人信息（信鸽）
        #region  发送采购单审批人信息GetAuditPigeon(billID, submitUser, DBName)+查询下级审批人的信息（信鸽）
        /// <summary>
        /// 查询下级审批人的信息
        /// </summary>
        /// <param name="billID">码号</param>
        /// <param name="submitUser">登陆人</param>
        /// <returns></returns>
        public System.Data.DataTable GetAuditPigeon(string billID, string submitUser, string DBName)
        {
            // A filter fragment is built first and then inserted into the main template.
            string cmdstrl = "";
            if (!string.IsNullOrEmpty(submitUser))
            {
                // With a user ID, the escaped ID sits between an opening fragment and resource
                // 51021, which closes it.
                cmdstrl = cmdstrl + StringResources.GetString(11821666) + EscapeSql(submitUser) + StringResources.GetString(51021);
            }
            else
            {
                // With a null or empty user, a fixed fragment is used instead, so the query has no
                // user condition.
                cmdstrl = cmdstrl + StringResources.GetString(11821703);
            }
            // The escaped bill ID fills the template's first placeholder and the filter fragment
            // fills the second.
            string cmdstr = string.Format(StringResources.GetString(11821734), EscapeSql(billID), cmdstrl);
            return QueryTable(DBName, cmdstr);
        }
        #endregion  发送采购单审批人信息GetAuditPigeon(billID, submitUser, DBName)+查询下级审批人的信息（信鸽）
        #region  货币信息提交人信鸽字段GetSubmitSendMoneyPigeon(billID, DBName)+货币提交人字段
        /// <summary>
        /// 货币信息提交人字段
        /// </summary>
        /// <param name="billID"></param>
        /// <returns></returns>
        public System.Data.DataTable GetSubmitSendMoneyPigeon(string billID, string DBName)
        {
            // The money-bill submitter query is keyed only by the escaped bill ID.
            string cmdstr = string.Format(StringResources.GetString(11822568), EscapeSql(billID));
            return QueryTable(DBName, cmdstr);
        }
        #endregion  货币信息提交人信鸽字段GetSubmitSendMoneyPigeon(billID, DBName)+货币提交人字段
        #region  货币信息审批者信许字段GetAuditSendMoneyPigeon(billID, DBName)+货币审批者字段
        /// <summary>
        /// 货币信息审批者信息信许字段
        /// </summary>
        /// <param name="billID"></param>
        /// <returns></returns>
        public System.Data.DataTable GetAuditSendMoneyPigeon(string billID, string DBName)
        {
            // The money-bill approver query is also keyed only by bill ID. It has no user filter,
            // unlike GetAuditPigeon.
            string cmdstr = string.Format(StringResources.GetString(11823840), EscapeSql(billID));
            return QueryTable(DBName, cmdstr);
        }
        #endregion  货币信息审批者信许字段GetAuditSendMoneyPigeon(billID, DBName)+货币审批者字段
        #region  获取职员的信息（信鸽）GetPushUserData(LoginID, DBName)+返回的字段是姓名、性别、Mail等
        /// <summary>
        /// 返回的字段是姓名、性别、Mail等
        /// </summary>
        /// <param name="LoginID"></param>
        /// <param name="DBName"></param>
        /// <returns></returns>
        public System.Data.DataTable GetPushUserData(string LoginID, string DBName)
        {
            // Returns the rows for one login ID. SendShareCollectionMessage pushes once per
            // returned row and reads a send time from each.
            string CmdStr = string.Format(StringResources.GetString(11825012), EscapeSql(LoginID));
            return QueryTable(DBName, CmdStr);
        }
        #endregion  获取职员的信息（信鸽）GetPushUserData(LoginID, DBName)+返回的字段是姓名、性别、Mail等
        #region  服务推送模型SendMessageDispatchModel
        /// <summary>
        ///服务推送模型
        /// </summary>
        public partial class SendMessageDispatchModel : PubInterModel
        {
            /// <summary>
            /// 是否是车次单或其它
            /// 车次单等于1，其它单据等于2
            /// </summary>
            public int carBillOrOther { get; set; }
            /// <summary>
            /// E类型等于1，运费等于2
            /// </summary>
            public int isEtypeOrMore { get; set; }
            /// <summary>
            /// 单据状态
            /// </summary>
            public int state { get; set; }
            /// <summary>
            /// 按调度员
            /// </summary>
            public int editUserOrDate { get; set; }
            /// <summary>
            /// 调度员表
            /// </summary>
            public string LoginID { get; set; }
            /// <summary>
            /// 调度员名
            /// </summary>
            public string LoginName { get; set; }
            /// <summary>
            /// 调度停止内容
            /// </summary>
            public string DispatchStopContent { get; set; }
        }
        #endregion  服务推送模型SendMessageDispatchModel
        /// <summary>
        /// 通知领用人
        /// </summary>
        public class NoticeUser
        {
            /// <summary>
            /// 接手领料采购订单的人
            /// </summary>
            public string UserID { get; set; }
            /// <summary>
            /// 排序号
            /// </summary>
            public string Vchcode { get; set; }
            /// <summary>
            /// 单据类型
            /// </summary>
            public string BillType { get; set; }
        }
    }
}
