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
            StringBuilder strSql = EmptyBufferHolder.CreateStringBuilder();
            DataTable dt = SingletonHolder0325.CreateDataTable();
            string ResultDetail = string.Empty;
            string OrderCode = string.Empty;
            FjordStore.AppendFormat(strSql, StringResources.GetString(7392669), ObjectArrayFactory.CreateArray(IntConstants.GetInt(199888)));
            int rows;
            // Each query gets its own context, and the finally block disposes it. This releases
            // the connection even when the command throws, and it means no transaction spans the
            // read and the later update.
            DbContext context = Holder0682.CreateContext(ConnectionStringProvider.GetConnection(), Holder145.GetImageObjectId(model));
            int? commandTimeout = null;
            try
            {
                string commandText = ObjectToStringConverter.Hash(strSql);
                StringPair<string, string> parameters = SharedHolder064.CreatePair(InstanceHolder1434.GetValue(model), Holder036.GetValue(model));
                // commandTimeout is shared by every command in this method, so it is reset before
                // each call. The timeout set for one call must not leak into the next.
                NullableIntResetter.Reset(ref commandTimeout);
                // dt is reassigned by later queries, so the status checks below must read the bill
                // row before the blocking lookup replaces it.
                dt = EmptyChecksumHolder.FetchData(context, commandText, parameters, null, commandTimeout, (CommandType)IntConstants.GetInt(199892));
            }
            finally
            {
                if (context != null)
                {
                    SingletonHolder1434.Dispose2(context);
                }
            }
            // rows is reset here, and only the update procedures assign it again. Paths that never
            // run an update keep this value.
            rows = IntConstants.GetInt(199896);
            CommandType? cmdType = null;
            // Only the first row of the status query is read. With no rows, the method skips every
            // branch and returns the final value, and Detail stays as the caller passed it.
            if (LumenStub.IntValueConverter(SingletonHolder1395.GetRows(dt)) > IntConstants.GetInt(199900))
            {
                strSql = EmptyBufferHolder.CreateStringBuilder();
                ResultDetail = ObjectToStringConverter.Hash(RowValueReader.GetItem(InstanceHolder1055.GetRow(SingletonHolder1395.GetRows(dt), IntConstants.GetInt(199904)), StringResources.GetString(157996)));
                OrderCode = ResultDetail;
                // The first status branch is one of two that can cancel. The other four status
                // checks only set Detail and return, so the branch order decides which message a
                // bill gets.
                if (InstanceHolder0806.AreEqual(ObjectToStringConverter.Hash(RowValueReader.GetItem(InstanceHolder1055.GetRow(SingletonHolder1395.GetRows(dt), IntConstants.GetInt(199908)), StringResources.GetString(152926))), StringResources.GetString(152958)))
                {
                    // This check runs before any query or write, so a rejected request leaves the
                    // records untouched. Only Detail carries the reason back to the caller.
                    if (SelfHolder0142.Matches(InstanceHolder444.GetValue(model), StringResources.GetString(7392889)))
                    {
                        Detail = StringResources.GetString(7392928);
                        return IntConstants.GetInt(199912) != 0;
                    }
                    strSql = EmptyBufferHolder.CreateStringBuilder();
                    FjordStore.AppendFormat(strSql, StringResources.GetString(7392969), ObjectArrayFactory.CreateArray(IntConstants.GetInt(199916)));
                    DbContext queryContext = Holder0682.CreateContext(ConnectionStringProvider.GetConnection(), Holder145.GetImageObjectId(model));
                    try
                    {
                        string commandText = ObjectToStringConverter.Hash(strSql);
                        NullableIntResetter.Reset(ref commandTimeout);
                        dt = EmptyChecksumHolder.FetchData(queryContext, commandText, null, null, commandTimeout, (CommandType)IntConstants.GetInt(199920));
                    }
                    finally
                    {
                        if (queryContext != null)
                        {
                            SingletonHolder1434.Dispose2(queryContext);
                        }
                    }
                    // Any row at all from the blocking lookup stops the cancel, and nothing has
                    // been written yet at this point. The lookup gets no parameters, so its result
                    // does not depend on this model's values.
                    if (LumenStub.IntValueConverter(SingletonHolder1395.GetRows(dt)) > IntConstants.GetInt(199924))
                    {
                        Detail = StringResources.GetString(7393393);
                        return IntConstants.GetInt(199928) != 0;
                    }
                    strSql = EmptyBufferHolder.CreateStringBuilder();
                    FjordStore.AppendFormat(strSql, StringResources.GetString(7393422), ObjectArrayFactory.CreateArray(IntConstants.GetInt(199932)));
                    DbContext updateContext = Holder0682.CreateContext(ConnectionStringProvider.GetConnection(), Holder145.GetImageObjectId(model));
                    try
                    {
                        string commandText = ObjectToStringConverter.Hash(strSql);
                        StringPair<string, string> parameters = SharedHolder064.CreatePair(InstanceHolder1434.GetValue(model), Holder036.GetValue(model));
                        NullableIntResetter.Reset(ref commandTimeout);
                        int? timeout = commandTimeout;
                        // cmdType is reset right before the update call, so the update runs with
                        // whatever the resetter leaves in it. The status read uses a fixed command
                        // type instead.
                        NullableCommandTypeResetter.Reset(ref cmdType);
                        rows = EmptyHolder04.ExecuteProcedure(updateContext, commandText, parameters, null, timeout, cmdType);
                    }
                    finally
                    {
                        if (updateContext != null)
                        {
                            SingletonHolder1434.Dispose2(updateContext);
                        }
                    }
                    // The app and chat notices are sent only when the update reports affected rows
                    // above the threshold. Otherwise the method returns without setting Detail, so
                    // the caller gets no message for a failed update.
                    if (rows > IntConstants.GetInt(199936))
                    {
                        #region //推送APP上面对应的通知
                        // The three dispatch calls run in this order: first the course record is
                        // written, then the bill index model is updated, then the write model is
                        // passed on. Each call gets the same model ids.
                        DispatchBillPubClass DispatchBillPubClass = BillPubFactory.Create();
                        DispatchBillPubClass.Belrator_DispatchBillCourse getmessinstance = IrisCatalog.Create();
                        SingletonHolder81.SetValue(getmessinstance, Holder145.GetImageObjectId(model));
                        InstanceHolder0967.SetValue(getmessinstance, Holder036.GetValue(model));
                        Marker078.SetValue(getmessinstance, InstanceHolder1434.GetValue(model));
                        InstanceHolder0334.SetValue(getmessinstance, Str.Db_value_j);
                        SingletonHolder1344.SetValue(getmessinstance, (DispatchBillPubClass.Steps)IntConstants.GetInt(199940));
                        InstanceHolder0293.SetValue(getmessinstance, StringResources.GetString(153692));
                        SchemaRegistryHolder.SetValue(getmessinstance, TimerCallbackHolder.GetRemark(model));
                        ReplicationLogHolder.SetValue(getmessinstance, Str.Db_value_j);
                        SaltGeneratorHolder.SetValue(getmessinstance, Str.Db_value_j);
                        Holder1232.Invoke(DispatchBillPubClass, getmessinstance);

                        // The same fixed text goes into the index update in both cancellable
                        // branches.
                        DispatchBillPubClass.UpdateBelratorZENMEFENBillIndexModel updateinstance = IndexModelFactory.Create();
                        SelfHolder0382.SetValue(updateinstance, Holder145.GetImageObjectId(model));
                        SingletonHolder0635.SetValue(updateinstance, Holder036.GetValue(model));
                        InstanceHolder0877.SetValue(updateinstance, InstanceHolder1434.GetValue(model));
                        InstanceHolder1176.SetValue(updateinstance, StringResources.GetString(7394076));
                        Cupola.Invoke(DispatchBillPubClass, updateinstance);

                        // EditionName comes from this interface instance, so the write model
                        // reflects the edition the caller created.
                        DispatchWriteGraspBillModel instance = BirchQueue.Create();
                        InstanceHolder0616.SetValue(instance, EditionName);
                        MarkerType021.SetValue(instance, Holder145.GetImageObjectId(model));
                        InstanceHolder109.SetValue(instance, InstanceHolder1434.GetValue(model));
                        Holder0973.SetValue(instance, Holder036.GetValue(model));
                        SingletonHolder0656.SetValue(instance, Str.Db_value_j);
                        SingletonHolder1137.Invoke(DispatchBillPubClass, instance);
                        #endregion

                        //推送客户接受聊天通知
                        SendMessageXG send = InstanceHolder0252.CreateSender();
                        // A separate interface is built from the model's status and used only to
                        // fetch the recipients table. That table is then passed to the sender.
                        BasePhoneInterface _BasePhoneInterface = AmberQueue.Create(BillStatusSource.GetStatus(model));
                        DispatchMessPublic getmessnotice = Holder0532.Create();
                        SingletonHolder6.SetValue(getmessnotice, InstanceHolder1434.GetValue(model));
                        SingletonHolder0859.SetValue(getmessnotice, Str.Db_value_j);
                        MarkerType021.SetValue(getmessnotice, Holder145.GetImageObjectId(model));
                        SingletonHolder0794.SetValue(getmessnotice, TimerCallbackHolder.GetRemark(model));
                        InstanceHolder56.SetValue(getmessnotice, Str.Db_value_j);
                        InstanceHolder11612.SetValue(getmessnotice, Holder036.GetValue(model));
                        // dtapp is handed to the sender as is. Its rows decide who receives the
                        // chat notice.
                        DataTable dtapp = MapleSlot.Invoke(_BasePhoneInterface, getmessnotice);

                        SendMessageXG.SendMessageDispatchModel sendmessinstance = InstanceHolder0643.Create();
                        // These four fixed values describe the chat message. The model remark and
                        // status are added alongside them.
                        SingletonHolder0164.SetValue(sendmessinstance, IntConstants.GetInt(199944));
                        SingletonHolder0783.SetValue(sendmessinstance, IntConstants.GetInt(199948));
                        SingletonHolder68.SetValue(sendmessinstance, IntConstants.GetInt(199952));
                        InstanceHolder24.SetValue(sendmessinstance, IntConstants.GetInt(199956));
                        InstanceHolder722.SetValue(sendmessinstance, TimerCallbackHolder.GetRemark(model));
                        SharedHolder018.SetValue(sendmessinstance, OrderCode);
                        SingletonHolder0985.SetValue(sendmessinstance, Holder145.GetImageObjectId(model));
                        SingletonHolder0294.SetValue(sendmessinstance, BillStatusSource.GetStatus(model));
                        InstanceHolder0202.SetValue(sendmessinstance, Str.Db_value_j);
                        DispatchSender.Send(send, dtapp, sendmessinstance);
                        // Success is returned only after the notices have been sent, so an
                        // exception from the sender escapes this method even though the update is
                        // already done.
                        return IntConstants.GetInt(199960) != 0;
                    }
                    // The update ran but reported too few rows, so the method returns without
                    // sending any notices.
                    return IntConstants.GetInt(199964) != 0;
                }
                // The second cancellable status runs the same update and notification sequence as
                // the first branch. Unlike the first branch, it has no blocking lookup before the
                // update, and it writes a different text into the dispatch course record.
                if (InstanceHolder0806.AreEqual(ObjectToStringConverter.Hash(RowValueReader.GetItem(InstanceHolder1055.GetRow(SingletonHolder1395.GetRows(dt), IntConstants.GetInt(199968)), StringResources.GetString(152926))), StringResources.GetString(44253)))
                {
                    // The rejection message matches the first branch's, but the model value is
                    // compared against a different string here.
                    if (SelfHolder0142.Matches(InstanceHolder444.GetValue(model), StringResources.GetString(7394105)))
                    {
                        Detail = StringResources.GetString(7392928);
                        return IntConstants.GetInt(199972) != 0;
                    }
                    strSql = EmptyBufferHolder.CreateStringBuilder();
                    FjordStore.AppendFormat(strSql, StringResources.GetString(7394148), ObjectArrayFactory.CreateArray(IntConstants.GetInt(199976)));
                    DbContext updateContext = Holder0682.CreateContext(ConnectionStringProvider.GetConnection(), Holder145.GetImageObjectId(model));
                    try
                    {
                        string commandText = ObjectToStringConverter.Hash(strSql);
                        StringPair<string, string> parameters = SharedHolder064.CreatePair(InstanceHolder1434.GetValue(model), Holder036.GetValue(model));
                        NullableIntResetter.Reset(ref commandTimeout);
                        int? timeout = commandTimeout;
                        NullableCommandTypeResetter.Reset(ref cmdType);
                        rows = EmptyHolder04.ExecuteProcedure(updateContext, commandText, parameters, null, timeout, cmdType);
                    }
                    finally
                    {
                        if (updateContext != null)
                        {
                            SingletonHolder1434.Dispose2(updateContext);
                        }
                    }
                    if (rows > IntConstants.GetInt(199980))
                    {
                        #region //推送APP上面对应的通知
                        DispatchBillPubClass DispatchBillPubClass = BillPubFactory.Create();
                        DispatchBillPubClass.Belrator_DispatchBillCourse getmessinstance = IrisCatalog.Create();
                        SingletonHolder81.SetValue(getmessinstance, Holder145.GetImageObjectId(model));
                        InstanceHolder0967.SetValue(getmessinstance, Holder036.GetValue(model));
                        Marker078.SetValue(getmessinstance, InstanceHolder1434.GetValue(model));
                        InstanceHolder0334.SetValue(getmessinstance, Str.Db_value_j);
                        SingletonHolder1344.SetValue(getmessinstance, (DispatchBillPubClass.Steps)IntConstants.GetInt(199984));
                        InstanceHolder0293.SetValue(getmessinstance, StringResources.GetString(153022));
                        SchemaRegistryHolder.SetValue(getmessinstance, TimerCallbackHolder.GetRemark(model));
                        ReplicationLogHolder.SetValue(getmessinstance, Str.Db_value_j);
                        SaltGeneratorHolder.SetValue(getmessinstance, Str.Db_value_j);
                        Holder1232.Invoke(DispatchBillPubClass, getmessinstance);

                        DispatchBillPubClass.UpdateBelratorZENMEFENBillIndexModel updateinstance = IndexModelFactory.Create();
                        SelfHolder0382.SetValue(updateinstance, Holder145.GetImageObjectId(model));
                        SingletonHolder0635.SetValue(updateinstance, Holder036.GetValue(model));
                        InstanceHolder0877.SetValue(updateinstance, InstanceHolder1434.GetValue(model));
                        InstanceHolder1176.SetValue(updateinstance, StringResources.GetString(7394076));
                        Cupola.Invoke(DispatchBillPubClass, updateinstance);

                        DispatchWriteGraspBillModel instance = BirchQueue.Create();
                        InstanceHolder0616.SetValue(instance, EditionName);
                        MarkerType021.SetValue(instance, Holder145.GetImageObjectId(model));
                        InstanceHolder109.SetValue(instance, InstanceHolder1434.GetValue(model));
                        Holder0973.SetValue(instance, Holder036.GetValue(model));
                        SingletonHolder0656.SetValue(instance, Str.Db_value_j);
                        SingletonHolder1137.Invoke(DispatchBillPubClass, instance);
                        #endregion

                        //推送客户接受聊天通知
                        SendMessageXG send = InstanceHolder0252.CreateSender();
                        BasePhoneInterface _BasePhoneInterface = AmberQueue.Create(BillStatusSource.GetStatus(model));
                        DispatchMessPublic getmessnotice = Holder0532.Create();
                        SingletonHolder6.SetValue(getmessnotice, InstanceHolder1434.GetValue(model));
                        SingletonHolder0859.SetValue(getmessnotice, Str.Db_value_j);
                        MarkerType021.SetValue(getmessnotice, Holder145.GetImageObjectId(model));
                        SingletonHolder0794.SetValue(getmessnotice, TimerCallbackHolder.GetRemark(model));
                        InstanceHolder56.SetValue(getmessnotice, Str.Db_value_j);
                        InstanceHolder11612.SetValue(getmessnotice, Holder036.GetValue(model));
                        DataTable dtapp = MapleSlot.Invoke(_BasePhoneInterface, getmessnotice);

                        SendMessageXG.SendMessageDispatchModel sendmessinstance = InstanceHolder0643.Create();
                        SingletonHolder0164.SetValue(sendmessinstance, IntConstants.GetInt(199988));
                        SingletonHolder0783.SetValue(sendmessinstance, IntConstants.GetInt(199992));
                        SingletonHolder68.SetValue(sendmessinstance, IntConstants.GetInt(199996));
                        InstanceHolder24.SetValue(sendmessinstance, IntConstants.GetInt(200000));
                        InstanceHolder722.SetValue(sendmessinstance, TimerCallbackHolder.GetRemark(model));
                        SharedHolder018.SetValue(sendmessinstance, OrderCode);
                        SingletonHolder0985.SetValue(sendmessinstance, Holder145.GetImageObjectId(model));
                        SingletonHolder0294.SetValue(sendmessinstance, BillStatusSource.GetStatus(model));
                        InstanceHolder0202.SetValue(sendmessinstance, Str.Db_value_j);
                        DispatchSender.Send(send, dtapp, sendmessinstance);
                        return IntConstants.GetInt(200004) != 0;
                    }
                    return IntConstants.GetInt(200008) != 0;
                }
                // The remaining statuses cannot be cancelled. Each one sets its own message in
                // Detail and returns, with no query or write.
                if (InstanceHolder0806.AreEqual(ObjectToStringConverter.Hash(RowValueReader.GetItem(InstanceHolder1055.GetRow(SingletonHolder1395.GetRows(dt), IntConstants.GetInt(200012)), StringResources.GetString(152926))), StringResources.GetString(152972)))
                {
                    Detail = StringResources.GetString(7394708);
                    return IntConstants.GetInt(200016) != 0;
                }
                if (InstanceHolder0806.AreEqual(ObjectToStringConverter.Hash(RowValueReader.GetItem(InstanceHolder1055.GetRow(SingletonHolder1395.GetRows(dt), IntConstants.GetInt(200020)), StringResources.GetString(152926))), StringResources.GetString(46367)))
                {
                    Detail = StringResources.GetString(7394743);
                    return IntConstants.GetInt(200024) != 0;
                }
                if (InstanceHolder0806.AreEqual(ObjectToStringConverter.Hash(RowValueReader.GetItem(InstanceHolder1055.GetRow(SingletonHolder1395.GetRows(dt), IntConstants.GetInt(200028)), StringResources.GetString(152926))), StringResources.GetString(152997)))
                {
                    Detail = StringResources.GetString(7394778);
                    return IntConstants.GetInt(200032) != 0;
                }
                if (InstanceHolder0806.AreEqual(ObjectToStringConverter.Hash(RowValueReader.GetItem(InstanceHolder1055.GetRow(SingletonHolder1395.GetRows(dt), IntConstants.GetInt(200036)), StringResources.GetString(152926))), StringResources.GetString(46131)))
                {
                    Detail = StringResources.GetString(7394813);
                    return IntConstants.GetInt(200040) != 0;
                }
            }
            // This is reached when the status query returns no row or the status matches none of
            // the listed values. Detail is left unchanged.
            return IntConstants.GetInt(200044) != 0;
        }
    }
}
