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
            string resultStr = string.Empty;
            DataTable dt_Update = new DataTable();
            DataTable dt_Select_Cancel = new DataTable();
            DataTable dt_Select_Express = new DataTable();
            DataTable dt_Select_PickUp = new DataTable();

            #region Data
            string sql_Express = "";
            string sql_PickUp = "";
            string xml_sltype = StringResources.GetString(8360957);
            string str_OutDeptName = string.Empty;
            if (CarrierGolf.IsMatch(SharedHolder105.GetFlag(model), StringResources.GetString(46100)))
            {
                xml_sltype = StringResources.GetString(8360970);
            }

            string strSql = EmptyHolder152.GetConfigValue(this, Holder145.GetImageObjectId(model));
            string str_failmsg = SingletonHolder0855.GetFirmValue(this, Holder145.GetImageObjectId(model));
            if ((InstanceHolder0998.IsNullOrEmpty(str_failmsg) ? 1 : 0) == IntConstants.GetInt(220756))
            {
                str_OutDeptName = InstanceHolder11810.Format(SingletonHolder332.FormatMessage(StringResources.GetString(8360993), str_failmsg, StringResources.GetString(51021)), new object[IntConstants.GetInt(220760)]);
            }
            string sql_weight = strSql;
            if (InstanceHolder0806.AreEqual(sql_weight, StringResources.GetString(2027340)))
            {
                string[] param_Express = new string[IntConstants.GetInt(220764)];
                param_Express[IntConstants.GetInt(220768)] = StringResources.GetString(8361074);
                param_Express[IntConstants.GetInt(220772)] = xml_sltype;
                param_Express[IntConstants.GetInt(220776)] = StringResources.GetString(8362042);
                param_Express[IntConstants.GetInt(220780)] = str_OutDeptName;
                param_Express[IntConstants.GetInt(220784)] = StringResources.GetString(58088);
                param_Express[IntConstants.GetInt(220788)] = EscapeSqlLiteral(SingletonHolder0497.GetText(model));
                param_Express[IntConstants.GetInt(220792)] = StringResources.GetString(6365062);
                sql_Express = InstanceHolder11810.Format(LumenSentinel.Concat(param_Express), new object[IntConstants.GetInt(220796)]);
                dt_Select_Express = SingletonHolder0867.Query(this, sql_Express, Holder145.GetImageObjectId(model));

                string[] param_Data = new string[IntConstants.GetInt(220800)];
                param_Data[IntConstants.GetInt(220804)] = StringResources.GetString(8363892);
                param_Data[IntConstants.GetInt(220808)] = xml_sltype;
                param_Data[IntConstants.GetInt(220812)] = StringResources.GetString(8364882);
                param_Data[IntConstants.GetInt(220816)] = str_OutDeptName;
                param_Data[IntConstants.GetInt(220820)] = StringResources.GetString(58088);
                param_Data[IntConstants.GetInt(220824)] = EscapeSqlLiteral(SingletonHolder0497.GetText(model));
                param_Data[IntConstants.GetInt(220828)] = StringResources.GetString(6365062);
                sql_PickUp = InstanceHolder11810.Format(LumenSentinel.Concat(param_Data), new object[IntConstants.GetInt(220832)]);
                dt_Select_PickUp = SingletonHolder0867.Query(this, sql_PickUp, Holder145.GetImageObjectId(model));

                using (DbContext context = Holder0682.CreateContext(ConnectionStringProvider.GetConnection(), Holder145.GetImageObjectId(model)))
                {
                    dt_Update = EmptyChecksumHolder.FetchData(context, sql_PickUp, null, null, null, (CommandType)IntConstants.GetInt(220836));
                }

                string[] param_Cancel = new string[IntConstants.GetInt(220840)];
                param_Cancel[IntConstants.GetInt(220844)] = StringResources.GetString(8366438);
                param_Cancel[IntConstants.GetInt(220848)] = xml_sltype;
                param_Cancel[IntConstants.GetInt(220852)] = StringResources.GetString(8367286);
                param_Cancel[IntConstants.GetInt(220856)] = str_OutDeptName;
                param_Cancel[IntConstants.GetInt(220860)] = StringResources.GetString(58088);
                param_Cancel[IntConstants.GetInt(220864)] = EscapeSqlLiteral(SingletonHolder0497.GetText(model));
                param_Cancel[IntConstants.GetInt(220868)] = StringResources.GetString(8370272);
                param_Cancel[IntConstants.GetInt(220872)] = xml_sltype;
                param_Cancel[IntConstants.GetInt(220876)] = StringResources.GetString(8371380);
                param_Cancel[IntConstants.GetInt(220880)] = str_OutDeptName;
                param_Cancel[IntConstants.GetInt(220884)] = StringResources.GetString(58088);
                param_Cancel[IntConstants.GetInt(220888)] = EscapeSqlLiteral(SingletonHolder0497.GetText(model));
                param_Cancel[IntConstants.GetInt(220892)] = StringResources.GetString(6371728);
                resultStr = InstanceHolder11810.Format(LumenSentinel.Concat(param_Cancel), new object[IntConstants.GetInt(220896)]);
            }
            #endregion

            if ((InstanceHolder0998.IsNullOrEmpty(resultStr) ? 1 : 0) == IntConstants.GetInt(220900))
            {
                //调用配送方法更改状态
                using (DbContext context = Holder0682.CreateContext(ConnectionStringProvider.GetConnection(), Holder145.GetImageObjectId(model)))
                {
                    bool isSuccess = IntConstants.GetInt(220904) != 0;
                    try
                    {
                        SingletonHolder0213.BeginTransaction(context);
                        var parameters = InstanceHolder0346.CreateParameters(TimerCallbackHolder.GetRemark(model));
                        IDbTransaction transaction = EmptyInstanceHolder57.GetTransaction(context);
                        isSuccess = EmptyHolder04.ExecuteProcedure(context, resultStr, parameters, transaction, null, null) > IntConstants.GetInt(220908);
                        SingletonHolder0214.Commit(context);
                    }
                    catch (Exception)
                    {
                        if (InstanceHolder12612.HasTransaction(context))
                        {
                            Holder140.Rollback(context);
                        }

                        throw;
                    }

                    //更改成功后推送
                    if (isSuccess)
                    {
                        foreach (DataRow dr in SingletonHolder1395.GetRows(dt_Update))
                        {
                            bool resBool = MarkerType041.NotifyRefresh(this, model, ObjectToStringConverter.Hash(RowValueReader.GetValue(dr, StringResources.GetString(6371868))), ObjectToStringConverter.Hash(RowValueReader.GetValue(dr, StringResources.GetString(157983))));
                        }

                        SendMessageXG SMX = InstanceHolder0252.CreateSender();

                        SendMessageXG.SendMessageDispatchModel dispatchmodel = InstanceHolder0643.CreateDispatchModel();
                        SingletonHolder0164.SetActiveType(dispatchmodel, IntConstants.GetInt(220912));
                        SingletonHolder0783.SetActionType(dispatchmodel, IntConstants.GetInt(220916));
                        SingletonHolder68.SetIosAction(dispatchmodel, IntConstants.GetInt(220920));
                        InstanceHolder24.SetCtrlId(dispatchmodel, IntConstants.GetInt(220924));
                        InstanceHolder722.SetRemark(dispatchmodel, TimerCallbackHolder.GetRemark(model));
                        SharedHolder018.SetUserIds(dispatchmodel, InstanceHolder0239.GetUserIds(this, TimerCallbackHolder.GetRemark(model), Holder145.GetImageObjectId(model)));
                        SingletonHolder0985.SetEntId(dispatchmodel, Holder145.GetImageObjectId(model));
                        SingletonHolder0294.SetStatus(dispatchmodel, BillStatusSource.GetStatus(model));
                        InstanceHolder0202.SetMessage(dispatchmodel, "");
                        DispatchSender.Send(SMX, dt_Select_Express, dispatchmodel);

                        dispatchmodel = InstanceHolder0643.CreateDispatchModel();
                        SingletonHolder0164.SetActiveType(dispatchmodel, IntConstants.GetInt(220928));
                        SingletonHolder0783.SetActionType(dispatchmodel, IntConstants.GetInt(220932));
                        SingletonHolder68.SetIosAction(dispatchmodel, IntConstants.GetInt(220936));
                        InstanceHolder24.SetCtrlId(dispatchmodel, IntConstants.GetInt(220940));
                        InstanceHolder722.SetRemark(dispatchmodel, TimerCallbackHolder.GetRemark(model));
                        SharedHolder018.SetUserIds(dispatchmodel, InstanceHolder0239.GetUserIds(this, TimerCallbackHolder.GetRemark(model), Holder145.GetImageObjectId(model)));
                        SingletonHolder0985.SetEntId(dispatchmodel, Holder145.GetImageObjectId(model));
                        SingletonHolder0294.SetStatus(dispatchmodel, BillStatusSource.GetStatus(model));
                        InstanceHolder0202.SetMessage(dispatchmodel, "");
                        DispatchSender.Send(SMX, dt_Select_PickUp, dispatchmodel);
                    }
                }
            }

        }

        /// <summary>
        /// 获取vip卡类型列表
        /// </summary>
        public override DataTable GetVipCardTypeList(GetGetVipCardTypeListObject m)
        {
            return new DataTable();
        }


        #region 提交抢单的打印成功状态
        /// <summary>
        /// 提交抢单的打印成功状态
        /// </summary>
        public override bool SubmitGraspBillPrintSuccess(Model.JsonClass.SubmitGraspBillPrintSuccess model)
        {
            string content = Holder0422.BuildContent(SharedHolder79.GetBillId(model), Holder145.GetImageObjectId(model));
            string log = Holder0652.Format(StringResources.GetString(8399694), Vapor.GetToken(model), content);
            int result = LanternQueue.Post(SharedHolder100.Combine(MarkerType048.Combine(), Holder145.GetImageObjectId(model)), log);

            return IntConstants.GetInt(222496) != 0;
        }
        #endregion

    }
}
