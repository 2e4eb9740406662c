using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Dapper;
using Singletons;

namespace DBUtility.WEBEditionName
{
    internal partial class CustomerBatchSaver : BTypeQuery
    {
        public override string BatchSave(List<Model.Web_Query.UpdateCustomerModel> TableList, string loginId, string DBName, string EditionName)
        {
            int? commandTimeout = null;
            CommandType? commandType = null;
            string Msg = "";
            string codeMsg = "";
            DispatchBillPubClass dbClass = BillPubFactory.Invoke();
            DbContext conn = Holder0682.CreateContext(ConnectionStringProvider.GetConnection(), DBName);
            try
            {
                for (int i = IntConstants.GetInt(117404); i < InstanceHolder1027.Invoke(TableList); i += IntConstants.GetInt(117888))
                {
                    Model.Web_Query.UpdateCustomerModel item = SingletonHolder0064.Invoke(TableList, i);
                    int AddCount = IntConstants.GetInt(117408);
                    string cmdAddAutoID = SingletonHolder332.FormatMessage(StringResources.GetString(432926), SqlText(CustomerCodeReader.Invoke(item)), StringResources.GetString(51021));
                    NullableIntResetter.Reset(ref commandTimeout);
                    AddCount = DapperExtensions.ExecuteSingle<int>(conn, IntConstants.GetInt(117412), cmdAddAutoID, null, null, commandTimeout, (CommandType)IntConstants.GetInt(117416));

                    string NowDateTime;
                    DateTime now = SingletonHolder0618.Invoke();
                    NowDateTime = SingletonHolder0608.FormatDate(ref now, StringResources.GetString(102813));
                    if (AddCount == IntConstants.GetInt(117420))
                    {
                        NowDateTime = "";
                    }

                    if (InstanceHolder0806.AreEqual(InstanceHolder1142.Invoke(item), StringResources.GetString(44253)))
                    {
                        DataTable checkTable = InstanceHolder11613.Invoke(SelfHolder1112.Invoke(Marker126.Invoke(SharedHolder100.Combine(MarkerType048.Combine(), DBName), SingletonHolder332.FormatMessage(StringResources.GetString(433162), SqlText(Holder029.Invoke(item)), StringResources.GetString(50560)))), IntConstants.GetInt(117424));
                        InstanceHolder100.Invoke(item, LumenStub.IntValueConverter(SingletonHolder1395.Invoke(checkTable)) > IntConstants.GetInt(117428)
                            ? ObjectToStringConverter.Hash(InstanceHolder1125.Invoke(InstanceHolder1055.Invoke(SingletonHolder1395.Invoke(checkTable), IntConstants.GetInt(117432)), IntConstants.GetInt(117436)))
                            : StringResources.GetString(433292));

                        if (SelfHolder0142.Invoke(SelfHolder031.Invoke(item), ""))
                        {
                            string codeSql = SingletonHolder332.FormatMessage(StringResources.GetString(2491169), SqlText(SelfHolder031.Invoke(item)), StringResources.GetString(391758));
                            DataTable codeTable = InstanceHolder11613.Invoke(SelfHolder1112.Invoke(Marker126.Invoke(SharedHolder100.Combine(MarkerType048.Combine(), DBName), ObjectToStringConverter.Hash(codeSql))), IntConstants.GetInt(117440));
                            if (LumenStub.IntValueConverter(SingletonHolder1395.Invoke(codeTable)) > IntConstants.GetInt(117460))
                            {
                                StaticHolder095.Invoke(item, ObjectToStringConverter.Hash(RowValueReader.Invoke(InstanceHolder1055.Invoke(SingletonHolder1395.Invoke(codeTable), IntConstants.GetInt(117444)), StringResources.GetString(2491238))));
                            }
                        }
                        if (InstanceHolder0806.AreEqual(SelfHolder031.Invoke(item), StringResources.GetString(194616)))
                        {
                            StaticHolder095.Invoke(item, StringResources.GetString(44253));
                        }
                        if (SingletonHolder1254.Invoke(SingletonHolder0425.Invoke(SharedHolder100.Combine(MarkerType048.Combine(), DBName), SingletonHolder332.FormatMessage(StringResources.GetString(2491295), SqlText(Marker003.Invoke(item)), StringResources.GetString(50560)))) > IntConstants.GetInt(117448))
                        {
                            return StringResources.GetString(2491392);
                        }

                        bool codeExists = IntConstants.GetInt(117452) != 0;
                        string newCode = SingletonHolder0362.Invoke(this, DBName, StringResources.GetString(433328), StringResources.GetString(195063), ObjectToStringConverter.Hash(InstanceHolder47.Invoke(item)), StringResources.GetString(433356), ref codeExists);
                        if (SelfHolder0142.Invoke(InstanceHolder47.Invoke(item), newCode))
                        {
                            SingletonHolder0594.Invoke(item, newCode);
                            codeMsg = SingletonHolder332.FormatMessage(StringResources.GetString(444174), newCode, StringResources.GetString(102729));
                        }
                        SingletonHolder0594.Invoke(item, newCode);

                        string lookupValue = "";
                        DataTable lookupTable = InstanceHolder11613.Invoke(SelfHolder1112.Invoke(Marker126.Invoke(SharedHolder100.Combine(MarkerType048.Combine(), DBName), SingletonHolder332.FormatMessage(StringResources.GetString(2491401), SqlText(SelfHolder031.Invoke(item)), StringResources.GetString(50560)))), IntConstants.GetInt(117456));
                        if (LumenStub.IntValueConverter(SingletonHolder1395.Invoke(lookupTable)) > IntConstants.GetInt(117460))
                        {
                            lookupValue = ObjectToStringConverter.Hash(RowValueReader.Invoke(InstanceHolder1055.Invoke(SingletonHolder1395.Invoke(lookupTable), IntConstants.GetInt(117464)), StringResources.GetString(2491238)));
                        }

                        Dictionary<string, object> parameters = Holder1224.CreateParameters();
                        DataTable resultTable = SingletonHolder0325.CreateDataTable();
                        StaticHolder054.Invoke(parameters, StringResources.GetString(433458), SelfHolder031.Invoke(item));
                        StaticHolder054.Invoke(parameters, StringResources.GetString(2491468), StringResources.GetString(433328));
                        StaticHolder054.Invoke(parameters, StringResources.GetString(158863), Marker003.Invoke(item));
                        StaticHolder054.Invoke(parameters, StringResources.GetString(433501), Marker003.Invoke(item));
                        StaticHolder054.Invoke(parameters, StringResources.GetString(433339), InstanceHolder47.Invoke(item));
                        StaticHolder054.Invoke(parameters, StringResources.GetString(187690), SelfHolder1142.Invoke(item));
                        StaticHolder054.Invoke(parameters, StringResources.GetString(187759), SingletonHolder712.Invoke(item));
                        StaticHolder054.Invoke(parameters, StringResources.GetString(433529), string.Empty);
                        StaticHolder054.Invoke(parameters, StringResources.GetString(433546), Singleton064.Invoke(item));
                        StaticHolder054.Invoke(parameters, StringResources.GetString(433559), string.Empty);
                        StaticHolder054.Invoke(parameters, StringResources.GetString(2491481), Cinder.Invoke(item));
                        StaticHolder054.Invoke(parameters, StringResources.GetString(433605), StringResources.GetString(44250));
                        StaticHolder054.Invoke(parameters, StringResources.GetString(433624), StringResources.GetString(44250));
                        StaticHolder054.Invoke(parameters, StringResources.GetString(433643), InstanceHolder0912.Invoke(item));
                        StaticHolder054.Invoke(parameters, StringResources.GetString(2491496), InstanceHolder12010.Invoke(ObjectToStringConverter.Hash(Marker003.Invoke(item))));
                        StaticHolder054.Invoke(parameters, StringResources.GetString(2491238), lookupValue);
                        StaticHolder054.Invoke(parameters, StringResources.GetString(2491509), SingletonHolder472.Invoke(item));
                        StaticHolder054.Invoke(parameters, StringResources.GetString(2491526), string.Empty);
                        StaticHolder054.Invoke(parameters, StringResources.GetString(2491547), string.Empty);

                        string typeKey = SelfHolder106.Invoke(item);
                        string typeName = PriceLevelCode(typeKey);
                        StaticHolder054.Invoke(parameters, StringResources.GetString(2491609), typeName);

                        string remark;
                        if (!InstanceHolder0806.AreEqual(InstanceHolder149.Invoke(item), "") && InstanceHolder149.Invoke(item) != null)
                        {
                            remark = InstanceHolder149.Invoke(item);
                        }
                        else
                        {
                            remark = StringResources.GetString(44241);
                        }
                        StaticHolder054.Invoke(parameters, StringResources.GetString(2491626), remark);
                        StaticHolder054.Invoke(parameters, StringResources.GetString(2491647), StringResources.GetString(44250));
                        StaticHolder054.Invoke(parameters, StringResources.GetString(2491662), StringResources.GetString(44250));
                        StaticHolder054.Invoke(parameters, StringResources.GetString(179193), StringResources.GetString(44250));
                        StaticHolder054.Invoke(parameters, StringResources.GetString(2491673), string.Empty);
                        StaticHolder054.Invoke(parameters, StringResources.GetString(433805), string.Empty);
                        StaticHolder054.Invoke(parameters, StringResources.GetString(434531), SingletonHolder0702.Invoke(item));
                        StaticHolder054.Invoke(parameters, StringResources.GetString(2491694), StringResources.GetString(44250));
                        StaticHolder054.Invoke(parameters, StringResources.GetString(2491711), string.Empty);
                        StaticHolder054.Invoke(parameters, StringResources.GetString(2491724), string.Empty);
                        StaticHolder054.Invoke(parameters, StringResources.GetString(433136), SingletonHolder0613.Invoke(item));
                        StaticHolder054.Invoke(parameters, StringResources.GetString(2491743), StringResources.GetString(44250));
                        StaticHolder054.Invoke(parameters, StringResources.GetString(2491764), string.Empty);
                        StaticHolder054.Invoke(parameters, StringResources.GetString(2491781), string.Empty);
                        StaticHolder054.Invoke(parameters, StringResources.GetString(2491798), string.Empty);
                        StaticHolder054.Invoke(parameters, StringResources.GetString(2491815), string.Empty);
                        StaticHolder054.Invoke(parameters, StringResources.GetString(2491832), string.Empty);
                        StaticHolder054.Invoke(parameters, StringResources.GetString(2491849), string.Empty);
                        StaticHolder054.Invoke(parameters, StringResources.GetString(2491866), string.Empty);
                        StaticHolder054.Invoke(parameters, StringResources.GetString(2491883), string.Empty);
                        StaticHolder054.Invoke(parameters, StringResources.GetString(2491900), StringResources.GetString(44250));
                        StaticHolder054.Invoke(parameters, StringResources.GetString(2491917), "");
                        StaticHolder054.Invoke(parameters, StringResources.GetString(2491936), StringResources.GetString(433292));
                        StaticHolder054.Invoke(parameters, StringResources.GetString(53283), "");

                        resultTable = InstanceHolder1045.Invoke(InstanceHolder0113.Invoke(SharedHolder100.Combine(MarkerType048.Combine(), DBName), StringResources.GetString(2491951), resultTable, parameters));
                        string newId = "";
                        if (LumenStub.IntValueConverter(SingletonHolder1395.Invoke(resultTable)) > IntConstants.GetInt(117468))
                        {
                            DbHelperSQL helper = new DbHelperSQL(SharedHolder100.Combine(MarkerType048.Combine(), DBName));
                            string[] idSql = StringArrayFactory.CreateArray(IntConstants.GetInt(117472));
                            idSql[IntConstants.GetInt(117476)] = StringResources.GetString(434811);
                            idSql[IntConstants.GetInt(117480)] = SqlText(InstanceHolder47.Invoke(item));
                            idSql[IntConstants.GetInt(117484)] = StringResources.GetString(434894);
                            idSql[IntConstants.GetInt(117488)] = SqlText(Marker003.Invoke(item));
                            idSql[IntConstants.GetInt(117492)] = StringResources.GetString(51021);
                            newId = ObjectToStringConverter.Hash(StaticHolder060.Invoke(helper, LumenSentinel.Invoke(idSql), IntConstants.GetInt(117496)));
                            if (InstanceHolder0998.Invoke(newId))
                            {
                                return StringResources.GetString(2495320);
                            }
                            DuneStub.Invoke(this, DBName, newId, SelfHolder031.Invoke(item));
                            DbTableCleaner.Invoke(DBName, newId);
                        }
                        else
                        {
                            return StringResources.GetString(2495320);
                        }

                        GraspBaseData model = Holder0803.Invoke();
                        int UID = InstanceHolder0322.Invoke(model, DBName, EditionName, (GraspBaseDataEnum)IntConstants.GetInt(117500), newId);
                        StringBuilder strb = EmptyBufferHolder.CreateStringBuilder();
                        object[] baseArgs = ObjectArrayFactory.CreateArray(IntConstants.GetInt(117504));
                        baseArgs[IntConstants.GetInt(117508)] = SqlText(SingletonHolder0049.Invoke(item));
                        baseArgs[IntConstants.GetInt(117512)] = SqlText(BeaconAlpha.Invoke(item));
                        now = SingletonHolder0618.Invoke();
                        baseArgs[IntConstants.GetInt(117516)] = SingletonHolder0608.FormatDate(ref now, StringResources.GetString(102813));
                        baseArgs[IntConstants.GetInt(117520)] = UID;
                        InstanceHolder95.Invoke(strb, InstanceHolder11810.Format(StringResources.GetString(444191), baseArgs));

                        if (LumenStub.IntValueConverter(SingletonHolder1395.Invoke(InstanceHolder11613.Invoke(SelfHolder1112.Invoke(Marker126.Invoke(SharedHolder100.Combine(MarkerType048.Combine(), DBName), SingletonHolder332.FormatMessage(StringResources.GetString(438924), IntToStringConverter.Invoke(ref UID), StringResources.GetString(50560)))), IntConstants.GetInt(117524)))) > IntConstants.GetInt(117528))
                        {
                            object[] updateArgs = ObjectArrayFactory.CreateArray(IntConstants.GetInt(117532));
                            updateArgs[IntConstants.GetInt(117536)] = SqlText(SingletonHolder0857.Invoke(item));
                            updateArgs[IntConstants.GetInt(117540)] = SqlText(SingletonHolder0116.Invoke(item));
                            updateArgs[IntConstants.GetInt(117544)] = SqlText(InstanceHolder0469.Invoke(item));
                            updateArgs[IntConstants.GetInt(117548)] = SqlText(StateMachineHolder.Invoke(item));
                            now = SingletonHolder0618.Invoke();
                            updateArgs[IntConstants.GetInt(117552)] = SingletonHolder0608.FormatDate(ref now, StringResources.GetString(102813));
                            updateArgs[IntConstants.GetInt(117556)] = UID;
                            updateArgs[IntConstants.GetInt(117560)] = NowDateTime;
                            InstanceHolder95.Invoke(strb, InstanceHolder11810.Format(StringResources.GetString(447353), updateArgs));
                        }
                        else
                        {
                            object[] insertArgs = ObjectArrayFactory.CreateArray(IntConstants.GetInt(117564));
                            insertArgs[IntConstants.GetInt(117568)] = UID;
                            insertArgs[IntConstants.GetInt(117572)] = SqlText(SingletonHolder0857.Invoke(item));
                            insertArgs[IntConstants.GetInt(117576)] = SqlText(SingletonHolder0116.Invoke(item));
                            insertArgs[IntConstants.GetInt(117580)] = SqlText(InstanceHolder0469.Invoke(item));
                            insertArgs[IntConstants.GetInt(117584)] = SqlText(StateMachineHolder.Invoke(item));
                            now = SingletonHolder0618.Invoke();
                            insertArgs[IntConstants.GetInt(117588)] = SingletonHolder0608.FormatDate(ref now, StringResources.GetString(102813));
                            insertArgs[IntConstants.GetInt(117592)] = NowDateTime;
                            InstanceHolder95.Invoke(strb, InstanceHolder11810.Format(StringResources.GetString(448145), insertArgs));
                        }

                        now = SingletonHolder0618.Invoke();
                        InstanceHolder95.Invoke(strb, Holder1394.Format(StringResources.GetString(445239), UID, SingletonHolder0608.FormatDate(ref now, StringResources.GetString(102813)), SqlText(CustomerCodeReader.Invoke(item))));

                        bool hasLink = InstanceHolder0998.Invoke(ObjectToStringConverter.Hash(SingletonHolder0049.Invoke(item)))
                            ? IntConstants.GetInt(117600) != 0
                            : (InstanceHolder0998.Invoke(ObjectToStringConverter.Hash(BeaconAlpha.Invoke(item))) ? 1 : 0) == IntConstants.GetInt(117596);
                        if (hasLink)
                        {
                            InstanceHolder95.Invoke(strb, SingletonHolder332.FormatMessage(StringResources.GetString(437401), IntToStringConverter.Invoke(ref UID), StringResources.GetString(391758)));
                            object[] linkArgs = ObjectArrayFactory.CreateArray(IntConstants.GetInt(117604));
                            linkArgs[IntConstants.GetInt(117608)] = UID;
                            linkArgs[IntConstants.GetInt(117612)] = SqlText(ObjectToStringConverter.Hash(SingletonHolder0049.Invoke(item)));
                            linkArgs[IntConstants.GetInt(117616)] = SqlText(ObjectToStringConverter.Hash(BeaconAlpha.Invoke(item)));
                            now = SingletonHolder0618.Invoke();
                            linkArgs[IntConstants.GetInt(117620)] = SingletonHolder0608.FormatDate(ref now, StringResources.GetString(438462));
                            InstanceHolder95.Invoke(strb, InstanceHolder11810.Format(StringResources.GetString(445983), linkArgs));
                        }
                        InstanceHolder95.Invoke(strb, Holder0652.Format(StringResources.GetString(446933), UID, SqlText(SingletonHolder10810.Invoke(item))));

                        Model.JsonClass.SubmitAddOrEditBtype btype = InstanceHolder0712.Invoke();
                        MarkerType126.Invoke(btype, newId);
                        InstanceHolder673.Invoke(btype, SingletonHolder712.Invoke(item));
                        Marker120.Invoke(btype, Marker003.Invoke(item));
                        InstanceHolder252.Invoke(btype, SingletonHolder0775.Invoke(item));
                        SingletonHolder0794.Invoke(btype, SingletonHolder1143.Invoke(item));
                        SingletonHolder1443.Invoke(btype, StringResources.GetString(44250));
                        MarkerType021.Invoke(btype, DBName);
                        InstanceHolder0616.Invoke(btype, EditionName);
                        SingletonHolder0728.Invoke(this, btype);
                        InstanceHolder10012.Invoke(this, DBName, StringResources.GetString(399625), SingletonHolder1143.Invoke(item), SelfHolder031.Invoke(item), newId);

                        string sql = ObjectToStringConverter.Hash(strb);
                        NullableIntResetter.Reset(ref commandTimeout);
                        NullableCommandTypeResetter.Reset(ref commandType);
                        if (EmptyHolder04.ExecuteProcedure(conn, sql, null, null, commandTimeout, commandType) > IntConstants.GetInt(117624))
                        {
                            string[] s = StringArrayFactory.CreateArray(IntConstants.GetInt(117628));
                            s[IntConstants.GetInt(117632)] = Msg;
                            s[IntConstants.GetInt(117636)] = Marker003.Invoke(item);
                            s[IntConstants.GetInt(117640)] = StringResources.GetString(155777);
                            s[IntConstants.GetInt(117644)] = codeMsg;
                            s[IntConstants.GetInt(117648)] = StringResources.GetString(447323);
                            Msg = LumenSentinel.Invoke(s);
                        }
                        else
                        {
                            string[] s = StringArrayFactory.CreateArray(IntConstants.GetInt(117652));
                            s[IntConstants.GetInt(117656)] = Msg;
                            s[IntConstants.GetInt(117660)] = Marker003.Invoke(item);
                            s[IntConstants.GetInt(117664)] = StringResources.GetString(155777);
                            s[IntConstants.GetInt(117668)] = codeMsg;
                            s[IntConstants.GetInt(117672)] = StringResources.GetString(447338);
                            Msg = LumenSentinel.Invoke(s);
                        }
                    }
                    else
                    {
                        string existingId = InstanceHolder40.Invoke(item);
                        string typeName = ObjectToStringConverter.Hash(SelfHolder106.Invoke(item));
                        string typeKey = typeName;
                        typeName = PriceLevelCode(typeKey);

                        GraspBaseData model = Holder0803.Invoke();
                        int UID = InstanceHolder0322.Invoke(model, DBName, EditionName, (GraspBaseDataEnum)IntConstants.GetInt(117712), existingId);
                        StringBuilder strb = EmptyBufferHolder.CreateStringBuilder();
                        object[] baseArgs = ObjectArrayFactory.CreateArray(IntConstants.GetInt(117716));
                        baseArgs[IntConstants.GetInt(117720)] = SqlText(SingletonHolder0049.Invoke(item));
                        baseArgs[IntConstants.GetInt(117724)] = SqlText(BeaconAlpha.Invoke(item));
                        now = SingletonHolder0618.Invoke();
                        baseArgs[IntConstants.GetInt(117728)] = SingletonHolder0608.FormatDate(ref now, StringResources.GetString(102813));
                        baseArgs[IntConstants.GetInt(117732)] = UID;
                        InstanceHolder95.Invoke(strb, InstanceHolder11810.Format(StringResources.GetString(444191), baseArgs));

                        if (LumenStub.IntValueConverter(SingletonHolder1395.Invoke(InstanceHolder11613.Invoke(SelfHolder1112.Invoke(Marker126.Invoke(SharedHolder100.Combine(MarkerType048.Combine(), DBName), SingletonHolder332.FormatMessage(StringResources.GetString(438924), IntToStringConverter.Invoke(ref UID), StringResources.GetString(50560)))), IntConstants.GetInt(117736)))) > IntConstants.GetInt(117740))
                        {
                            object[] updateArgs = ObjectArrayFactory.CreateArray(IntConstants.GetInt(117744));
                            updateArgs[IntConstants.GetInt(117748)] = SqlText(SingletonHolder0857.Invoke(item));
                            updateArgs[IntConstants.GetInt(117752)] = SqlText(SingletonHolder0116.Invoke(item));
                            updateArgs[IntConstants.GetInt(117756)] = SqlText(InstanceHolder0469.Invoke(item));
                            updateArgs[IntConstants.GetInt(117760)] = SqlText(StateMachineHolder.Invoke(item));
                            now = SingletonHolder0618.Invoke();
                            updateArgs[IntConstants.GetInt(117764)] = SingletonHolder0608.FormatDate(ref now, StringResources.GetString(102813));
                            updateArgs[IntConstants.GetInt(117768)] = UID;
                            updateArgs[IntConstants.GetInt(117772)] = NowDateTime;
                            InstanceHolder95.Invoke(strb, InstanceHolder11810.Format(StringResources.GetString(447353), updateArgs));
                        }
                        else
                        {
                            object[] insertArgs = ObjectArrayFactory.CreateArray(IntConstants.GetInt(117776));
                            insertArgs[IntConstants.GetInt(117780)] = UID;
                            insertArgs[IntConstants.GetInt(117784)] = SqlText(SingletonHolder0857.Invoke(item));
                            insertArgs[IntConstants.GetInt(117788)] = SqlText(SingletonHolder0116.Invoke(item));
                            insertArgs[IntConstants.GetInt(117792)] = SqlText(InstanceHolder0469.Invoke(item));
                            insertArgs[IntConstants.GetInt(117796)] = SqlText(StateMachineHolder.Invoke(item));
                            now = SingletonHolder0618.Invoke();
                            insertArgs[IntConstants.GetInt(117800)] = SingletonHolder0608.FormatDate(ref now, StringResources.GetString(102813));
                            insertArgs[IntConstants.GetInt(117804)] = NowDateTime;
                            InstanceHolder95.Invoke(strb, InstanceHolder11810.Format(StringResources.GetString(2497491), insertArgs));
                        }

                        object[] updateFields = ObjectArrayFactory.CreateArray(IntConstants.GetInt(117808));
                        updateFields[IntConstants.GetInt(117812)] = Marker003.Invoke(item) == null ? "" : SqlText(ObjectToStringConverter.Hash(Marker003.Invoke(item)));
                        updateFields[IntConstants.GetInt(117816)] = SingletonHolder0702.Invoke(item) == null ? "" : SqlText(ObjectToStringConverter.Hash(SingletonHolder0702.Invoke(item)));
                        updateFields[IntConstants.GetInt(117820)] = SelfHolder1142.Invoke(item) == null ? "" : SqlText(ObjectToStringConverter.Hash(SelfHolder1142.Invoke(item)));
                        updateFields[IntConstants.GetInt(117824)] = SingletonHolder712.Invoke(item) == null ? "" : SqlText(ObjectToStringConverter.Hash(SingletonHolder712.Invoke(item)));
                        updateFields[IntConstants.GetInt(117828)] = SingletonHolder0613.Invoke(item) == null ? "" : SqlText(ObjectToStringConverter.Hash(SingletonHolder0613.Invoke(item)));
                        updateFields[IntConstants.GetInt(117832)] = Singleton064.Invoke(item) == null ? "" : SqlText(ObjectToStringConverter.Hash(Singleton064.Invoke(item)));
                        string remark;
                        if (!InstanceHolder0806.AreEqual(InstanceHolder149.Invoke(item), "") && InstanceHolder149.Invoke(item) != null)
                        {
                            remark = SingletonHolder332.FormatMessage(StringResources.GetString(50560), SqlText(ObjectToStringConverter.Hash(InstanceHolder149.Invoke(item))), StringResources.GetString(50560));
                        }
                        else
                        {
                            remark = StringResources.GetString(44250);
                        }
                        updateFields[IntConstants.GetInt(117836)] = remark;
                        updateFields[IntConstants.GetInt(117840)] = InstanceHolder40.Invoke(item) == null ? "" : SqlText(ObjectToStringConverter.Hash(InstanceHolder40.Invoke(item)));
                        updateFields[IntConstants.GetInt(117844)] = InstanceHolder0912.Invoke(item) == null ? "" : SqlText(ObjectToStringConverter.Hash(InstanceHolder0912.Invoke(item)));
                        updateFields[IntConstants.GetInt(117848)] = !InstanceHolder0998.Invoke(typeName) ? SingletonHolder332.FormatMessage(StringResources.GetString(2492687), typeName, StringResources.GetString(50560)) : "";
                        updateFields[IntConstants.GetInt(117852)] = ObjectToStringConverter.Hash(Cinder.Invoke(item)) == null ? "" : SqlText(ObjectToStringConverter.Hash(Cinder.Invoke(item)));
                        InstanceHolder95.Invoke(strb, InstanceHolder11810.Format(StringResources.GetString(2498223), updateFields));
                        InstanceHolder95.Invoke(strb, Holder0652.Format(StringResources.GetString(446933), UID, SqlText(SingletonHolder10810.Invoke(item))));

                        bool hasLink = InstanceHolder0998.Invoke(ObjectToStringConverter.Hash(SingletonHolder0049.Invoke(item)))
                            ? IntConstants.GetInt(117860) != 0
                            : (InstanceHolder0998.Invoke(ObjectToStringConverter.Hash(BeaconAlpha.Invoke(item))) ? 1 : 0) == IntConstants.GetInt(117856);
                        if (hasLink)
                        {
                            InstanceHolder95.Invoke(strb, SingletonHolder332.FormatMessage(StringResources.GetString(437401), IntToStringConverter.Invoke(ref UID), StringResources.GetString(391758)));
                            object[] linkArgs = ObjectArrayFactory.CreateArray(IntConstants.GetInt(117864));
                            linkArgs[IntConstants.GetInt(117868)] = UID;
                            linkArgs[IntConstants.GetInt(117872)] = SqlText(ObjectToStringConverter.Hash(SingletonHolder0049.Invoke(item)));
                            linkArgs[IntConstants.GetInt(117876)] = SqlText(ObjectToStringConverter.Hash(BeaconAlpha.Invoke(item)));
                            now = SingletonHolder0618.Invoke();
                            linkArgs[IntConstants.GetInt(117880)] = SingletonHolder0608.FormatDate(ref now, StringResources.GetString(438462));
                            InstanceHolder95.Invoke(strb, InstanceHolder11810.Format(StringResources.GetString(445983), linkArgs));
                        }

                        DbTableCleaner.Invoke(DBName, existingId);
                        Model.JsonClass.SubmitAddOrEditBtype btype = InstanceHolder0712.Invoke();
                        MarkerType126.Invoke(btype, existingId);
                        InstanceHolder673.Invoke(btype, SingletonHolder712.Invoke(item));
                        Marker120.Invoke(btype, Marker003.Invoke(item));
                        InstanceHolder252.Invoke(btype, SingletonHolder0775.Invoke(item));
                        SingletonHolder0794.Invoke(btype, SingletonHolder1143.Invoke(item));
                        SingletonHolder1443.Invoke(btype, StringResources.GetString(44253));
                        MarkerType021.Invoke(btype, DBName);
                        InstanceHolder0616.Invoke(btype, EditionName);
                        SingletonHolder0728.Invoke(this, btype);

                        string sql = ObjectToStringConverter.Hash(strb);
                        NullableIntResetter.Reset(ref commandTimeout);
                        NullableCommandTypeResetter.Reset(ref commandType);
                        if (EmptyHolder04.ExecuteProcedure(conn, sql, null, null, commandTimeout, commandType) > IntConstants.GetInt(117884))
                        {
                            Msg = SingletonHolder332.FormatMessage(Msg, Marker003.Invoke(item), StringResources.GetString(449705));
                            strb = EmptyBufferHolder.CreateStringBuilder();
                            now = SingletonHolder0618.Invoke();
                            InstanceHolder95.Invoke(strb, Holder1394.Format(StringResources.GetString(449722), UID, SingletonHolder0608.FormatDate(ref now, StringResources.GetString(102813)), SqlText(CustomerCodeReader.Invoke(item))));
                            SingletonHolder0277.Invoke(dbClass, DBName, EditionName, ObjectToStringConverter.Hash(CustomerCodeReader.Invoke(item)), IntToStringConverter.Invoke(ref UID));
                            string logSql = ObjectToStringConverter.Hash(strb);
                            NullableIntResetter.Reset(ref commandTimeout);
                            NullableCommandTypeResetter.Reset(ref commandType);
                            EmptyHolder04.ExecuteProcedure(conn, logSql, null, null, commandTimeout, commandType);
                        }
                        else
                        {
                            Msg = SingletonHolder332.FormatMessage(Msg, Marker003.Invoke(item), StringResources.GetString(450548));
                        }
                    }
                }
            }
            finally
            {
                if (conn != null)
                {
                    SingletonHolder1434.Dispose2(conn);
                }
            }

            return Msg;
        }

        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>The stored code of a price level name; the default level for any other name.</summary>
        private static string PriceLevelCode(string typeKey)
        {
            string typeName;
            if (InstanceHolder0806.AreEqual(typeKey, StringResources.GetString(337809)))
            {
                typeName = StringResources.GetString(152958);
            }
            else if (InstanceHolder0806.AreEqual(typeKey, StringResources.GetString(432715)))
            {
                typeName = StringResources.GetString(152972);
            }
            else if (InstanceHolder0806.AreEqual(typeKey, StringResources.GetString(432726)))
            {
                typeName = StringResources.GetString(46367);
            }
            else if (InstanceHolder0806.AreEqual(typeKey, StringResources.GetString(432737)))
            {
                typeName = StringResources.GetString(152997);
            }
            else if (InstanceHolder0806.AreEqual(typeKey, StringResources.GetString(432748)))
            {
                typeName = StringResources.GetString(46131);
            }
            else if (InstanceHolder0806.AreEqual(typeKey, StringResources.GetString(432759)))
            {
                typeName = StringResources.GetString(432913);
            }
            else if (InstanceHolder0806.AreEqual(typeKey, StringResources.GetString(432770)))
            {
                typeName = StringResources.GetString(432916);
            }
            else if (InstanceHolder0806.AreEqual(typeKey, StringResources.GetString(432781)))
            {
                typeName = StringResources.GetString(46027);
            }
            else if (InstanceHolder0806.AreEqual(typeKey, StringResources.GetString(432792)))
            {
                typeName = StringResources.GetString(46455);
            }
            else if (InstanceHolder0806.AreEqual(typeKey, StringResources.GetString(432803)))
            {
                typeName = StringResources.GetString(432921);
            }
            else if (InstanceHolder0806.AreEqual(typeKey, StringResources.GetString(2491554)))
            {
                typeName = StringResources.GetString(2050976);
            }
            else if (InstanceHolder0806.AreEqual(typeKey, StringResources.GetString(2491565)))
            {
                typeName = StringResources.GetString(2050981);
            }
            else if (InstanceHolder0806.AreEqual(typeKey, StringResources.GetString(2491576)))
            {
                typeName = StringResources.GetString(46419);
            }
            else if (InstanceHolder0806.AreEqual(typeKey, StringResources.GetString(2491587)))
            {
                typeName = StringResources.GetString(46207);
            }
            else if (InstanceHolder0806.AreEqual(typeKey, StringResources.GetString(2491598)))
            {
                typeName = StringResources.GetString(2050986);
            }
            else if (InstanceHolder0806.AreEqual(typeKey, StringResources.GetString(432825)))
            {
                typeName = StringResources.GetString(2050991);
            }
            else if (InstanceHolder0806.AreEqual(typeKey, StringResources.GetString(432814)))
            {
                typeName = StringResources.GetString(46077);
            }
            else
            {
                typeName = StringResources.GetString(44253);
            }
            return typeName;
        }
    }
}
