namespace DBUtility.PhoneInterface
{
    using static Model.JsonClass;
using Singletons;
using System;
using System.Collections;
using System.Data;

    public partial class ERPV3IITop_98_3 : BasePhoneInterface
    {
        public override DataTable SubmitEditBillAccessoryByAccountBill(EditBillAccessoryByAccountBill model, ref string Messsage)
        {
            string content = string.Empty;
            string errMessage = string.Empty;
            DataTable dtInfo = SingletonHolder0325.CreateDataTable();
            int result = IntConstants.GetInt(257788);
            byte[] data = ByteArrayHolder.Cache;
            content = Holder0422.GetDocument(CedarCatalog.GetId(model), Holder145.GetImageObjectId(model));
            System.Nullable<int> timeout = null;
            try
            {
                object p = SelfHolder133.GetObject(content, SingletonHolder0072.GetField(model), Holder092.GetField(model));
                using (DbContext context = Holder0682.CreateContext(ConnectionStringProvider.GetConnection(), Holder145.GetImageObjectId(model)))
                {
                    string req = InstanceHolder11810.Format(StringResources.GetString(6898071), ObjectArrayFactory.CreateArray(IntConstants.GetInt(257792)));
                    DbContext conn = context;
                    string selectProcOrQuery = req;
                    object param = p;
                    NullableIntResetter.Reset(ref timeout);
                    result = DapperExtensions.ExecuteSingle<int>(conn, IntConstants.GetInt(257796), selectProcOrQuery, param, null, timeout, (CommandType)IntConstants.GetInt(257800));
                    if (result > IntConstants.GetInt(257804))
                    {
                        Messsage = StringResources.GetString(6898631);
                        return dtInfo;
                    }
                    string sql = Holder0652.Format(StringResources.GetString(6898650), SingletonHolder0072.GetField(model), content);

                    DbContext query = context;
                    string defaultValue = string.Empty;
                    string selectSql = sql;
                    NullableIntResetter.Reset(ref timeout);
                    errMessage = DapperExtensions.ExecuteSingle<string>(query, defaultValue, selectSql, null, null, timeout, (CommandType)IntConstants.GetInt(257808));
                }
                if (InstanceHolder0998.IsEmpty(errMessage))
                {
                    errMessage = Holder0212.GetDefault(Holder145.GetImageObjectId(model), CedarCatalog.GetId(model));
                }
                for (int i = IntConstants.GetInt(257812); i < Singleton113.GetLength(SingletonHolder0335.GetItems(model)); i += IntConstants.GetInt(257920))
                {
                    data = InstanceHolder0533.Compress(InstanceHolder0217.GetBytes(SingletonHolder0152.Slice(SingletonHolder0335.GetItems(model), i)));
                    string[] sets = StringArrayFactory.CreateArray(IntConstants.GetInt(257816));
                    sets[IntConstants.GetInt(257820)] = StringResources.GetString(6899386);
                    sets[IntConstants.GetInt(257824)] = content;
                    sets[IntConstants.GetInt(257828)] = StringResources.GetString(6123596);
                    sets[IntConstants.GetInt(257832)] = SingletonHolder0072.GetField(model);
                    sets[IntConstants.GetInt(257836)] = StringResources.GetString(102732);
                    sets[IntConstants.GetInt(257840)] = errMessage;
                    sets[IntConstants.GetInt(257844)] = StringResources.GetString(42138);
                    int dateIndex = IntConstants.GetInt(257848);
                    DateTime now = SingletonHolder0618.Now();
                    sets[dateIndex] = SingletonHolder0608.FormatDate(ref now, StringResources.GetString(102813));
                    sets[IntConstants.GetInt(257852)] = StringResources.GetString(6124272);
                    sets[IntConstants.GetInt(257856)] = Holder092.GetField(model);
                    sets[IntConstants.GetInt(257860)] = StringResources.GetString(6900068);
                    sets[IntConstants.GetInt(257864)] = content;
                    sets[IntConstants.GetInt(257868)] = StringResources.GetString(6900286);
                    sets[IntConstants.GetInt(257872)] = SingletonHolder0072.GetField(model);
                    sets[IntConstants.GetInt(257876)] = StringResources.GetString(6125217);
                    sets[IntConstants.GetInt(257880)] = Holder092.GetField(model);
                    sets[IntConstants.GetInt(257884)] = StringResources.GetString(1881012);
                    sets[IntConstants.GetInt(257888)] = errMessage;
                    sets[IntConstants.GetInt(257892)] = StringResources.GetString(42138);
                    dateIndex = IntConstants.GetInt(257896);
                    now = SingletonHolder0618.Now();
                    sets[dateIndex] = SingletonHolder0608.FormatDate(ref now, StringResources.GetString(102813));
                    sets[IntConstants.GetInt(257900)] = StringResources.GetString(6900846);
                    sets[IntConstants.GetInt(257904)] = content;
                    sets[IntConstants.GetInt(257908)] = StringResources.GetString(50560);
                    string cmdInsert = InstanceHolder11810.Format(LumenSentinel.Concat(sets), ObjectArrayFactory.CreateArray(IntConstants.GetInt(257912)));
                    StaticHolder104.Execute(SharedHolder100.Combine(MarkerType048.Combine(), Holder145.GetImageObjectId(model)), cmdInsert, data);
                    result += IntConstants.GetInt(257916);
                }
                DataTable table = SingletonHolder0325.CreateDataTable();
                string strXml = string.Empty;
                DbContext db = Holder0682.CreateContext(ConnectionStringProvider.GetConnection(), Holder145.GetImageObjectId(model));
                try
                {
                    int l = Singleton113.GetLength(SingletonHolder0335.GetItems(model));
                    string[] parts = StringArrayFactory.CreateArray(IntConstants.GetInt(257924));
                    parts[IntConstants.GetInt(257928)] = StringResources.GetString(6901070);
                    parts[IntConstants.GetInt(257932)] = IntToStringConverter.Convert(ref l);
                    parts[IntConstants.GetInt(257936)] = StringResources.GetString(6901093);
                    parts[IntConstants.GetInt(257940)] = SingletonHolder0072.GetField(model);
                    parts[IntConstants.GetInt(257944)] = StringResources.GetString(1131170);
                    parts[IntConstants.GetInt(257948)] = content;
                    parts[IntConstants.GetInt(257952)] = StringResources.GetString(6901305);
                    string sqlE = InstanceHolder11810.Format(LumenSentinel.Concat(parts), ObjectArrayFactory.CreateArray(IntConstants.GetInt(257956)));
                    DbContext context2 = db;
                    string selectSql = sqlE;
                    NullableIntResetter.Reset(ref timeout);
                    table = EmptyChecksumHolder.FetchData(context2, selectSql, null, null, timeout, (CommandType)IntConstants.GetInt(257960));
                    if (LumenStub.IntValueConverter(SingletonHolder1395.GetRows(table)) > IntConstants.GetInt(257964))
                    {
                        IEnumerator rows = SingletonHolder1353.GetEnumerator(SingletonHolder1395.GetRows(table));
                        try
                        {
                            while (MarkerType103.MoveNext(rows))
                            {
                                DataRow row = DataRowCast.Cast(SharedHolder56.GetCurrent(rows));
                                strXml = SingletonHolder332.FormatMessage(strXml, ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(192733))), StringResources.GetString(102729));
                            }
                        }
                        finally
                        {
                            IDisposable disposable = DisposableCaster.AsDisposable(rows);
                            if (disposable != null)
                            {
                                SingletonHolder1434.Dispose2(disposable);
                            }
                        }
                        string text = strXml;
                        char[] trimChars = CharArrayFactory.CreateArray(IntConstants.GetInt(257968));
                        trimChars[IntConstants.GetInt(257972)] = (char)IntConstants.GetInt(257976);
                        strXml = ThemeOptionHolder.Trim(text, trimChars);
                    }
                }
                finally
                {
                    if (db != null)
                    {
                        SingletonHolder1434.Dispose2(db);
                    }
                }
                Messsage = StringResources.GetString(6901342);
                dtInfo = SingletonHolder0433.FormatResult(this, Holder145.GetImageObjectId(model), BillStatusSource.GetStatus(model), SingletonHolder0072.GetField(model), content, Holder092.GetField(model), strXml);
            }
            catch (Exception exception)
            {
                Messsage = Holder151.GetMessage(exception);
                return dtInfo;
            }
            return dtInfo;
        }

        public override string DeleteBillAccessoryByAccountBill(DeleteBillAccessoryByAccountBill model)
        {
            string result = string.Empty;
            string query = string.Empty;
            string document = string.Empty;
            InstanceHolder0567.Check(model, SingletonHolder026.Join(RateLimiterHolder.GetField(model), StringResources.GetString(102729), StringResources.GetString(102732)));
            document = Holder0422.GetDocument(AnchorSierra.GetId(model), Holder145.GetImageObjectId(model));
            object o = null;
            System.Nullable<int> timeout = null;
            System.Nullable<CommandType> commandType = null;
            try
            {
                o = SingletonHolder1366.GetObject(document, InstanceHolder774.GetField(model), RateLimiterHolder.GetField(model));
                using (DbContext context = Holder0682.CreateContext(ConnectionStringProvider.GetConnection(), Holder145.GetImageObjectId(model)))
                {
                    query = SingletonHolder0258.BuildParameterName(StringResources.GetString(6901357), RateLimiterHolder.GetField(model));
                    DbContext conn = context;
                    string sql = query;
                    object param = o;
                    NullableIntResetter.Reset(ref timeout);
                    System.Nullable<int> commandTimeout = timeout;
                    NullableCommandTypeResetter.Reset(ref commandType);
                    int ids = EmptyHolder04.ExecuteProcedure(conn, sql, param, null, commandTimeout, commandType);

                    if (ids > IntConstants.GetInt(257980))
                    {
                        result = StringResources.GetString(6901653);
                    }
                    else
                    {
                        result = StringResources.GetString(6901668);
                    }
                }
            }
            catch (Exception exception)
            {
                result = Holder151.GetMessage(exception);
            }
            return result;
        }
    }
}
