using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Model;
using static Model.Web_Query;
using System.Data.OleDb;
using static Model.JsonClass;
using Newtonsoft.Json;
using Singletons;
namespace DBUtility.WEBEditionName
{
    class CustomerBatchSaver2 : CustomerBatchSaver
    {
        public CustomerBatchSaver2()
            : base()
        { }
        /// <summary>
        /// 批量保存客户
        /// </summary>
        public override string BatchSave(List<UpdateCustomerModel> TableList, string loginId, string DBName, string EditionName)
        {
            int? CommandTimer = null;
            CommandType? commandType = null;
            string returnValue = "";
            string returnName = "";
            DispatchBillPubClass GraspBillPub = BillPubFactory.Invoke();
            DbContext jxc = Holder0682.CreateContext(ConnectionStringProvider.GetConnection(), DBName);
            try
            {
                for (int i = IntConstants.GetInt(117892); i < TableList.Count; i += IntConstants.GetInt(118376))
                {
                    int CBillType = IntConstants.GetInt(117896);
                    string SQL = SingletonHolder332.FormatMessage(StringResources.GetString(432926), EscapeSqlText(CustomerCodeReader.Invoke(TableList[i])), StringResources.GetString(51021));
                    NullableIntResetter.Reset(ref CommandTimer);
                    CBillType = DapperExtensions.ExecuteSingle<int>(jxc, IntConstants.GetInt(117900), SQL, null, null, CommandTimer, (CommandType)IntConstants.GetInt(117904));
                    DateTime now = SingletonHolder0618.Invoke();
                    string createTime = SingletonHolder0608.FormatDate(ref now, StringResources.GetString(102813));
                    if (CBillType == IntConstants.GetInt(117908))
                    {
                        createTime = "";
                    }
                    if (InstanceHolder0806.AreEqual(InstanceHolder1142.Invoke(TableList[i]), StringResources.GetString(44253)))
                    {
                        DataTable codeTable = InstanceHolder11613.Invoke(SelfHolder1112.Invoke(Marker126.Invoke(SharedHolder100.Combine(MarkerType048.Combine(), DBName), SingletonHolder332.FormatMessage(StringResources.GetString(433162), EscapeSqlText(Holder029.Invoke(TableList[i])), StringResources.GetString(50560)))), IntConstants.GetInt(117912));
                        InstanceHolder100.Invoke(TableList[i], LumenStub.IntValueConverter(SingletonHolder1395.Invoke(codeTable)) > IntConstants.GetInt(117916) ? ObjectToStringConverter.Hash(InstanceHolder1125.Invoke(InstanceHolder1055.Invoke(SingletonHolder1395.Invoke(codeTable), IntConstants.GetInt(117920)), IntConstants.GetInt(117924))) : StringResources.GetString(433292));
                        if (SelfHolder0142.Invoke(SelfHolder031.Invoke(TableList[i]), ""))
                        {
                            string lookupSql = SingletonHolder332.FormatMessage(StringResources.GetString(2491169), EscapeSqlText(SelfHolder031.Invoke(TableList[i])), StringResources.GetString(391758));
                            DataTable lookupTable = InstanceHolder11613.Invoke(SelfHolder1112.Invoke(Marker126.Invoke(SharedHolder100.Combine(MarkerType048.Combine(), DBName), ObjectToStringConverter.Hash(lookupSql))), IntConstants.GetInt(117928));
                            if (LumenStub.IntValueConverter(SingletonHolder1395.Invoke(lookupTable)) > IntConstants.GetInt(117948))
                            {
                                StaticHolder095.Invoke(TableList[i], ObjectToStringConverter.Hash(RowValueReader.Invoke(InstanceHolder1055.Invoke(SingletonHolder1395.Invoke(lookupTable), IntConstants.GetInt(117932)), StringResources.GetString(2491238))));
                            }
                        }
                        if (InstanceHolder0806.AreEqual(SelfHolder031.Invoke(TableList[i]), StringResources.GetString(194616)))
                        {
                            StaticHolder095.Invoke(TableList[i], StringResources.GetString(44253));
                        }
                        if (SingletonHolder1254.Invoke(SingletonHolder0425.Invoke(SharedHolder100.Combine(MarkerType048.Combine(), DBName), SingletonHolder332.FormatMessage(StringResources.GetString(2491295), EscapeSqlText(Marker003.Invoke(TableList[i])), StringResources.GetString(50560)))) > IntConstants.GetInt(117936))
                        {
                            return StringResources.GetString(2491392);
                        }
                        bool exists = IntConstants.GetInt(117940) != 0;
                        string generatedCode = SingletonHolder0362.Invoke(this, DBName, StringResources.GetString(433328), StringResources.GetString(195063), ObjectToStringConverter.Hash(InstanceHolder47.Invoke(TableList[i])), StringResources.GetString(433356), ref exists);
                        if (SelfHolder0142.Invoke(InstanceHolder47.Invoke(TableList[i]), generatedCode))
                        {
                            SingletonHolder0594.Invoke(TableList[i], generatedCode);
                            returnName = SingletonHolder332.FormatMessage(StringResources.GetString(444174), generatedCode, StringResources.GetString(102729));
                        }
                        SingletonHolder0594.Invoke(TableList[i], generatedCode);
                        string linkedValue = "";
                        DataTable linkedTable = InstanceHolder11613.Invoke(SelfHolder1112.Invoke(Marker126.Invoke(SharedHolder100.Combine(MarkerType048.Combine(), DBName), SingletonHolder332.FormatMessage(StringResources.GetString(2491401), EscapeSqlText(SelfHolder031.Invoke(TableList[i])), StringResources.GetString(50560)))), IntConstants.GetInt(117944));
                        if (LumenStub.IntValueConverter(SingletonHolder1395.Invoke(linkedTable)) > IntConstants.GetInt(117948))
                        {
                            linkedValue = ObjectToStringConverter.Hash(RowValueReader.Invoke(InstanceHolder1055.Invoke(SingletonHolder1395.Invoke(linkedTable), IntConstants.GetInt(117952)), StringResources.GetString(2491238)));
                        }
                        Dictionary<string, object> them = Holder1224.CreateParameters();
                        DataTable cudt = SingletonHolder0325.CreateDataTable();
                        StaticHolder054.Invoke(them, StringResources.GetString(433458), SelfHolder031.Invoke(TableList[i]));
                        StaticHolder054.Invoke(them, StringResources.GetString(2491468), StringResources.GetString(433328));
                        StaticHolder054.Invoke(them, StringResources.GetString(158863), Marker003.Invoke(TableList[i]));
                        StaticHolder054.Invoke(them, StringResources.GetString(433501), Marker003.Invoke(TableList[i]));
                        StaticHolder054.Invoke(them, StringResources.GetString(433339), InstanceHolder47.Invoke(TableList[i]));
                        StaticHolder054.Invoke(them, StringResources.GetString(187690), SelfHolder1142.Invoke(TableList[i]));
                        StaticHolder054.Invoke(them, StringResources.GetString(187759), SingletonHolder712.Invoke(TableList[i]));
                        StaticHolder054.Invoke(them, StringResources.GetString(433529), string.Empty);
                        StaticHolder054.Invoke(them, StringResources.GetString(433546), Singleton064.Invoke(TableList[i]));
                        StaticHolder054.Invoke(them, StringResources.GetString(433559), string.Empty);
                        StaticHolder054.Invoke(them, StringResources.GetString(2491481), Cinder.Invoke(TableList[i]));
                        StaticHolder054.Invoke(them, StringResources.GetString(433605), StringResources.GetString(44250));
                        StaticHolder054.Invoke(them, StringResources.GetString(433624), StringResources.GetString(44250));
                        StaticHolder054.Invoke(them, StringResources.GetString(433643), InstanceHolder0912.Invoke(TableList[i]));
                        StaticHolder054.Invoke(them, StringResources.GetString(2491496), InstanceHolder12010.Invoke(ObjectToStringConverter.Hash(Marker003.Invoke(TableList[i]))));
                        StaticHolder054.Invoke(them, StringResources.GetString(2491238), linkedValue);
                        StaticHolder054.Invoke(them, StringResources.GetString(2491509), SingletonHolder472.Invoke(TableList[i]));
                        StaticHolder054.Invoke(them, StringResources.GetString(2491526), string.Empty);
                        StaticHolder054.Invoke(them, StringResources.GetString(2491547), string.Empty);
                        string definition = SelfHolder106.Invoke(TableList[i]);
                        string definitionCode = PriceLevelCode(definition);
                        StaticHolder054.Invoke(them, StringResources.GetString(2491609), definitionCode);
                        string remark;
                        if (!InstanceHolder0806.AreEqual(InstanceHolder149.Invoke(TableList[i]), "") && InstanceHolder149.Invoke(TableList[i]) != null)
                            remark = InstanceHolder149.Invoke(TableList[i]);
                        else
                            remark = StringResources.GetString(44241);
                        StaticHolder054.Invoke(them, StringResources.GetString(2491626), remark);
                        StaticHolder054.Invoke(them, StringResources.GetString(2491647), StringResources.GetString(44250));
                        StaticHolder054.Invoke(them, StringResources.GetString(2491662), StringResources.GetString(44250));
                        StaticHolder054.Invoke(them, StringResources.GetString(179193), StringResources.GetString(44250));
                        StaticHolder054.Invoke(them, StringResources.GetString(2491673), string.Empty);
                        StaticHolder054.Invoke(them, StringResources.GetString(433805), string.Empty);
                        StaticHolder054.Invoke(them, StringResources.GetString(434531), SingletonHolder0702.Invoke(TableList[i]));
                        StaticHolder054.Invoke(them, StringResources.GetString(2491694), StringResources.GetString(44250));
                        StaticHolder054.Invoke(them, StringResources.GetString(2491711), string.Empty);
                        StaticHolder054.Invoke(them, StringResources.GetString(2491724), string.Empty);
                        StaticHolder054.Invoke(them, StringResources.GetString(433136), SingletonHolder0613.Invoke(TableList[i]));
                        StaticHolder054.Invoke(them, StringResources.GetString(2491743), StringResources.GetString(44250));
                        StaticHolder054.Invoke(them, StringResources.GetString(2491764), string.Empty);
                        StaticHolder054.Invoke(them, StringResources.GetString(2491781), string.Empty);
                        StaticHolder054.Invoke(them, StringResources.GetString(2491798), string.Empty);
                        StaticHolder054.Invoke(them, StringResources.GetString(2491815), string.Empty);
                        StaticHolder054.Invoke(them, StringResources.GetString(2491832), string.Empty);
                        StaticHolder054.Invoke(them, StringResources.GetString(2491849), string.Empty);
                        StaticHolder054.Invoke(them, StringResources.GetString(2491866), string.Empty);
                        StaticHolder054.Invoke(them, StringResources.GetString(2491883), string.Empty);
                        StaticHolder054.Invoke(them, StringResources.GetString(2491900), StringResources.GetString(44250));
                        StaticHolder054.Invoke(them, StringResources.GetString(2491917), "");
                        StaticHolder054.Invoke(them, StringResources.GetString(2491936), StringResources.GetString(433292));
                        StaticHolder054.Invoke(them, StringResources.GetString(53283), "");
                        StaticHolder054.Invoke(them, StringResources.GetString(3780454), "");
                        cudt = InstanceHolder1045.Invoke(InstanceHolder0113.Invoke(SharedHolder100.Combine(MarkerType048.Combine(), DBName), StringResources.GetString(2491951), cudt, them));
                        string newId = "";
                        InstanceHolder702.LogError(Singleton095.Invoke(StringResources.GetString(3780469), InstanceHolder0097.Invoke(them), StringResources.GetString(3780486), InstanceHolder0097.Invoke(cudt)));
                        if (LumenStub.IntValueConverter(SingletonHolder1395.Invoke(cudt)) > IntConstants.GetInt(117956))
                        {
                            DbHelperSQL helper = new DbHelperSQL(SharedHolder100.Combine(MarkerType048.Combine(), DBName));
                            string[] idParts = StringArrayFactory.CreateArray(IntConstants.GetInt(117960));
                            idParts[IntConstants.GetInt(117964)] = StringResources.GetString(434811);
                            idParts[IntConstants.GetInt(117968)] = EscapeSqlText(InstanceHolder47.Invoke(TableList[i]));
                            idParts[IntConstants.GetInt(117972)] = StringResources.GetString(434894);
                            idParts[IntConstants.GetInt(117976)] = EscapeSqlText(Marker003.Invoke(TableList[i]));
                            idParts[IntConstants.GetInt(117980)] = StringResources.GetString(51021);
                            newId = ObjectToStringConverter.Hash(StaticHolder060.Invoke(helper, LumenSentinel.Invoke(idParts), IntConstants.GetInt(117984)));
                            if (InstanceHolder0998.Invoke(newId))
                            {
                                return StringResources.GetString(2495320);
                            }
                            DuneStub.Invoke(this, DBName, newId, SelfHolder031.Invoke(TableList[i]));
                            DbTableCleaner.Invoke(DBName, newId);
                        }
                        else
                        {
                            return StringResources.GetString(2495320);
                        }
                        GraspBaseData baseData = Holder0803.Invoke();
                        int typeId = InstanceHolder0322.Invoke(baseData, DBName, EditionName, (GraspBaseDataEnum)IntConstants.GetInt(117988), newId);
                        StringBuilder sqlBuilder = EmptyBufferHolder.CreateStringBuilder();
                        object[] insertArgs = ObjectArrayFactory.CreateArray(IntConstants.GetInt(117992));
                        insertArgs[IntConstants.GetInt(117996)] = EscapeSqlText(SingletonHolder0049.Invoke(TableList[i]));
                        insertArgs[IntConstants.GetInt(118000)] = EscapeSqlText(BeaconAlpha.Invoke(TableList[i]));
                        now = SingletonHolder0618.Invoke();
                        insertArgs[IntConstants.GetInt(118004)] = SingletonHolder0608.FormatDate(ref now, StringResources.GetString(102813));
                        insertArgs[IntConstants.GetInt(118008)] = typeId;
                        InstanceHolder95.Invoke(sqlBuilder, InstanceHolder11810.Format(StringResources.GetString(444191), insertArgs));
                        if (LumenStub.IntValueConverter(SingletonHolder1395.Invoke(InstanceHolder11613.Invoke(SelfHolder1112.Invoke(Marker126.Invoke(SharedHolder100.Combine(MarkerType048.Combine(), DBName), SingletonHolder332.FormatMessage(StringResources.GetString(438924), IntToStringConverter.Invoke(ref typeId), StringResources.GetString(50560)))), IntConstants.GetInt(118012)))) > IntConstants.GetInt(118016))
                        {
                            object[] detailArgs = ObjectArrayFactory.CreateArray(IntConstants.GetInt(118020));
                            detailArgs[IntConstants.GetInt(118024)] = EscapeSqlText(SingletonHolder0857.Invoke(TableList[i]));
                            detailArgs[IntConstants.GetInt(118028)] = EscapeSqlText(SingletonHolder0116.Invoke(TableList[i]));
                            detailArgs[IntConstants.GetInt(118032)] = EscapeSqlText(InstanceHolder0469.Invoke(TableList[i]));
                            detailArgs[IntConstants.GetInt(118036)] = EscapeSqlText(StateMachineHolder.Invoke(TableList[i]));
                            now = SingletonHolder0618.Invoke();
                            detailArgs[IntConstants.GetInt(118040)] = SingletonHolder0608.FormatDate(ref now, StringResources.GetString(102813));
                            detailArgs[IntConstants.GetInt(118044)] = typeId;
                            detailArgs[IntConstants.GetInt(118048)] = createTime;
                            InstanceHolder95.Invoke(sqlBuilder, InstanceHolder11810.Format(StringResources.GetString(447353), detailArgs));
                        }
                        else
                        {
                            object[] detailArgs = ObjectArrayFactory.CreateArray(IntConstants.GetInt(118052));
                            detailArgs[IntConstants.GetInt(118056)] = typeId;
                            detailArgs[IntConstants.GetInt(118060)] = EscapeSqlText(SingletonHolder0857.Invoke(TableList[i]));
                            detailArgs[IntConstants.GetInt(118064)] = EscapeSqlText(SingletonHolder0116.Invoke(TableList[i]));
                            detailArgs[IntConstants.GetInt(118068)] = EscapeSqlText(InstanceHolder0469.Invoke(TableList[i]));
                            detailArgs[IntConstants.GetInt(118072)] = EscapeSqlText(StateMachineHolder.Invoke(TableList[i]));
                            now = SingletonHolder0618.Invoke();
                            detailArgs[IntConstants.GetInt(118076)] = SingletonHolder0608.FormatDate(ref now, StringResources.GetString(102813));
                            detailArgs[IntConstants.GetInt(118080)] = createTime;
                            InstanceHolder95.Invoke(sqlBuilder, InstanceHolder11810.Format(StringResources.GetString(448145), detailArgs));
                        }
                        now = SingletonHolder0618.Invoke();
                        InstanceHolder95.Invoke(sqlBuilder, Holder1394.Format(StringResources.GetString(445239), typeId, SingletonHolder0608.FormatDate(ref now, StringResources.GetString(102813)), EscapeSqlText(CustomerCodeReader.Invoke(TableList[i]))));
                        if ((InstanceHolder0998.Invoke(ObjectToStringConverter.Hash(SingletonHolder0049.Invoke(TableList[i]))) ? IntConstants.GetInt(118088) : ((InstanceHolder0998.Invoke(ObjectToStringConverter.Hash(BeaconAlpha.Invoke(TableList[i]))) ? 1 : 0) == IntConstants.GetInt(118084) ? 1 : 0)) != 0)
                        {
                            InstanceHolder95.Invoke(sqlBuilder, SingletonHolder332.FormatMessage(StringResources.GetString(437401), IntToStringConverter.Invoke(ref typeId), StringResources.GetString(391758)));
                            object[] accountArgs = ObjectArrayFactory.CreateArray(IntConstants.GetInt(118092));
                            accountArgs[IntConstants.GetInt(118096)] = typeId;
                            accountArgs[IntConstants.GetInt(118100)] = EscapeSqlText(ObjectToStringConverter.Hash(SingletonHolder0049.Invoke(TableList[i])));
                            accountArgs[IntConstants.GetInt(118104)] = EscapeSqlText(ObjectToStringConverter.Hash(BeaconAlpha.Invoke(TableList[i])));
                            now = SingletonHolder0618.Invoke();
                            accountArgs[IntConstants.GetInt(118108)] = SingletonHolder0608.FormatDate(ref now, StringResources.GetString(438462));
                            InstanceHolder95.Invoke(sqlBuilder, InstanceHolder11810.Format(StringResources.GetString(445983), accountArgs));
                        }
                        InstanceHolder95.Invoke(sqlBuilder, Holder0652.Format(StringResources.GetString(446933), typeId, EscapeSqlText(SingletonHolder10810.Invoke(TableList[i]))));
                        SubmitAddOrEditBtype btype = InstanceHolder0712.Invoke();
                        MarkerType126.Invoke(btype, newId);
                        InstanceHolder673.Invoke(btype, SingletonHolder712.Invoke(TableList[i]));
                        Marker120.Invoke(btype, Marker003.Invoke(TableList[i]));
                        InstanceHolder252.Invoke(btype, SingletonHolder0775.Invoke(TableList[i]));
                        SingletonHolder0794.Invoke(btype, SingletonHolder1143.Invoke(TableList[i]));
                        SingletonHolder1443.Invoke(btype, StringResources.GetString(44250));
                        MarkerType021.Invoke(btype, DBName);
                        InstanceHolder0616.Invoke(btype, EditionName);
                        SingletonHolder0728.Invoke(this, btype);
                        InstanceHolder10012.Invoke(this, DBName, StringResources.GetString(399625), SingletonHolder1143.Invoke(TableList[i]), SelfHolder031.Invoke(TableList[i]), newId);
                        string insertSql = ObjectToStringConverter.Hash(sqlBuilder);
                        NullableIntResetter.Reset(ref CommandTimer);
                        NullableCommandTypeResetter.Reset(ref commandType);
                        if (EmptyHolder04.ExecuteProcedure(jxc, insertSql, null, null, CommandTimer, commandType) > IntConstants.GetInt(118112))
                        {
                            string[] messageParts = StringArrayFactory.CreateArray(IntConstants.GetInt(118116));
                            messageParts[IntConstants.GetInt(118120)] = returnValue;
                            messageParts[IntConstants.GetInt(118124)] = Marker003.Invoke(TableList[i]);
                            messageParts[IntConstants.GetInt(118128)] = StringResources.GetString(155777);
                            messageParts[IntConstants.GetInt(118132)] = returnName;
                            messageParts[IntConstants.GetInt(118136)] = StringResources.GetString(447323);
                            returnValue = LumenSentinel.Invoke(messageParts);
                        }
                        else
                        {
                            string[] messageParts = StringArrayFactory.CreateArray(IntConstants.GetInt(118140));
                            messageParts[IntConstants.GetInt(118144)] = returnValue;
                            messageParts[IntConstants.GetInt(118148)] = Marker003.Invoke(TableList[i]);
                            messageParts[IntConstants.GetInt(118152)] = StringResources.GetString(155777);
                            messageParts[IntConstants.GetInt(118156)] = returnName;
                            messageParts[IntConstants.GetInt(118160)] = StringResources.GetString(447338);
                            returnValue = LumenSentinel.Invoke(messageParts);
                        }
                    }
                    else
                    {
                        string existingId = InstanceHolder40.Invoke(TableList[i]);
                        string definition = ObjectToStringConverter.Hash(SelfHolder106.Invoke(TableList[i]));
                        string definitionCode = PriceLevelCode(definition);
                        GraspBaseData baseData = Holder0803.Invoke();
                        int typeId = InstanceHolder0322.Invoke(baseData, DBName, EditionName, (GraspBaseDataEnum)IntConstants.GetInt(118200), existingId);
                        StringBuilder sqlBuilder = EmptyBufferHolder.CreateStringBuilder();
                        object[] headArgs = ObjectArrayFactory.CreateArray(IntConstants.GetInt(118204));
                        headArgs[IntConstants.GetInt(118208)] = EscapeSqlText(SingletonHolder0049.Invoke(TableList[i]));
                        headArgs[IntConstants.GetInt(118212)] = EscapeSqlText(BeaconAlpha.Invoke(TableList[i]));
                        now = SingletonHolder0618.Invoke();
                        headArgs[IntConstants.GetInt(118216)] = SingletonHolder0608.FormatDate(ref now, StringResources.GetString(102813));
                        headArgs[IntConstants.GetInt(118220)] = typeId;
                        InstanceHolder95.Invoke(sqlBuilder, InstanceHolder11810.Format(StringResources.GetString(444191), headArgs));
                        if (LumenStub.IntValueConverter(SingletonHolder1395.Invoke(InstanceHolder11613.Invoke(SelfHolder1112.Invoke(Marker126.Invoke(SharedHolder100.Combine(MarkerType048.Combine(), DBName), SingletonHolder332.FormatMessage(StringResources.GetString(438924), IntToStringConverter.Invoke(ref typeId), StringResources.GetString(50560)))), IntConstants.GetInt(118224)))) > IntConstants.GetInt(118228))
                        {
                            object[] detailArgs = ObjectArrayFactory.CreateArray(IntConstants.GetInt(118232));
                            detailArgs[IntConstants.GetInt(118236)] = EscapeSqlText(SingletonHolder0857.Invoke(TableList[i]));
                            detailArgs[IntConstants.GetInt(118240)] = EscapeSqlText(SingletonHolder0116.Invoke(TableList[i]));
                            detailArgs[IntConstants.GetInt(118244)] = EscapeSqlText(InstanceHolder0469.Invoke(TableList[i]));
                            detailArgs[IntConstants.GetInt(118248)] = EscapeSqlText(StateMachineHolder.Invoke(TableList[i]));
                            now = SingletonHolder0618.Invoke();
                            detailArgs[IntConstants.GetInt(118252)] = SingletonHolder0608.FormatDate(ref now, StringResources.GetString(102813));
                            detailArgs[IntConstants.GetInt(118256)] = typeId;
                            detailArgs[IntConstants.GetInt(118260)] = createTime;
                            InstanceHolder95.Invoke(sqlBuilder, InstanceHolder11810.Format(StringResources.GetString(447353), detailArgs));
                        }
                        else
                        {
                            object[] detailArgs = ObjectArrayFactory.CreateArray(IntConstants.GetInt(118264));
                            detailArgs[IntConstants.GetInt(118268)] = typeId;
                            detailArgs[IntConstants.GetInt(118272)] = EscapeSqlText(SingletonHolder0857.Invoke(TableList[i]));
                            detailArgs[IntConstants.GetInt(118276)] = EscapeSqlText(SingletonHolder0116.Invoke(TableList[i]));
                            detailArgs[IntConstants.GetInt(118280)] = EscapeSqlText(InstanceHolder0469.Invoke(TableList[i]));
                            detailArgs[IntConstants.GetInt(118284)] = EscapeSqlText(StateMachineHolder.Invoke(TableList[i]));
                            now = SingletonHolder0618.Invoke();
                            detailArgs[IntConstants.GetInt(118288)] = SingletonHolder0608.FormatDate(ref now, StringResources.GetString(102813));
                            detailArgs[IntConstants.GetInt(118292)] = createTime;
                            InstanceHolder95.Invoke(sqlBuilder, InstanceHolder11810.Format(StringResources.GetString(2497491), detailArgs));
                        }
                        object[] updateArgs = ObjectArrayFactory.CreateArray(IntConstants.GetInt(118296));
                        updateArgs[IntConstants.GetInt(118300)] = Marker003.Invoke(TableList[i]) == null ? "" : EscapeSqlText(Marker003.Invoke(TableList[i]));
                        updateArgs[IntConstants.GetInt(118304)] = SingletonHolder0702.Invoke(TableList[i]) == null ? "" : EscapeSqlText(SingletonHolder0702.Invoke(TableList[i]));
                        updateArgs[IntConstants.GetInt(118308)] = SelfHolder1142.Invoke(TableList[i]) == null ? "" : EscapeSqlText(SelfHolder1142.Invoke(TableList[i]));
                        updateArgs[IntConstants.GetInt(118312)] = SingletonHolder712.Invoke(TableList[i]) == null ? "" : EscapeSqlText(SingletonHolder712.Invoke(TableList[i]));
                        updateArgs[IntConstants.GetInt(118316)] = SingletonHolder0613.Invoke(TableList[i]) == null ? "" : EscapeSqlText(SingletonHolder0613.Invoke(TableList[i]));
                        updateArgs[IntConstants.GetInt(118320)] = Singleton064.Invoke(TableList[i]) == null ? "" : EscapeSqlText(Singleton064.Invoke(TableList[i]));
                        string remark;
                        if (!InstanceHolder0806.AreEqual(InstanceHolder149.Invoke(TableList[i]), "") && InstanceHolder149.Invoke(TableList[i]) != null)
                            remark = SingletonHolder332.FormatMessage(StringResources.GetString(50560), EscapeSqlText(InstanceHolder149.Invoke(TableList[i])), StringResources.GetString(50560));
                        else
                            remark = StringResources.GetString(44250);
                        updateArgs[IntConstants.GetInt(118324)] = remark;
                        updateArgs[IntConstants.GetInt(118328)] = InstanceHolder40.Invoke(TableList[i]) == null ? "" : EscapeSqlText(InstanceHolder40.Invoke(TableList[i]));
                        updateArgs[IntConstants.GetInt(118332)] = InstanceHolder0912.Invoke(TableList[i]) == null ? "" : EscapeSqlText(InstanceHolder0912.Invoke(TableList[i]));
                        updateArgs[IntConstants.GetInt(118336)] = !InstanceHolder0998.Invoke(definitionCode) ? SingletonHolder332.FormatMessage(StringResources.GetString(2492687), definitionCode, StringResources.GetString(50560)) : "";
                        updateArgs[IntConstants.GetInt(118340)] = ObjectToStringConverter.Hash(Cinder.Invoke(TableList[i])) == null ? "" : EscapeSqlText(Cinder.Invoke(TableList[i]));
                        InstanceHolder95.Invoke(sqlBuilder, InstanceHolder11810.Format(StringResources.GetString(2498223), updateArgs));
                        InstanceHolder95.Invoke(sqlBuilder, Holder0652.Format(StringResources.GetString(446933), typeId, EscapeSqlText(SingletonHolder10810.Invoke(TableList[i]))));
                        if ((InstanceHolder0998.Invoke(ObjectToStringConverter.Hash(SingletonHolder0049.Invoke(TableList[i]))) ? IntConstants.GetInt(118348) : ((InstanceHolder0998.Invoke(ObjectToStringConverter.Hash(BeaconAlpha.Invoke(TableList[i]))) ? 1 : 0) == IntConstants.GetInt(118344) ? 1 : 0)) != 0)
                        {
                            InstanceHolder95.Invoke(sqlBuilder, SingletonHolder332.FormatMessage(StringResources.GetString(437401), IntToStringConverter.Invoke(ref typeId), StringResources.GetString(391758)));
                            object[] accountArgs = ObjectArrayFactory.CreateArray(IntConstants.GetInt(118352));
                            accountArgs[IntConstants.GetInt(118356)] = typeId;
                            accountArgs[IntConstants.GetInt(118360)] = EscapeSqlText(ObjectToStringConverter.Hash(SingletonHolder0049.Invoke(TableList[i])));
                            accountArgs[IntConstants.GetInt(118364)] = EscapeSqlText(ObjectToStringConverter.Hash(BeaconAlpha.Invoke(TableList[i])));
                            now = SingletonHolder0618.Invoke();
                            accountArgs[IntConstants.GetInt(118368)] = SingletonHolder0608.FormatDate(ref now, StringResources.GetString(438462));
                            InstanceHolder95.Invoke(sqlBuilder, InstanceHolder11810.Format(StringResources.GetString(445983), accountArgs));
                        }
                        DbTableCleaner.Invoke(DBName, existingId);
                        SubmitAddOrEditBtype btype = InstanceHolder0712.Invoke();
                        MarkerType126.Invoke(btype, existingId);
                        InstanceHolder673.Invoke(btype, SingletonHolder712.Invoke(TableList[i]));
                        Marker120.Invoke(btype, Marker003.Invoke(TableList[i]));
                        InstanceHolder252.Invoke(btype, SingletonHolder0775.Invoke(TableList[i]));
                        SingletonHolder0794.Invoke(btype, SingletonHolder1143.Invoke(TableList[i]));
                        SingletonHolder1443.Invoke(btype, StringResources.GetString(44253));
                        MarkerType021.Invoke(btype, DBName);
                        InstanceHolder0616.Invoke(btype, EditionName);
                        SingletonHolder0728.Invoke(this, btype);
                        string updateSql = ObjectToStringConverter.Hash(sqlBuilder);
                        NullableIntResetter.Reset(ref CommandTimer);
                        NullableCommandTypeResetter.Reset(ref commandType);
                        if (EmptyHolder04.ExecuteProcedure(jxc, updateSql, null, null, CommandTimer, commandType) > IntConstants.GetInt(118372))
                        {
                            returnValue = SingletonHolder332.FormatMessage(returnValue, Marker003.Invoke(TableList[i]), StringResources.GetString(449705));
                            sqlBuilder = EmptyBufferHolder.CreateStringBuilder();
                            now = SingletonHolder0618.Invoke();
                            InstanceHolder95.Invoke(sqlBuilder, Holder1394.Format(StringResources.GetString(449722), typeId, SingletonHolder0608.FormatDate(ref now, StringResources.GetString(102813)), EscapeSqlText(CustomerCodeReader.Invoke(TableList[i]))));
                            SingletonHolder0277.Invoke(GraspBillPub, DBName, EditionName, ObjectToStringConverter.Hash(CustomerCodeReader.Invoke(TableList[i])), IntToStringConverter.Invoke(ref typeId));
                            string logSql = ObjectToStringConverter.Hash(sqlBuilder);
                            NullableIntResetter.Reset(ref CommandTimer);
                            NullableCommandTypeResetter.Reset(ref commandType);
                            EmptyHolder04.ExecuteProcedure(jxc, logSql, null, null, CommandTimer, commandType);
                        }
                        else
                        {
                            returnValue = SingletonHolder332.FormatMessage(returnValue, Marker003.Invoke(TableList[i]), StringResources.GetString(450548));
                        }
                    }
                }
            }
            finally
            {
                if (jxc != null) SingletonHolder1434.Dispose2(jxc);
            }
            return returnValue;
        }

        private static string EscapeSqlText(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        /// <summary>The stored code of a price level name; the default level for any other name.</summary>
        private static string PriceLevelCode(string definition)
        {
            string definitionCode;
            if (InstanceHolder0806.AreEqual(definition, StringResources.GetString(337809)))
            {
                definitionCode = StringResources.GetString(152958);
            }
            else if (InstanceHolder0806.AreEqual(definition, StringResources.GetString(432715)))
            {
                definitionCode = StringResources.GetString(152972);
            }
            else if (InstanceHolder0806.AreEqual(definition, StringResources.GetString(432726)))
            {
                definitionCode = StringResources.GetString(46367);
            }
            else if (InstanceHolder0806.AreEqual(definition, StringResources.GetString(432737)))
            {
                definitionCode = StringResources.GetString(152997);
            }
            else if (InstanceHolder0806.AreEqual(definition, StringResources.GetString(432748)))
            {
                definitionCode = StringResources.GetString(46131);
            }
            else if (InstanceHolder0806.AreEqual(definition, StringResources.GetString(432759)))
            {
                definitionCode = StringResources.GetString(432913);
            }
            else if (InstanceHolder0806.AreEqual(definition, StringResources.GetString(432770)))
            {
                definitionCode = StringResources.GetString(432916);
            }
            else if (InstanceHolder0806.AreEqual(definition, StringResources.GetString(432781)))
            {
                definitionCode = StringResources.GetString(46027);
            }
            else if (InstanceHolder0806.AreEqual(definition, StringResources.GetString(432792)))
            {
                definitionCode = StringResources.GetString(46455);
            }
            else if (InstanceHolder0806.AreEqual(definition, StringResources.GetString(432803)))
            {
                definitionCode = StringResources.GetString(432921);
            }
            else if (InstanceHolder0806.AreEqual(definition, StringResources.GetString(2491554)))
            {
                definitionCode = StringResources.GetString(2050976);
            }
            else if (InstanceHolder0806.AreEqual(definition, StringResources.GetString(2491565)))
            {
                definitionCode = StringResources.GetString(2050981);
            }
            else if (InstanceHolder0806.AreEqual(definition, StringResources.GetString(2491576)))
            {
                definitionCode = StringResources.GetString(46419);
            }
            else if (InstanceHolder0806.AreEqual(definition, StringResources.GetString(2491587)))
            {
                definitionCode = StringResources.GetString(46207);
            }
            else if (InstanceHolder0806.AreEqual(definition, StringResources.GetString(2491598)))
            {
                definitionCode = StringResources.GetString(2050986);
            }
            else if (InstanceHolder0806.AreEqual(definition, StringResources.GetString(432825)))
            {
                definitionCode = StringResources.GetString(2050991);
            }
            else if (InstanceHolder0806.AreEqual(definition, StringResources.GetString(432814)))
            {
                definitionCode = StringResources.GetString(46077);
            }
            else
            {
                definitionCode = StringResources.GetString(44253);
            }
            return definitionCode;
        }
    }

}
