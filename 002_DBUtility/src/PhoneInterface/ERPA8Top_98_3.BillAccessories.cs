using System;
using System.Data;
using System.Linq;
using System.Text;
using Dapper;
using static Model.JsonClass;
using Model;
using Singletons;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// T_98_维修配件设置
    /// </summary>
    internal partial class ERPA8Top_98_3 : BasePhoneInterface
    {
        /// <summary>
        /// T_98_维修配件设置(更新配件信息)
        /// </summary>
        /// <param name="model">session、维修帐单、维修配件等信息</param>
        /// <param name="Messsage">返回消息</param>
        /// <returns>datatable</returns>
        public override DataTable SubmitEditBillAccessoryByAccountBill(EditBillAccessoryByAccountBill model, ref string Messsage)
        {
            string sql = string.Empty;
            string accId = string.Empty;
            DataTable dt = SingletonHolder0325.CreateDataTable();
            int iResult = IntConstants.GetInt(186668);
            byte[] bytesId = ByteArrayHolder.Cache;
            sql = Holder0422.BuildTableSql(CedarCatalog.Get(model), Holder145.GetImageObjectId(model));
            object parameters;
            DataTable entries;
            string ids;
            string checkSql, creatorSql;
            int? commandTimeout = null;
            try
            {
                parameters = SelfHolder133.CreateParameters(sql, SingletonHolder0072.Get(model), Holder092.Get(model));
                using (DbContext db = Holder0682.CreateContext(ConnectionStringProvider.GetConnection(), Holder145.GetImageObjectId(model)))
                {
                    checkSql = InstanceHolder11810.Format(StringResources.GetString(6898071), ObjectArrayFactory.CreateArray(IntConstants.GetInt(186672)));
                    NullableIntResetter.Reset(ref commandTimeout);
                    iResult = db.ExecuteSingle<int>(IntConstants.GetInt(186676), checkSql, parameters, null, commandTimeout, (CommandType)IntConstants.GetInt(186680));
                    if (iResult > IntConstants.GetInt(186684))
                    {
                        Messsage = StringResources.GetString(6898631);
                        return dt;
                    }

                    creatorSql = Holder0652.Format(StringResources.GetString(6898650), SingletonHolder0072.Get(model), sql);
                    NullableIntResetter.Reset(ref commandTimeout);
                    accId = db.ExecuteSingle<string>(string.Empty, creatorSql, null, null, commandTimeout, (CommandType)IntConstants.GetInt(186688));
                }

                if (InstanceHolder0998.IsEmpty(accId))
                {
                    accId = Holder0212.GetAccount(Holder145.GetImageObjectId(model), CedarCatalog.Get(model));
                }

                int i = IntConstants.GetInt(186692);
                string valueSql;
                DateTime now;
                for (; i < Singleton113.Count(SingletonHolder0335.Get(model)); i += IntConstants.GetInt(186800))
                {
                    bytesId = InstanceHolder0533.ToBytes(InstanceHolder0217.Get(SingletonHolder0152.GetItem(SingletonHolder0335.Get(model), i)));
                    string[] combinText = StringArrayFactory.CreateArray(IntConstants.GetInt(186696));
                    combinText[IntConstants.GetInt(186700)] = StringResources.GetString(6899386);
                    combinText[IntConstants.GetInt(186704)] = sql;
                    combinText[IntConstants.GetInt(186708)] = StringResources.GetString(6123596);
                    combinText[IntConstants.GetInt(186712)] = SingletonHolder0072.Get(model);
                    combinText[IntConstants.GetInt(186716)] = StringResources.GetString(102732);
                    combinText[IntConstants.GetInt(186720)] = accId;
                    combinText[IntConstants.GetInt(186724)] = StringResources.GetString(42138);
                    now = SingletonHolder0618.GetNow();
                    combinText[IntConstants.GetInt(186728)] = SingletonHolder0608.FormatDate(ref now, StringResources.GetString(102813));
                    combinText[IntConstants.GetInt(186732)] = StringResources.GetString(6124272);
                    combinText[IntConstants.GetInt(186736)] = Holder092.Get(model);
                    combinText[IntConstants.GetInt(186740)] = StringResources.GetString(6900068);
                    combinText[IntConstants.GetInt(186744)] = sql;
                    combinText[IntConstants.GetInt(186748)] = StringResources.GetString(6900286);
                    combinText[IntConstants.GetInt(186752)] = SingletonHolder0072.Get(model);
                    combinText[IntConstants.GetInt(186756)] = StringResources.GetString(6125217);
                    combinText[IntConstants.GetInt(186760)] = Holder092.Get(model);
                    combinText[IntConstants.GetInt(186764)] = StringResources.GetString(1881012);
                    combinText[IntConstants.GetInt(186768)] = accId;
                    combinText[IntConstants.GetInt(186772)] = StringResources.GetString(42138);
                    now = SingletonHolder0618.GetNow();
                    combinText[IntConstants.GetInt(186776)] = SingletonHolder0608.FormatDate(ref now, StringResources.GetString(102813));
                    combinText[IntConstants.GetInt(186780)] = StringResources.GetString(6900846);
                    combinText[IntConstants.GetInt(186784)] = sql;
                    combinText[IntConstants.GetInt(186788)] = StringResources.GetString(50560);
                    valueSql = InstanceHolder11810.Format(LumenSentinel.Concat(combinText), ObjectArrayFactory.CreateArray(IntConstants.GetInt(186792)));

                    StaticHolder104.Execute(SharedHolder100.Combine(MarkerType048.Combine(), Holder145.GetImageObjectId(model)), valueSql, bytesId);
                    iResult += IntConstants.GetInt(186796);
                }

                entries = SingletonHolder0325.CreateDataTable();
                ids = string.Empty;
                using (DbContext db = Holder0682.CreateContext(ConnectionStringProvider.GetConnection(), Holder145.GetImageObjectId(model)))
                {
                    int count = Singleton113.Count(SingletonHolder0335.Get(model));
                    string[] selectText = StringArrayFactory.CreateArray(IntConstants.GetInt(186804));
                    selectText[IntConstants.GetInt(186808)] = StringResources.GetString(6901070);
                    selectText[IntConstants.GetInt(186812)] = IntToStringConverter.Convert(ref count);
                    selectText[IntConstants.GetInt(186816)] = StringResources.GetString(6901093);
                    selectText[IntConstants.GetInt(186820)] = SingletonHolder0072.Get(model);
                    selectText[IntConstants.GetInt(186824)] = StringResources.GetString(1131170);
                    selectText[IntConstants.GetInt(186828)] = sql;
                    selectText[IntConstants.GetInt(186832)] = StringResources.GetString(6901305);
                    string selectSql = InstanceHolder11810.Format(LumenSentinel.Concat(selectText), ObjectArrayFactory.CreateArray(IntConstants.GetInt(186836)));
                    NullableIntResetter.Reset(ref commandTimeout);
                    entries = EmptyChecksumHolder.FetchData(db, selectSql, null, null, commandTimeout, (CommandType)IntConstants.GetInt(186840));
                    if (LumenStub.IntValueConverter(SingletonHolder1395.GetRows(entries)) > IntConstants.GetInt(186844))
                    {
                        foreach (DataRow row in SingletonHolder1395.GetRows(entries))
                        {
                            ids = SingletonHolder332.FormatMessage(ids, ObjectToStringConverter.Hash(RowValueReader.Get(row, StringResources.GetString(192733))), StringResources.GetString(102729));
                        }
                        char[] trimChars = CharArrayFactory.CreateArray(IntConstants.GetInt(186848));
                        trimChars[IntConstants.GetInt(186852)] = (char)IntConstants.GetInt(186856);
                        ids = ThemeOptionHolder.Trim(ids, trimChars);
                    }
                }
                Messsage = StringResources.GetString(6901342);
                dt = SingletonHolder0433.Select(this, Holder145.GetImageObjectId(model), BillStatusSource.GetStatus(model), SingletonHolder0072.Get(model), sql, Holder092.Get(model), ids);
            }
            catch (Exception checkError)
            {
                Messsage = Holder151.GetMessage(checkError);
                return dt;
            }
            return dt;
        }


        /// <summary>
        /// T_98_维修配件设置(删除维修配件)
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public override string DeleteBillAccessoryByAccountBill(DeleteBillAccessoryByAccountBill model)
        {
            string Messsage = string.Empty;
            string strSql = string.Empty;
            string sql = string.Empty;
            InstanceHolder0567.Check(model, SingletonHolder026.Replace(RateLimiterHolder.Get(model), StringResources.GetString(102729), StringResources.GetString(102732)));
            sql = Holder0422.BuildTableSql(AnchorSierra.Get(model), Holder145.GetImageObjectId(model));
            object parameters;
            int? commandTimeout = null;
            CommandType? commandType = null;
            try
            {
                parameters = SingletonHolder1366.CreateParameters(sql, InstanceHolder774.Get(model), RateLimiterHolder.Get(model));
                using (DbContext db = Holder0682.CreateContext(ConnectionStringProvider.GetConnection(), Holder145.GetImageObjectId(model)))
                {
                    strSql = SingletonHolder0258.BuildParameterName(StringResources.GetString(6901357), RateLimiterHolder.Get(model));
                    NullableIntResetter.Reset(ref commandTimeout);
                    NullableCommandTypeResetter.Reset(ref commandType);
                    if (EmptyHolder04.ExecuteProcedure(db, strSql, parameters, null, commandTimeout, commandType) > IntConstants.GetInt(186860))
                    {
                        Messsage = StringResources.GetString(6901653);
                    }
                    else
                    {
                        Messsage = StringResources.GetString(6901668);
                    }
                }
            }
            catch (Exception ex)
            {
                Messsage = Holder151.GetMessage(ex);
            }

            return Messsage;
        }

    }
}
