using System.Data;
using Singletons;

namespace DBUtility.PhoneInterface
{
    public abstract partial class BasePhoneInterface
    {
        /// <param name="Model">接口传入参数封装类</param>
        public bool ZENMEFENSubmitOrderPTypeJoinShoppingCart(Model.ZENMEFENSubmitOrderPTypeJoinShoppingCart Model, ref string ResCode, ref string ResMessage)
        {
            DataTable orderTable, paramTable, itemTable, configTable;
            string configSql, JsonStr, phoneKey, webSite, passWord, speedLevel;
            int? timeout = null;
            CommandType? commandType = null;

            string verifyField = EmptyHolder138.Compute(this, InstanceHolder0604.GetValue(Model), StringResources.GetString(6700355), StringResources.GetString(7521870), SharedHolder71.GetValue(Model));

            //订单合法性效验
            string Sql = InstanceHolder11810.Format(SingletonHolder332.FormatMessage(StringResources.GetString(7521895), verifyField, StringResources.GetString(7522179)), ObjectArrayFactory.CreateArray(IntConstants.GetInt(204200)));
            DbContext orderContext = Holder0682.CreateContext(ConnectionStringProvider.GetConnection(), InstanceHolder0604.GetValue(Model));
            try
            {
                string commandText = ObjectToStringConverter.Hash(Sql);
                ParameterList<string> parameters = InstanceHolder11710.Create(InstanceHolder0069.GetValue(Model));
                NullableIntResetter.Reset(ref timeout);
                orderTable = EmptyChecksumHolder.FetchData(orderContext, commandText, parameters, null, timeout, (CommandType)IntConstants.GetInt(204204));
            }
            finally
            {
                if (orderContext != null)
                {
                    SingletonHolder1434.Dispose2(orderContext);
                }
            }

            Sql = InstanceHolder11810.Format(StringResources.GetString(7522343), ObjectArrayFactory.CreateArray(IntConstants.GetInt(204208)));
            DbContext paramContext = Holder0682.CreateContext(ConnectionStringProvider.GetConnection(), InstanceHolder0604.GetValue(Model));
            try
            {
                string commandText = ObjectToStringConverter.Hash(Sql);
                ParameterList<string> parameters = InstanceHolder11710.Create(InstanceHolder0069.GetValue(Model));
                NullableIntResetter.Reset(ref timeout);
                paramTable = EmptyChecksumHolder.FetchData(paramContext, commandText, parameters, null, timeout, (CommandType)IntConstants.GetInt(204212));
            }
            finally
            {
                if (paramContext != null)
                {
                    SingletonHolder1434.Dispose2(paramContext);
                }
            }

            if (LumenStub.IntValueConverter(SingletonHolder1395.GetRows(orderTable)) > IntConstants.GetInt(204216))
            {
                if (LumenStub.IntValueConverter(SingletonHolder1395.GetRows(orderTable)) < LumenStub.IntValueConverter(SingletonHolder1395.GetRows(paramTable)))
                {
                    ResCode = StringResources.GetString(44253);
                    ResMessage = StringResources.GetString(7522703);
                }
                else
                {
                    ResCode = StringResources.GetString(44253);
                    ResMessage = StringResources.GetString(7522734);
                }
            }
            else
            {
                ResCode = StringResources.GetString(44250);
                ResMessage = StringResources.GetString(7522743);
            }

            Sql = InstanceHolder11810.Format(SingletonHolder332.FormatMessage(StringResources.GetString(7522780), verifyField, StringResources.GetString(7523092)), ObjectArrayFactory.CreateArray(IntConstants.GetInt(204220)));
            DbContext itemContext = Holder0682.CreateContext(ConnectionStringProvider.GetConnection(), InstanceHolder0604.GetValue(Model));
            try
            {
                string commandText = ObjectToStringConverter.Hash(Sql);
                ParameterList<string> parameters = InstanceHolder11710.Create(InstanceHolder0069.GetValue(Model));
                NullableIntResetter.Reset(ref timeout);
                itemTable = EmptyChecksumHolder.FetchData(itemContext, commandText, parameters, null, timeout, (CommandType)IntConstants.GetInt(204224));
            }
            finally
            {
                if (itemContext != null)
                {
                    SingletonHolder1434.Dispose2(itemContext);
                }
            }

            configSql = InstanceHolder11810.Format(StringResources.GetString(7523288), ObjectArrayFactory.CreateArray(IntConstants.GetInt(204228)));
            DbContext configContext = Holder0682.CreateContext(ConnectionStringProvider.GetConnection(), InstanceHolder0604.GetValue(Model));
            try
            {
                string commandText = ObjectToStringConverter.Hash(configSql);
                SqlParameterCollection<string> parameters = SingletonHolder012.Create(SharedHolder71.GetValue(Model));
                NullableIntResetter.Reset(ref timeout);
                configTable = EmptyChecksumHolder.FetchData(configContext, commandText, parameters, null, timeout, (CommandType)IntConstants.GetInt(204232));
            }
            finally
            {
                if (configContext != null)
                {
                    SingletonHolder1434.Dispose2(configContext);
                }
            }

            JsonStr = "";
            phoneKey = "";
            webSite = "";
            passWord = "";
            speedLevel = StringResources.GetString(337809);

            if (LumenStub.IntValueConverter(SingletonHolder1395.GetRows(configTable)) > IntConstants.GetInt(204236))
            {
                phoneKey = ObjectToStringConverter.Hash(RowValueReader.Read(InstanceHolder1055.GetItem(SingletonHolder1395.GetRows(configTable), IntConstants.GetInt(204240)), StringResources.GetString(7523482)));
                webSite = ObjectToStringConverter.Hash(RowValueReader.Read(InstanceHolder1055.GetItem(SingletonHolder1395.GetRows(configTable), IntConstants.GetInt(204244)), StringResources.GetString(433439)));
                passWord = ObjectToStringConverter.Hash(RowValueReader.Read(InstanceHolder1055.GetItem(SingletonHolder1395.GetRows(configTable), IntConstants.GetInt(204248)), StringResources.GetString(178325)));
                speedLevel = ObjectToStringConverter.Hash(RowValueReader.Read(InstanceHolder1055.GetItem(SingletonHolder1395.GetRows(configTable), IntConstants.GetInt(204252)), StringResources.GetString(1258649)));
            }

            if (CarrierGolf.Matches(SingletonHolder1242.Slice(SingletonHolder56.GetValue(Model), IntConstants.GetInt(204256), IntConstants.GetInt(204260)), StringResources.GetString(46022)))
            {
                if (InstanceHolder0806.AreEqual(phoneKey, StringResources.GetString(6733376)))
                {
                    phoneKey = "";
                    webSite = SingletonHolder0376.Lookup(this, InstanceHolder0604.GetValue(Model), StringResources.GetString(6707980));
                    string keySql = InstanceHolder11810.Format(SingletonHolder332.FormatMessage(StringResources.GetString(7523501), SingletonHolder026.Apply(webSite, StringResources.GetString(337809), StringResources.GetString(7523909)), StringResources.GetString(51021)), ObjectArrayFactory.CreateArray(IntConstants.GetInt(204264)));
                    string keyValue = ObjectToStringConverter.Hash(RowValueReader.Read(InstanceHolder1055.GetItem(SingletonHolder1395.GetRows(InstanceHolder11613.GetTable(SelfHolder1112.GetTables(Marker126.Run(SharedHolder100.Combine(MarkerType048.Combine(), InstanceHolder0604.GetValue(Model)), keySql)), IntConstants.GetInt(204268))), IntConstants.GetInt(204272)), StringResources.GetString(5770321)));
                    phoneKey = InstanceHolder11810.Format(SingletonHolder332.FormatMessage(StringResources.GetString(7523918), keyValue, StringResources.GetString(7524080)), ObjectArrayFactory.CreateArray(IntConstants.GetInt(204276)));
                    string addressJson = StringResources.GetString(7524272);
                    phoneKey = Sextant.Concat(phoneKey, SingletonHolder0258.BuildParameterName(StringResources.GetString(7524383), passWord));
                    JsonStr = SingletonHolder332.FormatMessage(StringResources.GetString(7524687), addressJson, StringResources.GetString(7524827));
                }
                else
                {
                    string keySql = InstanceHolder11810.Format(SingletonHolder332.FormatMessage(StringResources.GetString(7523501), SingletonHolder026.Apply(webSite, StringResources.GetString(337809), StringResources.GetString(7523909)), StringResources.GetString(51021)), ObjectArrayFactory.CreateArray(IntConstants.GetInt(204280)));
                    string keyValue = ObjectToStringConverter.Hash(RowValueReader.Read(InstanceHolder1055.GetItem(SingletonHolder1395.GetRows(InstanceHolder11613.GetTable(SelfHolder1112.GetTables(Marker126.Run(SharedHolder100.Combine(MarkerType048.Combine(), InstanceHolder0604.GetValue(Model)), keySql)), IntConstants.GetInt(204284))), IntConstants.GetInt(204288)), StringResources.GetString(5770321)));
                    phoneKey = InstanceHolder11810.Format(SingletonHolder332.FormatMessage(StringResources.GetString(7523918), keyValue, StringResources.GetString(7524080)), ObjectArrayFactory.CreateArray(IntConstants.GetInt(204292)));
                    JsonStr = StringResources.GetString(7524948);
                }
            }
            else if (CarrierGolf.Matches(SingletonHolder1242.Slice(SingletonHolder56.GetValue(Model), IntConstants.GetInt(204296), IntConstants.GetInt(204300)), StringResources.GetString(46947)))
            {
                string DecryptStr = StringResources.GetString(44253);
                SharedInstance143.Resolve(this, InstanceHolder0604.GetValue(Model), ref passWord, ref DecryptStr);
                if (InstanceHolder0806.AreEqual(phoneKey, StringResources.GetString(6733376)))
                {
                    phoneKey = "";
                    string siteAddress = SingletonHolder0376.Lookup(this, InstanceHolder0604.GetValue(Model), StringResources.GetString(6707980));
                    webSite = StringResources.GetString(5769818);
                    if (SelfHolder0142.Check(siteAddress, StringResources.GetString(5769905)))
                    {
                        string lookupSql = InstanceHolder11810.Format(SingletonHolder332.FormatMessage(StringResources.GetString(6706788), siteAddress, StringResources.GetString(6707008)), ObjectArrayFactory.CreateArray(IntConstants.GetInt(204304)));
                        webSite = ObjectToStringConverter.Hash(RowValueReader.Read(InstanceHolder1055.GetItem(SingletonHolder1395.GetRows(InstanceHolder11613.GetTable(SelfHolder1112.GetTables(Marker126.Run(SharedHolder100.Combine(MarkerType048.Combine(), InstanceHolder0604.GetValue(Model)), lookupSql)), IntConstants.GetInt(204308))), IntConstants.GetInt(204312)), StringResources.GetString(433439)));
                    }
                    phoneKey = InstanceHolder11810.Format(StringResources.GetString(7525061), ObjectArrayFactory.CreateArray(IntConstants.GetInt(204316)));
                    string addressJson = SingletonHolder332.FormatMessage(StringResources.GetString(7525239), webSite, StringResources.GetString(7525260));
                    phoneKey = Sextant.Concat(phoneKey, Holder1394.Format(StringResources.GetString(7525299), passWord, DecryptStr, speedLevel));
                    JsonStr = SingletonHolder332.FormatMessage(StringResources.GetString(7525587), addressJson, StringResources.GetString(7525692));
                }
                else
                {
                    string siteAddress = webSite;
                    if (SelfHolder0142.Check(siteAddress, StringResources.GetString(5769905)))
                    {
                        string lookupSql = InstanceHolder11810.Format(SingletonHolder332.FormatMessage(StringResources.GetString(6706788), siteAddress, StringResources.GetString(6707008)), ObjectArrayFactory.CreateArray(IntConstants.GetInt(204320)));
                        webSite = ObjectToStringConverter.Hash(RowValueReader.Read(InstanceHolder1055.GetItem(SingletonHolder1395.GetRows(InstanceHolder11613.GetTable(SelfHolder1112.GetTables(Marker126.Run(SharedHolder100.Combine(MarkerType048.Combine(), InstanceHolder0604.GetValue(Model)), lookupSql)), IntConstants.GetInt(204324))), IntConstants.GetInt(204328)), StringResources.GetString(433439)));
                    }
                    else
                    {
                        webSite = StringResources.GetString(5769818);
                    }
                    phoneKey = InstanceHolder11810.Format(StringResources.GetString(7525061), ObjectArrayFactory.CreateArray(IntConstants.GetInt(204332)));
                    JsonStr = SingletonHolder332.FormatMessage(StringResources.GetString(7525239), webSite, StringResources.GetString(7525781));
                }
            }
            else
            {
                if (InstanceHolder0806.AreEqual(phoneKey, StringResources.GetString(6733376)))
                {
                    webSite = SingletonHolder0376.Lookup(this, InstanceHolder0604.GetValue(Model), StringResources.GetString(6707980));
                    string lookupSql = InstanceHolder11810.Format(SingletonHolder332.FormatMessage(StringResources.GetString(6706788), webSite, StringResources.GetString(6707008)), ObjectArrayFactory.CreateArray(IntConstants.GetInt(204336)));
                    webSite = ObjectToStringConverter.Hash(RowValueReader.Read(InstanceHolder1055.GetItem(SingletonHolder1395.GetRows(InstanceHolder11613.GetTable(SelfHolder1112.GetTables(Marker126.Run(SharedHolder100.Combine(MarkerType048.Combine(), InstanceHolder0604.GetValue(Model)), lookupSql)), IntConstants.GetInt(204340))), IntConstants.GetInt(204344)), StringResources.GetString(433439)));
                    string addressJson = SingletonHolder332.FormatMessage(StringResources.GetString(7525850), webSite, StringResources.GetString(7525260));
                    phoneKey = SingletonHolder0258.BuildParameterName(StringResources.GetString(7525873), passWord);
                    JsonStr = SingletonHolder332.FormatMessage(StringResources.GetString(7526289), addressJson, StringResources.GetString(7526402));
                }
                else
                {
                    string lookupSql = InstanceHolder11810.Format(SingletonHolder332.FormatMessage(StringResources.GetString(6706788), webSite, StringResources.GetString(6707008)), ObjectArrayFactory.CreateArray(IntConstants.GetInt(204348)));
                    webSite = ObjectToStringConverter.Hash(RowValueReader.Read(InstanceHolder1055.GetItem(SingletonHolder1395.GetRows(InstanceHolder11613.GetTable(SelfHolder1112.GetTables(Marker126.Run(SharedHolder100.Combine(MarkerType048.Combine(), InstanceHolder0604.GetValue(Model)), lookupSql)), IntConstants.GetInt(204352))), IntConstants.GetInt(204356)), StringResources.GetString(433439)));
                    phoneKey = InstanceHolder11810.Format(StringResources.GetString(7526497), ObjectArrayFactory.CreateArray(IntConstants.GetInt(204360)));
                    JsonStr = SingletonHolder332.FormatMessage(StringResources.GetString(7526673), webSite, StringResources.GetString(7526696));
                }
            }

            if (LumenStub.IntValueConverter(SingletonHolder1395.GetRows(itemTable)) > IntConstants.GetInt(204368))
            {
                for (int index = IntConstants.GetInt(204372); index < LumenStub.IntValueConverter(SingletonHolder1395.GetRows(itemTable)); index += IntConstants.GetInt(204460))
                {
                    string[] sqlParts = StringArrayFactory.CreateArray(IntConstants.GetInt(204376));
                    sqlParts[IntConstants.GetInt(204380)] = StringResources.GetString(7526763);
                    sqlParts[IntConstants.GetInt(204384)] = ObjectToStringConverter.Hash(RowValueReader.Read(InstanceHolder1055.GetItem(SingletonHolder1395.GetRows(itemTable), index), StringResources.GetString(622178)));
                    sqlParts[IntConstants.GetInt(204388)] = StringResources.GetString(7526903);
                    sqlParts[IntConstants.GetInt(204392)] = ObjectToStringConverter.Hash(RowValueReader.Read(InstanceHolder1055.GetItem(SingletonHolder1395.GetRows(itemTable), index), StringResources.GetString(864110)));
                    sqlParts[IntConstants.GetInt(204396)] = StringResources.GetString(7526932);
                    sqlParts[IntConstants.GetInt(204400)] = JsonStr;
                    sqlParts[IntConstants.GetInt(204404)] = StringResources.GetString(7527960);
                    sqlParts[IntConstants.GetInt(204408)] = phoneKey;
                    sqlParts[IntConstants.GetInt(204412)] = StringResources.GetString(7528370);
                    sqlParts[IntConstants.GetInt(204416)] = ObjectToStringConverter.Hash(RowValueReader.Read(InstanceHolder1055.GetItem(SingletonHolder1395.GetRows(itemTable), index), StringResources.GetString(622178)));
                    sqlParts[IntConstants.GetInt(204420)] = StringResources.GetString(7528554);
                    sqlParts[IntConstants.GetInt(204424)] = ObjectToStringConverter.Hash(RowValueReader.Read(InstanceHolder1055.GetItem(SingletonHolder1395.GetRows(itemTable), index), StringResources.GetString(864110)));
                    sqlParts[IntConstants.GetInt(204428)] = StringResources.GetString(7528593);
                    sqlParts[IntConstants.GetInt(204432)] = ObjectToStringConverter.Hash(RowValueReader.Read(InstanceHolder1055.GetItem(SingletonHolder1395.GetRows(itemTable), index), StringResources.GetString(7529097)));
                    sqlParts[IntConstants.GetInt(204436)] = StringResources.GetString(7529112);
                    sqlParts[IntConstants.GetInt(204440)] = ObjectToStringConverter.Hash(RowValueReader.Read(InstanceHolder1055.GetItem(SingletonHolder1395.GetRows(itemTable), index), StringResources.GetString(622178)));
                    sqlParts[IntConstants.GetInt(204444)] = StringResources.GetString(7526903);
                    sqlParts[IntConstants.GetInt(204448)] = ObjectToStringConverter.Hash(RowValueReader.Read(InstanceHolder1055.GetItem(SingletonHolder1395.GetRows(itemTable), index), StringResources.GetString(864110)));
                    sqlParts[IntConstants.GetInt(204452)] = StringResources.GetString(7529147);
                    Sql = InstanceHolder11810.Format(LumenSentinel.Join(sqlParts), ObjectArrayFactory.CreateArray(IntConstants.GetInt(204456)));

                    DbContext insertContext = Holder0682.CreateContext(ConnectionStringProvider.GetConnection(), InstanceHolder0604.GetValue(Model));
                    try
                    {
                        string commandText = ObjectToStringConverter.Hash(Sql);
                        SqlQueryParameters<string, string, string> parameters = Holder0352.Create(InstanceHolder0069.GetValue(Model), InstanceHolder0032.GetValue(Model), SharedHolder71.GetValue(Model));
                        NullableIntResetter.Reset(ref timeout);
                        int? commandTimeout = timeout;
                        NullableCommandTypeResetter.Reset(ref commandType);
                        EmptyHolder04.ExecuteProcedure(insertContext, commandText, parameters, null, commandTimeout, commandType);
                    }
                    finally
                    {
                        if (insertContext != null)
                        {
                            SingletonHolder1434.Dispose2(insertContext);
                        }
                    }
                }
            }
            return IntConstants.GetInt(204464) != 0;
        }
    }
}
