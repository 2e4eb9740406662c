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
        public override void UpdateBIllDispatchState(GetDispatchBillListModel model)
        {
            string inSQL = string.Empty;
            DataTable dtTable= new DataTable();
            
            DataTable dtChukTable = new DataTable();
            DataTable dtRuTable = new DataTable();
            string sqlChuk = "";
            string sqlRu = "";

            string jianshua_staney = StringResources.GetString(288096);
            string inStoreJiaoYing_JiaoYing = string.Empty;
            if (CarrierGolf.Matches(SharedHolder105.GetKind(model), StringResources.GetString(46100)))
            {
                jianshua_staney = StringResources.GetString(288075);
            }

            string find_supp_remark = EmptyHolder152.GetValue(this, Holder145.GetImageObjectId(model));
            string find_name_num = SingletonHolder0855.GetValue(this, Holder145.GetImageObjectId(model));
            if ((InstanceHolder0998.Check(find_name_num) ? 1 : 0) == IntConstants.GetInt(251432))
            {
                inStoreJiaoYing_JiaoYing = InstanceHolder11810.Format(SingletonHolder332.FormatMessage(StringResources.GetString(6362155), find_name_num, StringResources.GetString(51021)), ObjectArrayFactory.CreateArray(IntConstants.GetInt(251436)));
            }

            string whereWhat;
            whereWhat = find_supp_remark;
            int? commandTimeout = null;
            if (InstanceHolder0806.AreEqual(whereWhat, StringResources.GetString(2027340)))
            {
                string flowId = SingletonHolder0497.GetFlowId(model)?.Replace("'", "''");
                string[] chukArr = StringArrayFactory.CreateArray(IntConstants.GetInt(251440));
                chukArr[IntConstants.GetInt(251444)] = StringResources.GetString(6362244);
                chukArr[IntConstants.GetInt(251448)] = jianshua_staney;
                chukArr[IntConstants.GetInt(251452)] = StringResources.GetString(6363252);
                chukArr[IntConstants.GetInt(251456)] = inStoreJiaoYing_JiaoYing;
                chukArr[IntConstants.GetInt(251460)] = flowId;
                chukArr[IntConstants.GetInt(251464)] = StringResources.GetString(6365062);
                sqlChuk = InstanceHolder11810.Format(LumenSentinel.Concat(chukArr), ObjectArrayFactory.CreateArray(IntConstants.GetInt(251468)));


                dtChukTable = SingletonHolder0867.Query(this, sqlChuk, Holder145.GetImageObjectId(model));

                string[] ruArr = StringArrayFactory.CreateArray(IntConstants.GetInt(251472));
                ruArr[IntConstants.GetInt(251476)] = StringResources.GetString(6365396);
                ruArr[IntConstants.GetInt(251480)] = jianshua_staney;
                ruArr[IntConstants.GetInt(251484)] = StringResources.GetString(6366426);
                ruArr[IntConstants.GetInt(251488)] = inStoreJiaoYing_JiaoYing;
                ruArr[IntConstants.GetInt(251492)] = flowId;
                ruArr[IntConstants.GetInt(251496)] = StringResources.GetString(6365062);
                sqlRu = InstanceHolder11810.Format(LumenSentinel.Concat(ruArr), ObjectArrayFactory.CreateArray(IntConstants.GetInt(251500)));

                dtRuTable = SingletonHolder0867.Query(this, sqlRu, Holder145.GetImageObjectId(model));
                DbContext _DbContext = Holder0682.CreateContext(ConnectionStringProvider.GetConnection(), Holder145.GetImageObjectId(model));
                try
                {
                    NullableIntResetter.Reset(ref commandTimeout);
                    dtTable = EmptyChecksumHolder.FetchData(_DbContext, sqlRu, null, null, commandTimeout, (CommandType)IntConstants.GetInt(251504));
                }
                finally
                {
                    if (_DbContext != null) SingletonHolder1434.Dispose2(_DbContext);
                }
                string[] send = StringArrayFactory.CreateArray(IntConstants.GetInt(251508));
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
                inSQL = InstanceHolder11810.Format(LumenSentinel.Concat(send), ObjectArrayFactory.CreateArray(IntConstants.GetInt(251560)));
            }

            CommandType? commandType = null;
            if ((InstanceHolder0998.Check(inSQL) ? 1 : 0) == IntConstants.GetInt(251564))
            {
                using (DbContext trsl_PMHL = Holder0682.CreateContext(ConnectionStringProvider.GetConnection(), Holder145.GetImageObjectId(model)))
                {
                    bool trsl_trsl = IntConstants.GetInt(251568) != 0;
                    try
                    {
                        IDbTransaction beginTransaction = SingletonHolder0213.BeginTransaction(trsl_PMHL);
                        var parms = InstanceHolder0346.CreateParameters(TimerCallbackHolder.GetRemark(model));
                        IDbTransaction transaction = EmptyInstanceHolder57.GetTransaction(trsl_PMHL);
                        NullableIntResetter.Reset(ref commandTimeout);
                        NullableCommandTypeResetter.Reset(ref commandType);
                        trsl_trsl = EmptyHolder04.ExecuteProcedure(trsl_PMHL, inSQL, parms, transaction, commandTimeout, commandType) > IntConstants.GetInt(251572);
                        SingletonHolder0214.Commit(trsl_PMHL);
                    }
                    catch (Exception)
                    {
                        if (InstanceHolder12612.HasTransaction(trsl_PMHL))
                        {
                            Holder140.Rollback(trsl_PMHL);
                        }
                        throw;
                    }
                    if (trsl_trsl)
                    {
                        IEnumerator rowEnumerator = SingletonHolder1353.GetEnumerator(SingletonHolder1395.GetRows(dtTable));
                        try
                        {
                            while (MarkerType103.MoveNext(rowEnumerator))
                            {
                                DataRow row = DataRowCast.Cast(SharedHolder56.GetCurrent(rowEnumerator));
                                MarkerType041.Handle(this, model, ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(6371868))), ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(157983))));
                            }
                        }
                        finally
                        {
                            IDisposable disposable = DisposableCaster.AsDisposable(rowEnumerator);
                            if (disposable != null) SingletonHolder1434.Dispose2(disposable);
                        }

                        SendMessageXG sender = InstanceHolder0252.CreateSender();
                        SendMessageXG.SendMessageDispatchModel dispatchModel = InstanceHolder0643.CreateModel();
                        SingletonHolder0164.Set(dispatchModel, IntConstants.GetInt(251576));
                        SingletonHolder0783.Set(dispatchModel, IntConstants.GetInt(251580));
                        SingletonHolder68.Set(dispatchModel, IntConstants.GetInt(251584));
                        InstanceHolder24.Set(dispatchModel, IntConstants.GetInt(251588));
                        InstanceHolder722.Set(dispatchModel, TimerCallbackHolder.GetRemark(model));
                        SharedHolder018.Set(dispatchModel, InstanceHolder0239.Lookup(this, TimerCallbackHolder.GetRemark(model), Holder145.GetImageObjectId(model)));
                        SingletonHolder0985.Set(dispatchModel, Holder145.GetImageObjectId(model));
                        SingletonHolder0294.Set(dispatchModel, BillStatusSource.GetStatus(model));
                        InstanceHolder0202.Set(dispatchModel, "");
                        DispatchSender.Send(sender, dtChukTable, dispatchModel);

                        dispatchModel = InstanceHolder0643.CreateModel();
                        SingletonHolder0164.Set(dispatchModel, IntConstants.GetInt(251592));
                        SingletonHolder0783.Set(dispatchModel, IntConstants.GetInt(251596));
                        SingletonHolder68.Set(dispatchModel, IntConstants.GetInt(251600));
                        InstanceHolder24.Set(dispatchModel, IntConstants.GetInt(251604));
                        InstanceHolder722.Set(dispatchModel, TimerCallbackHolder.GetRemark(model));
                        SharedHolder018.Set(dispatchModel, InstanceHolder0239.Lookup(this, TimerCallbackHolder.GetRemark(model), Holder145.GetImageObjectId(model)));
                        SingletonHolder0985.Set(dispatchModel, Holder145.GetImageObjectId(model));
                        SingletonHolder0294.Set(dispatchModel, BillStatusSource.GetStatus(model));
                        InstanceHolder0202.Set(dispatchModel, "");
                        DispatchSender.Send(sender, dtRuTable, dispatchModel);
                    }
                }
            }
        }


        public override DataTable GetVipCardTypeList(GetGetVipCardTypeListObject m)
        {
            string orderbystr = StringResources.GetString(6371893);
            return InstanceHolder11613.GetDataTable(SelfHolder1112.Prepare(Marker126.GetSelectSql(SharedHolder100.Combine(MarkerType048.Combine(), Holder145.GetImageObjectId(m)), orderbystr)), IntConstants.GetInt(251608));
        }

        public override bool SubmitGraspBillPrintSuccess(SubmitGraspBillPrintSuccess model)
        {
            string parstr = Holder0422.CreateParameter(SharedHolder79.GetBillId(model), Holder145.GetImageObjectId(model));
            string sqlstr = Holder0652.Format(StringResources.GetString(9621061), Vapor.GetPageType(model), parstr);
            int retValue = LanternQueue.ExecuteNonQuery(SharedHolder100.Combine(MarkerType048.Combine(), Holder145.GetImageObjectId(model)), sqlstr);
            return IntConstants.GetInt(253160) != 0;
        }
    }
}
