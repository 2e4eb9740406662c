/*
 * Handles a request to cancel a sale bill's dispatch. It looks the bill up by BillID and BillType,
 * branches on a status column read from the result, and either rejects the request through Detail
 * or runs an update followed by a chain of follow-up writes and notifications. Every database step
 * opens its own DbContext on model.DbName and disposes it in a finally block. After a successful
 * update the code records a course entry through DispatchBillPubClass, updates the bill index and
 * calls DispatchWriteGraspBill. It then builds a recipient table with GetSendMsgObjArray and
 * passes it to SendMessageXG.SendInformation.
 */
using static Model.JsonClass;
using Singletons;
using System.Data;
using System.Text;

namespace DBUtility.PhoneInterface
{
    public abstract partial class BasePhoneInterface
    {
        /// <summary>
        /// 提交销售单申请取消
        /// </summary>
        public bool SubmitSaleBillDispatchCancel(Model.JsonClass.SubmitSaleBillDispatchCancel model, ref string Detail)
        {
            StringBuilder strSql = new StringBuilder();
            DataTable dt = new DataTable();
            string ResultDetail = string.Empty;
            string OrderCode = string.Empty;
            // The format argument array is freshly allocated, so all of its elements are null. The
            // SQL text comes from the resource string alone, and the bill values are bound
            // separately as parameters below.
            strSql.AppendFormat(StringResources.GetString(7392669), new object[IntConstants.GetInt(199888)]);
            int rows;
            // The context is created before the try. Once it exists, it is disposed even if the
            // query throws. The exception then leaves the method without Detail being set.
            DbContext context = new DbContext(ConnectionStringProvider.GetConnection(), model.DbName);
            int? commandTimeout = null;
            try
            {
                string commandText = strSql.ToString();
                // BillID and BillType are bound as parameters rather than formatted into the SQL
                // text.
                StringPair<string, string> parameters = new StringPair<string, string>(model.BillID, model.BillType);
                commandTimeout = null;
                // The CommandType cast from a looked-up integer decides how commandText is
                // interpreted by the command.
                dt = DapperExtensions.ExecuteDataTable(context, commandText, parameters, null, commandTimeout, (CommandType)IntConstants.GetInt(199892));
            }
            finally
            {
                if (context != null)
                {
                    context.Dispose();
                }
            }
            // rows is reset here. Both update branches overwrite it with the count returned by
            // Execute before comparing it.
            rows = IntConstants.GetInt(199896);
            CommandType? cmdType = null;
            // If the row count does not exceed the looked-up threshold, no branch runs and the
            // method falls through to the final return with Detail unchanged.
            if (dt.Rows.Count > IntConstants.GetInt(199900))
            {
                strSql = new StringBuilder();
                // ResultDetail and OrderCode hold the same value, read from a second column.
                // OrderCode is later sent as LoginName in the notification model.
                ResultDetail = dt.Rows[IntConstants.GetInt(199904)][StringResources.GetString(157996)].ToString();
                OrderCode = ResultDetail;
                // Each status branch reads the same column from the same looked-up row index and
                // compares its string form with a different resource string. The first match
                // decides the outcome and returns, so later comparisons only run when earlier ones
                // fail.
                if (dt.Rows[IntConstants.GetInt(199908)][StringResources.GetString(152926)].ToString() == StringResources.GetString(152958))
                {
                    // The cancel is only accepted when model.CancelStep equals the step this
                    // status expects. A mismatch sets Detail and returns before any further query
                    // or write.
                    if (model.CancelStep != StringResources.GetString(7392889))
                    {
                        Detail = StringResources.GetString(7392928);
                        return IntConstants.GetInt(199912) != 0;
                    }
                    strSql = new StringBuilder();
                    // This check query passes no parameters, and its format arguments are all
                    // null, so neither its text nor its parameters use model values. If it returns
                    // more rows than the threshold, the cancel is blocked with its own Detail
                    // message.
                    strSql.AppendFormat(StringResources.GetString(7392969), new object[IntConstants.GetInt(199916)]);
                    DbContext queryContext = new DbContext(ConnectionStringProvider.GetConnection(), model.DbName);
                    try
                    {
                        string commandText = strSql.ToString();
                        commandTimeout = null;
                        dt = DapperExtensions.ExecuteDataTable(queryContext, commandText, null, null, commandTimeout, (CommandType)IntConstants.GetInt(199920));
                    }
                    finally
                    {
                        if (queryContext != null)
                        {
                            queryContext.Dispose();
                        }
                    }
                    if (dt.Rows.Count > IntConstants.GetInt(199924))
                    {
                        Detail = StringResources.GetString(7393393);
                        return IntConstants.GetInt(199928) != 0;
                    }
                    strSql = new StringBuilder();
                    strSql.AppendFormat(StringResources.GetString(7393422), new object[IntConstants.GetInt(199932)]);
                    DbContext updateContext = new DbContext(ConnectionStringProvider.GetConnection(), model.DbName);
                    try
                    {
                        string commandText = strSql.ToString();
                        StringPair<string, string> parameters = new StringPair<string, string>(model.BillID, model.BillType);
                        commandTimeout = null;
                        int? timeout = commandTimeout;
                        cmdType = null;
                        // The update is bound to BillID and BillType and returns the affected row
                        // count. cmdType is left null here, whereas the lookups pass an explicit
                        // CommandType.
                        rows = DapperExtensions.Execute(updateContext, commandText, parameters, null, timeout, cmdType);
                    }
                    finally
                    {
                        if (updateContext != null)
                        {
                            updateContext.Dispose();
                        }
                    }
                    // The follow-up writes and notifications run only when the update reports more
                    // affected rows than the threshold. Otherwise the method returns with Detail
                    // unchanged.
                    if (rows > IntConstants.GetInt(199936))
                    {
                        #region //推送APP上面对应的通知
                        // The follow-up calls run in sequence with no try block. An exception in
                        // any of them skips the remaining calls and the notification, while the
                        // update above has already executed through its own disposed context.
                        DispatchBillPubClass DispatchBillPubClass = new DispatchBillPubClass();
                        DispatchBillPubClass.Belrator_DispatchBillCourse getmessinstance = new DispatchBillPubClass.Belrator_DispatchBillCourse();
                        getmessinstance.DbName = model.DbName;
                        getmessinstance.BillType = model.BillType;
                        getmessinstance.BillID = model.BillID;
                        // BillCode, Content and Comment are all set to Str.Db_value_j rather than
                        // to a value read from the bill.
                        getmessinstance.BillCode = Str.Db_value_j;
                        getmessinstance.StepEnum = (DispatchBillPubClass.Steps)IntConstants.GetInt(199940);
                        getmessinstance.UserRole = StringResources.GetString(153692);
                        getmessinstance.UserID = model.LoginID;
                        getmessinstance.Content = Str.Db_value_j;
                        getmessinstance.Comment = Str.Db_value_j;
                        DispatchBillPubClass.Belrator_SaveDispatchBillCourse(getmessinstance);

                        // The bill index is updated with a DispatchType string that both cancel
                        // branches read from the same resource key.
                        DispatchBillPubClass.UpdateBelratorZENMEFENBillIndexModel updateinstance = new DispatchBillPubClass.UpdateBelratorZENMEFENBillIndexModel();
                        updateinstance.DbName = model.DbName;
                        updateinstance.BillType = model.BillType;
                        updateinstance.BillID = model.BillID;
                        updateinstance.DispatchType = StringResources.GetString(7394076);
                        DispatchBillPubClass.UpdateBelratorZENMEFENBillIndex(updateinstance);

                        DispatchWriteGraspBillModel instance = new DispatchWriteGraspBillModel();
                        // This uses the EditionName of the current BasePhoneInterface instance.
                        // The notification lookup below instead resolves an interface from
                        // model.EditionName.
                        instance.EditionName = EditionName;
                        instance.DbName = model.DbName;
                        instance.GraspBillID = model.BillID;
                        instance.BillType = model.BillType;
                        instance.Explain = Str.Db_value_j;
                        DispatchBillPubClass.DispatchWriteGraspBill(instance);
                        #endregion

                        //推送客户接受聊天通知
                        SendMessageXG send = new SendMessageXG();
                        // GetPhoneInterface picks the BasePhoneInterface for the request's
                        // edition. Its GetSendMsgObjArray builds the recipient table that is
                        // handed to SendInformation.
                        BasePhoneInterface _BasePhoneInterface = BasePhoneInterface.GetPhoneInterface(model.EditionName);
                        DispatchMessPublic getmessnotice = new DispatchMessPublic();
                        getmessnotice.BillID = model.BillID;
                        getmessnotice.Content = Str.Db_value_j;
                        getmessnotice.DbName = model.DbName;
                        getmessnotice.DispatchUserID = model.LoginID;
                        getmessnotice.BillCode = Str.Db_value_j;
                        getmessnotice.BillType = model.BillType;
                        DataTable dtapp = _BasePhoneInterface.GetSendMsgObjArray(getmessnotice);

                        // The four integer flags passed to SendInformation come from looked-up
                        // constants. LoginName carries the order code read by the first lookup,
                        // not a user name.
                        SendMessageXG.SendMessageDispatchModel sendmessinstance = new SendMessageXG.SendMessageDispatchModel();
                        sendmessinstance.carBillOrOther = IntConstants.GetInt(199944);
                        sendmessinstance.isEtypeOrMore = IntConstants.GetInt(199948);
                        sendmessinstance.state = IntConstants.GetInt(199952);
                        sendmessinstance.editUserOrDate = IntConstants.GetInt(199956);
                        sendmessinstance.LoginID = model.LoginID;
                        sendmessinstance.LoginName = OrderCode;
                        sendmessinstance.DBName = model.DbName;
                        sendmessinstance.EditionName = model.EditionName;
                        sendmessinstance.DispatchStopContent = Str.Db_value_j;
                        send.SendInformation(dtapp, sendmessinstance);
                        // This return marks a completed cancel with its follow-ups sent. The
                        // return below covers an update whose affected count did not exceed the
                        // threshold. Both results come from looked-up constants.
                        return IntConstants.GetInt(199960) != 0;
                    }
                    return IntConstants.GetInt(199964) != 0;
                }
                // The second accepted status mirrors the branch above but expects a different
                // CancelStep and skips the blocking check query. It also uses its own update SQL
                // and takes the course step and user role from different resource keys.
                if (dt.Rows[IntConstants.GetInt(199968)][StringResources.GetString(152926)].ToString() == StringResources.GetString(44253))
                {
                    if (model.CancelStep != StringResources.GetString(7394105))
                    {
                        // This reuses the same mismatch message as the first branch, so Detail
                        // alone does not tell which status was found.
                        Detail = StringResources.GetString(7392928);
                        return IntConstants.GetInt(199972) != 0;
                    }
                    strSql = new StringBuilder();
                    strSql.AppendFormat(StringResources.GetString(7394148), new object[IntConstants.GetInt(199976)]);
                    DbContext updateContext = new DbContext(ConnectionStringProvider.GetConnection(), model.DbName);
                    try
                    {
                        string commandText = strSql.ToString();
                        StringPair<string, string> parameters = new StringPair<string, string>(model.BillID, model.BillType);
                        commandTimeout = null;
                        int? timeout = commandTimeout;
                        cmdType = null;
                        // As in the first branch, only BillID and BillType are bound, and the
                        // returned affected-row count alone decides whether the follow-ups run.
                        rows = DapperExtensions.Execute(updateContext, commandText, parameters, null, timeout, cmdType);
                    }
                    finally
                    {
                        if (updateContext != null)
                        {
                            updateContext.Dispose();
                        }
                    }
                    // The same threshold rule applies here: follow-ups and the notification run
                    // only when more rows than the looked-up count were affected.
                    if (rows > IntConstants.GetInt(199980))
                    {
                        #region //推送APP上面对应的通知
                        DispatchBillPubClass DispatchBillPubClass = new DispatchBillPubClass();
                        DispatchBillPubClass.Belrator_DispatchBillCourse getmessinstance = new DispatchBillPubClass.Belrator_DispatchBillCourse();
                        getmessinstance.DbName = model.DbName;
                        getmessinstance.BillType = model.BillType;
                        getmessinstance.BillID = model.BillID;
                        getmessinstance.BillCode = Str.Db_value_j;
                        getmessinstance.StepEnum = (DispatchBillPubClass.Steps)IntConstants.GetInt(199984);
                        getmessinstance.UserRole = StringResources.GetString(153022);
                        getmessinstance.UserID = model.LoginID;
                        getmessinstance.Content = Str.Db_value_j;
                        getmessinstance.Comment = Str.Db_value_j;
                        DispatchBillPubClass.Belrator_SaveDispatchBillCourse(getmessinstance);

                        DispatchBillPubClass.UpdateBelratorZENMEFENBillIndexModel updateinstance = new DispatchBillPubClass.UpdateBelratorZENMEFENBillIndexModel();
                        updateinstance.DbName = model.DbName;
                        updateinstance.BillType = model.BillType;
                        updateinstance.BillID = model.BillID;
                        updateinstance.DispatchType = StringResources.GetString(7394076);
                        DispatchBillPubClass.UpdateBelratorZENMEFENBillIndex(updateinstance);

                        DispatchWriteGraspBillModel instance = new DispatchWriteGraspBillModel();
                        instance.EditionName = EditionName;
                        instance.DbName = model.DbName;
                        instance.GraspBillID = model.BillID;
                        instance.BillType = model.BillType;
                        instance.Explain = Str.Db_value_j;
                        DispatchBillPubClass.DispatchWriteGraspBill(instance);
                        #endregion

                        //推送客户接受聊天通知
                        SendMessageXG send = new SendMessageXG();
                        BasePhoneInterface _BasePhoneInterface = BasePhoneInterface.GetPhoneInterface(model.EditionName);
                        DispatchMessPublic getmessnotice = new DispatchMessPublic();
                        getmessnotice.BillID = model.BillID;
                        getmessnotice.Content = Str.Db_value_j;
                        getmessnotice.DbName = model.DbName;
                        getmessnotice.DispatchUserID = model.LoginID;
                        getmessnotice.BillCode = Str.Db_value_j;
                        getmessnotice.BillType = model.BillType;
                        DataTable dtapp = _BasePhoneInterface.GetSendMsgObjArray(getmessnotice);

                        SendMessageXG.SendMessageDispatchModel sendmessinstance = new SendMessageXG.SendMessageDispatchModel();
                        sendmessinstance.carBillOrOther = IntConstants.GetInt(199988);
                        sendmessinstance.isEtypeOrMore = IntConstants.GetInt(199992);
                        sendmessinstance.state = IntConstants.GetInt(199996);
                        sendmessinstance.editUserOrDate = IntConstants.GetInt(200000);
                        sendmessinstance.LoginID = model.LoginID;
                        // As in the first branch, the order code from the initial lookup is sent
                        // in LoginName.
                        sendmessinstance.LoginName = OrderCode;
                        sendmessinstance.DBName = model.DbName;
                        sendmessinstance.EditionName = model.EditionName;
                        sendmessinstance.DispatchStopContent = Str.Db_value_j;
                        send.SendInformation(dtapp, sendmessinstance);
                        return IntConstants.GetInt(200004) != 0;
                    }
                    return IntConstants.GetInt(200008) != 0;
                }
                // The remaining four statuses only reject the request. Each sets its own Detail
                // message and returns without further queries or writes.
                if (dt.Rows[IntConstants.GetInt(200012)][StringResources.GetString(152926)].ToString() == StringResources.GetString(152972))
                {
                    Detail = StringResources.GetString(7394708);
                    return IntConstants.GetInt(200016) != 0;
                }
                if (dt.Rows[IntConstants.GetInt(200020)][StringResources.GetString(152926)].ToString() == StringResources.GetString(46367))
                {
                    Detail = StringResources.GetString(7394743);
                    return IntConstants.GetInt(200024) != 0;
                }
                if (dt.Rows[IntConstants.GetInt(200028)][StringResources.GetString(152926)].ToString() == StringResources.GetString(152997))
                {
                    Detail = StringResources.GetString(7394778);
                    return IntConstants.GetInt(200032) != 0;
                }
                if (dt.Rows[IntConstants.GetInt(200036)][StringResources.GetString(152926)].ToString() == StringResources.GetString(46131))
                {
                    Detail = StringResources.GetString(7394813);
                    return IntConstants.GetInt(200040) != 0;
                }
            }
            // This is reached when the lookup returned too few rows or the status matched none of
            // the compared values. In either case Detail keeps whatever the caller passed in.
            return IntConstants.GetInt(200044) != 0;
        }
    }
}
