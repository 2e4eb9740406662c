/*
 * Updates the dispatch state of a bill in the account database named by the request, then tells
 * other parties about the change. UpdateBIllDispatchState builds its SQL from stored text
 * fragments, the bill id and two per-account settings. It reads two result tables before writing
 * and runs the write inside a transaction. Only after a successful write does it push a refresh
 * for each row read and send two messages built from the earlier tables. The other two members
 * each run one stored SQL text against the account's database: one returns VIP card types, the
 * other records a print event for a bill.
 */
using static Model.JsonClass;
using Singletons;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace DBUtility.PhoneInterface
{
    public partial class ERPV3IITop_98_3 : BasePhoneInterface
    {
        /// <summary>
        /// The reads run before the write, and their tables are used only after the write succeeds.
        /// </summary>
        public override void UpdateBIllDispatchState(GetDispatchBillListModel model)
        {
            string inSQL = string.Empty;
            DataTable dtTable= new DataTable();
            
            DataTable dtChukTable = new DataTable();
            DataTable dtRuTable = new DataTable();
            string sqlChuk = "";
            string sqlRu = "";

            // Whether model.IsBusiness equals a stored value decides which fragment is spliced
            // into all three SQL statements; otherwise the default fragment stays.
            string jianshua_staney = StringResources.GetString(288096);
            string inStoreJiaoYing_JiaoYing = string.Empty;
            if (model.IsBusiness == StringResources.GetString(46100))
            {
                jianshua_staney = StringResources.GetString(288075);
            }

            // Both settings are read per account database, so the same request can take different
            // paths for different DbName values.
            string find_supp_remark = AccountSetting.Get(model.DbName, "DispatchWeight");
            string find_name_num = AccountSetting.Get(model.DbName, "OutDeptName");
            // The emptiness test gives 1 for a null or empty OutDeptName and 0 otherwise, then
            // compares that with a configured integer; on a match an extra fragment carrying the
            // setting value is built, otherwise inStoreJiaoYing_JiaoYing stays empty and adds
            // nothing to the SQL.
            if ((string.IsNullOrEmpty(find_name_num) ? 1 : 0) == IntConstants.GetInt(251432))
            {
                // string.Format receives an array whose elements are all null, so any placeholders
                // in the concatenated text become empty strings.
                inStoreJiaoYing_JiaoYing = string.Format(string.Concat(StringResources.GetString(6362155), find_name_num, StringResources.GetString(51021)), new object[IntConstants.GetInt(251436)]);
            }

            string whereWhat;
            whereWhat = find_supp_remark;
            int? commandTimeout = null;
            // Only when DispatchWeight equals the stored value are queries built or run; otherwise
            // inSQL stays empty and the three tables stay empty with no columns.
            if (whereWhat == StringResources.GetString(2027340))
            {
                // Doubling single quotes keeps the id inside a quoted SQL literal, e.g. 12'3
                // becomes 12''3; a null BillId leaves flowId null, which string.Concat treats as
                // empty.
                string flowId = model.BillId?.Replace("'", "''");
                string[] chukArr = new string[IntConstants.GetInt(251440)];
                chukArr[IntConstants.GetInt(251444)] = StringResources.GetString(6362244);
                chukArr[IntConstants.GetInt(251448)] = jianshua_staney;
                chukArr[IntConstants.GetInt(251452)] = StringResources.GetString(6363252);
                chukArr[IntConstants.GetInt(251456)] = inStoreJiaoYing_JiaoYing;
                chukArr[IntConstants.GetInt(251460)] = flowId;
                chukArr[IntConstants.GetInt(251464)] = StringResources.GetString(6365062);
                sqlChuk = string.Format(string.Concat(chukArr), new object[IntConstants.GetInt(251468)]);


                // The first result table read here is later passed to the first message.
                dtChukTable = DbHelperSQL.Query(PublicHelper.sConn(model.DbName), sqlChuk).Tables[0];

                string[] ruArr = new string[IntConstants.GetInt(251472)];
                ruArr[IntConstants.GetInt(251476)] = StringResources.GetString(6365396);
                ruArr[IntConstants.GetInt(251480)] = jianshua_staney;
                ruArr[IntConstants.GetInt(251484)] = StringResources.GetString(6366426);
                ruArr[IntConstants.GetInt(251488)] = inStoreJiaoYing_JiaoYing;
                ruArr[IntConstants.GetInt(251492)] = flowId;
                ruArr[IntConstants.GetInt(251496)] = StringResources.GetString(6365062);
                sqlRu = string.Format(string.Concat(ruArr), new object[IntConstants.GetInt(251500)]);

                // This table is later passed to the second message.
                dtRuTable = DbHelperSQL.Query(PublicHelper.sConn(model.DbName), sqlRu).Tables[0];
                DbContext _DbContext = new DbContext(ConnectionStringProvider.GetConnection(), model.DbName);
                try
                {
                    commandTimeout = null;
                    // The same sqlRu text runs a second time, through a DbContext on the
                    // connection from ConnectionStringProvider rather than PublicHelper.sConn. Its
                    // rows drive the refresh pushes after the write, and the finally block
                    // disposes the context even when the query throws.
                    dtTable = DapperExtensions.ExecuteDataTable(_DbContext, sqlRu, null, null, commandTimeout, (CommandType)IntConstants.GetInt(251504));
                }
                finally
                {
                    if (_DbContext != null) _DbContext.Dispose();
                }
                string[] send = new string[IntConstants.GetInt(251508)];
                send[IntConstants.GetInt(251512)] = StringResources.GetString(6367936);
                send[IntConstants.GetInt(251516)] = jianshua_staney;
                send[IntConstants.GetInt(251520)] = StringResources.GetString(6368806);
                send[IntConstants.GetInt(251524)] = inStoreJiaoYing_JiaoYing;
                send[IntConstants.GetInt(251528)] = flowId;
                send[IntConstants.GetInt(251532)] = StringResources.GetString(6369698);
                send[IntConstants.GetInt(251536)] = jianshua_staney;
                send[IntConstants.GetInt(251540)] = StringResources.GetString(6370862);
                send[IntConstants.GetInt(251544)] = inStoreJiaoYing_JiaoYing;
                send[IntConstants.GetInt(251548)] = StringResources.GetString(58088);
                send[IntConstants.GetInt(251552)] = flowId;
                send[IntConstants.GetInt(251556)] = StringResources.GetString(6371728);
                // The bill id and the two spliced fragments each appear twice in the write
                // statement.
                inSQL = string.Format(string.Concat(send), new object[IntConstants.GetInt(251560)]);
            }

            CommandType? commandType = null;
            // The same 1/0 emptiness test, compared with a configured integer, decides whether the
            // write runs.
            if ((string.IsNullOrEmpty(inSQL) ? 1 : 0) == IntConstants.GetInt(251564))
            {
                using (DbContext trsl_PMHL = new DbContext(ConnectionStringProvider.GetConnection(), model.DbName))
                {
                    bool trsl_trsl = IntConstants.GetInt(251568) != 0;
                    try
                    {
                        // The transaction is opened before Execute and passed in through
                        // Transaction so the statement runs inside it; the anonymous object
                        // supplies a LoginID parameter from model.UserID.
                        IDbTransaction beginTransaction = trsl_PMHL.BeginTransaction();
                        var parms = new { LoginID = model.UserID };
                        IDbTransaction transaction = trsl_PMHL.Transaction;
                        commandTimeout = null;
                        commandType = null;
                        // Success means the affected row count exceeds a configured integer; the
                        // commit happens only if Execute did not throw.
                        trsl_trsl = DapperExtensions.Execute(trsl_PMHL, inSQL, parms, transaction, commandTimeout, commandType) > IntConstants.GetInt(251572);
                        trsl_PMHL.Commit();
                    }
                    catch (Exception)
                    {
                        // Any failure, including one in Commit, rolls back while a transaction is
                        // open and rethrows, so no push or message goes out.
                        if (trsl_PMHL.IsInTransaction)
                        {
                            trsl_PMHL.Rollback();
                        }
                        throw;
                    }
                    // Pushes and messages run after the commit and outside the try, so an
                    // exception here no longer undoes the write.
                    if (trsl_trsl)
                    {
                        IEnumerator rowEnumerator = dtTable.Rows.GetEnumerator();
                        try
                        {
                            while (rowEnumerator.MoveNext())
                            {
                                DataRow row = (DataRow)rowEnumerator.Current;
                                // Each row of dtTable must have the two columns read here, since a
                                // missing column throws; both values are passed on as strings.
                                BillChangePush.NotifyRefresh(this, model, row[StringResources.GetString(6371868)].ToString(), row[StringResources.GetString(157983)].ToString());
                            }
                        }
                        finally
                        {
                            IDisposable disposable = rowEnumerator as IDisposable;
                            if (disposable != null) disposable.Dispose();
                        }

                        // Two messages go out, first with dtChukTable and then with dtRuTable,
                        // each with a freshly built model so no field carries over between them.
                        SendMessageXG sender = new SendMessageXG();
                        SendMessageXG.SendMessageDispatchModel dispatchModel = new SendMessageXG.SendMessageDispatchModel();
                        dispatchModel.carBillOrOther = IntConstants.GetInt(251576);
                        dispatchModel.isEtypeOrMore = IntConstants.GetInt(251580);
                        dispatchModel.state = IntConstants.GetInt(251584);
                        dispatchModel.editUserOrDate = IntConstants.GetInt(251588);
                        dispatchModel.LoginID = model.UserID;
                        // The login name is looked up for each message through a new SendMessageXG
                        // instance.
                        dispatchModel.LoginName = new SendMessageXG().GetLoginName(model.UserID, model.DbName);
                        dispatchModel.DBName = model.DbName;
                        dispatchModel.EditionName = model.EditionName;
                        // DispatchStopContent is an empty string for both messages.
                        dispatchModel.DispatchStopContent = "";
                        sender.SendInformation(dtChukTable, dispatchModel);

                        dispatchModel = new SendMessageXG.SendMessageDispatchModel();
                        dispatchModel.carBillOrOther = IntConstants.GetInt(251592);
                        dispatchModel.isEtypeOrMore = IntConstants.GetInt(251596);
                        dispatchModel.state = IntConstants.GetInt(251600);
                        dispatchModel.editUserOrDate = IntConstants.GetInt(251604);
                        dispatchModel.LoginID = model.UserID;
                        dispatchModel.LoginName = new SendMessageXG().GetLoginName(model.UserID, model.DbName);
                        dispatchModel.DBName = model.DbName;
                        dispatchModel.EditionName = model.EditionName;
                        dispatchModel.DispatchStopContent = "";
                        sender.SendInformation(dtRuTable, dispatchModel);
                    }
                }
            }
        }


        public override DataTable GetVipCardTypeList(GetGetVipCardTypeListObject m)
        {
            // The whole query is one stored string, and DbName is the only value taken from m.
            string orderbystr = StringResources.GetString(6371893);
            // The connection string is the server prefix with DbName appended, and the index of
            // the returned table comes from a configured integer.
            return DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), m.DbName), orderbystr).Tables[IntConstants.GetInt(251608)];
        }

        public override bool SubmitGraspBillPrintSuccess(SubmitGraspBillPrintSuccess model)
        {
            // Joins database and bill as name:id, e.g. DbName Acc1 and BillID 42 give Acc1:42,
            // which fills the stored SQL text's placeholders together with BoardType.
            string parstr = model.DbName + ":" + model.BillID;
            string sqlstr = string.Format(StringResources.GetString(9621061), model.BoardType, parstr);
            int retValue = DbHelperSQL.ExecuteSql(string.Concat(ConnectionStrings.ServerPrefix(), model.DbName), sqlstr);
            // The returned flag comes from comparing a configured integer with zero.
            return IntConstants.GetInt(253160) != 0;
        }
    }
}
