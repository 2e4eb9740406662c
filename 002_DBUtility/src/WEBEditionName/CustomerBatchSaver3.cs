/*
 * Saves a batch of customer records to a named database, one entry at a time. Each entry takes one
 * of two paths, chosen by SaveType. One path rejects a duplicate full name, resolves the parent,
 * area and code values, calls a stored procedure and then builds follow-up SQL. The other path
 * builds an update batch from the caller's TypeId. Both paths key their statements on a record id
 * from GraspBaseData and run them on the shared DbContext. SqlValue escapes the user values
 * spliced into SQL text, and PriceLevelCode maps a level name to its stored code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using System.Data.OleDb;
using DBUtility;
using Newtonsoft.Json;
using static Model.Web_Query;
using static Model.JsonClass;
using Model;
using Singletons;


namespace DBUtility.WEBEditionName
{
    /// <summary>
    /// Overrides BatchSave. The two private helpers below are static string functions with no
    /// shared state, so all per-call state lives in BatchSave's locals.
    /// </summary>
    internal class CustomerBatchSaver3 : BtypeTagUpdater
    {
        /// <summary>
        /// 提交编辑客户
        /// </summary>
        /// <param name="TableList">客户列表</param>
        /// <param name="loginId">操作员登陆编号</param>
        /// <param name="DBName">数据库名称</param>
        /// <param name="EditionName">版本代码</param>
        /// <returns></returns>
        public override string BatchSave(List<UpdateCustomerModel> TableList, string loginId, string DBName, string EditionName)
        {
            // Collects one message per processed entry, concatenated across the batch. It is
            // returned only if the loop finishes without an early return.
            string result = "";
            // Declared outside the loop and set only when a code is replaced. Once set, it carries
            // into the messages of later entries on the same path until another replacement
            // overwrites it.
            string codeMessage = "";
            // Created once per call and used only on the update path, to sync rights after a
            // successful execute.
            DispatchBillPubClass dbpc = new DispatchBillPubClass();
            // The context runs the login query and the composed batches. Lookups and the stored
            // procedure go through separate DbHelperSQL instances built on
            // PubClass.ConnectionString.
            using (DbContext idb = ContextFactory.CreateContext(constr, DBName))
            {
                for (int k = 0; k < TableList.Count; k++)
                {
                    int i = 0;
                    string loginSql = StringResources.GetString(432926) + SqlValue(TableList[k].LoginId) + StringResources.GetString(51021);
                    // Reads a single integer from a query built with the entry's escaped LoginId.
                    i = idb.ExecuteSingle<int>(IntConstants.GetInt(124936), loginSql, null, null, null, CommandType.Text);
                    // Millisecond-precision timestamp that is passed as the last argument to the
                    // address statements below.
                    string s3 = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff");
                    // Only the exact value 10 blanks the timestamp; any other result keeps it.
                    if (i == 10)
                    {
                        s3 = "";
                    }
                    // Entries matching this resource take the duplicate-check and stored-procedure
                    // path. Any other value, including null, takes the path that edits an existing
                    // TypeId.
                    if (TableList[k].SaveType == StringResources.GetString(44253))
                    {
                        // Looks up by ParentUserCode and takes the first column of the first row.
                        // With no row, the default resource is used.
                        DataTable parentTable = new DbHelperSQL(PubClass.ConnectionString, DBName).Query(StringResources.GetString(433162) + SqlValue(TableList[k].ParentUserCode) + StringResources.GetString(50560)).Tables[0];
                        TableList[k].ParId = parentTable.Rows.Count > 0 ? parentTable.Rows[0][0].ToString() : StringResources.GetString(433292);
                        // A null AreaFullName also passes this test, and SqlValue then turns it
                        // into an empty string. If the lookup finds no row, the incoming
                        // AreaTypeId is kept.
                        if (TableList[k].AreaFullName != "")
                        {
                            string areaSql = StringResources.GetString(2491169) + SqlValue(TableList[k].AreaFullName) + StringResources.GetString(391758);
                            DataTable areaTable = new DbHelperSQL(PubClass.ConnectionString, DBName).Query(areaSql).Tables[0];
                            TableList[k].AreaTypeId = areaTable.Rows.Count > 0 ? areaTable.Rows[0][StringResources.GetString(2491238)].ToString() : TableList[k].AreaTypeId;
                        }
                        // This area name overrides whatever the lookup above produced.
                        if (TableList[k].AreaFullName == StringResources.GetString(194616))
                        {
                            TableList[k].AreaTypeId = StringResources.GetString(44253);
                        }
                        // Convert.ToInt32 turns a null scalar into 0. A positive count returns at
                        // once with a fixed message: earlier entries' messages are dropped and
                        // later entries are not processed, while writes already executed for
                        // earlier entries remain.
                        if (Convert.ToInt32(new DbHelperSQL(PubClass.ConnectionString, DBName).GetSingle(StringResources.GetString(2491295) + SqlValue(TableList[k].FullName) + StringResources.GetString(50560))) > 0)
                        {
                            return StringResources.GetString(2491392);
                        }
                        bool isExist = false;
                        // CheckUserCode may hand back a different code than the one submitted.
                        string userCode = CheckUserCode(DBName, StringResources.GetString(433328), StringResources.GetString(195063), TableList[k].UserCode.ToString(), StringResources.GetString(433356), ref isExist);
                        // When the code was changed, codeMessage records the new code so it can be
                        // reported in the result.
                        if (TableList[k].UserCode != userCode)
                        {
                            TableList[k].UserCode = userCode;
                            codeMessage = StringResources.GetString(444174) + userCode + StringResources.GetString(102729);
                        }
                        TableList[k].UserCode = userCode;
                        string areaTypeId = "";
                        // This second area lookup is what feeds the procedure. If no row is found,
                        // areaTypeId stays empty.
                        DataTable areaIdTable = new DbHelperSQL(PubClass.ConnectionString, DBName).Query(StringResources.GetString(2491401) + SqlValue(TableList[k].AreaFullName) + StringResources.GetString(50560)).Tables[0];
                        if (areaIdTable.Rows.Count > 0)
                        {
                            areaTypeId = areaIdTable.Rows[0][StringResources.GetString(2491238)].ToString();
                        }
                        // Dictionary.Add throws ArgumentException on a repeated key, so every
                        // resource id added here must give a distinct parameter name.
                        Dictionary<string, object> procParams = new Dictionary<string, object>();
                        DataTable resultTable = new DataTable();
                        procParams.Add(StringResources.GetString(433458), TableList[k].AreaFullName);
                        procParams.Add(StringResources.GetString(2491468), StringResources.GetString(433328));
                        procParams.Add(StringResources.GetString(158863), TableList[k].FullName);
                        procParams.Add(StringResources.GetString(433501), TableList[k].FullName);
                        procParams.Add(StringResources.GetString(433339), TableList[k].UserCode);
                        procParams.Add(StringResources.GetString(187690), TableList[k].Tel);
                        procParams.Add(StringResources.GetString(187759), TableList[k].Address);
                        procParams.Add(StringResources.GetString(433529), string.Empty);
                        procParams.Add(StringResources.GetString(433546), TableList[k].Person);
                        procParams.Add(StringResources.GetString(433559), string.Empty);
                        procParams.Add(StringResources.GetString(2491481), string.Empty);
                        procParams.Add(StringResources.GetString(433605), StringResources.GetString(44250));
                        procParams.Add(StringResources.GetString(433624), StringResources.GetString(44250));
                        procParams.Add(StringResources.GetString(433643), TableList[k].EMail);
                        // The spell code is derived from FullName. A null FullName throws
                        // NullReferenceException at this call.
                        procParams.Add(StringResources.GetString(2491496), PubClass.GetSpellCode(TableList[k].FullName.ToString()));
                        procParams.Add(StringResources.GetString(2491238), areaTypeId);
                        procParams.Add(StringResources.GetString(2491509), TableList[k].Comment);
                        procParams.Add(StringResources.GetString(2491526), string.Empty);
                        procParams.Add(StringResources.GetString(2491547), string.Empty);
                        string priceLevel = TableList[k].PriceLevel;
                        // Unrecognised level names fall back to the default code in
                        // PriceLevelCode.
                        string priceValue = PriceLevelCode(priceLevel);
                        procParams.Add(StringResources.GetString(2491609), priceValue);
                        // Both an empty and a null CreditTotal are replaced by a fixed resource
                        // value.
                        procParams.Add(StringResources.GetString(2491626), TableList[k].CreditTotal != "" && TableList[k].CreditTotal != null ? TableList[k].CreditTotal : StringResources.GetString(44241));
                        procParams.Add(StringResources.GetString(2491647), StringResources.GetString(44250));
                        procParams.Add(StringResources.GetString(2491662), StringResources.GetString(44250));
                        procParams.Add(StringResources.GetString(179193), StringResources.GetString(44250));
                        procParams.Add(StringResources.GetString(2491673), string.Empty);
                        procParams.Add(StringResources.GetString(433805), string.Empty);
                        procParams.Add(StringResources.GetString(434531), TableList[k].TaxNumber);
                        procParams.Add(StringResources.GetString(2491694), StringResources.GetString(44250));
                        procParams.Add(StringResources.GetString(2491711), string.Empty);
                        procParams.Add(StringResources.GetString(2491724), string.Empty);
                        procParams.Add(StringResources.GetString(433136), TableList[k].BankAccount);
                        procParams.Add(StringResources.GetString(2491743), StringResources.GetString(44250));
                        procParams.Add(StringResources.GetString(2491764), string.Empty);
                        procParams.Add(StringResources.GetString(2491781), string.Empty);
                        procParams.Add(StringResources.GetString(2491798), string.Empty);
                        procParams.Add(StringResources.GetString(2491815), string.Empty);
                        procParams.Add(StringResources.GetString(2491832), string.Empty);
                        procParams.Add(StringResources.GetString(2491849), string.Empty);
                        procParams.Add(StringResources.GetString(2491866), string.Empty);
                        procParams.Add(StringResources.GetString(2491883), string.Empty);
                        procParams.Add(StringResources.GetString(2491900), StringResources.GetString(44250));
                        procParams.Add(StringResources.GetString(2491917), "");
                        procParams.Add(StringResources.GetString(2491936), StringResources.GetString(433292));
                        procParams.Add(StringResources.GetString(53283), "");
                        procParams.Add(StringResources.GetString(3780454), "");
                        // Only the first returned table is read. An empty table is treated as
                        // failure below.
                        resultTable = new DbHelperSQL(PubClass.ConnectionString, DBName).RunProcedure(StringResources.GetString(2491951), resultTable, procParams).Tables[0];
                        string typeId = "";
                        // Rows from the procedure count as success. The new typeId is then re-read
                        // by UserCode and FullName, and an empty result aborts the whole call.
                        if (resultTable.Rows.Count > 0)
                        {
                            DbHelperSQL helper = new DbHelperSQL(PubClass.ConnectionString, DBName);
                            string typeIdSql = StringResources.GetString(434811) + SqlValue(TableList[k].UserCode) + StringResources.GetString(434894) + SqlValue(TableList[k].FullName) + StringResources.GetString(51021);
                            typeId = helper.GetSingle(typeIdSql, IntConstants.GetInt(125020)).ToString();
                            if (string.IsNullOrEmpty(typeId))
                            {
                                return StringResources.GetString(2495320);
                            }
                            // Area saving and cache clearing need the resolved typeId, so they run
                            // only after it is known.
                            SaveBtypeArea(DBName, typeId, TableList[k].AreaFullName);
                            PubClass.ClearBtypeCache(DBName, typeId);
                        }
                        else
                        {
                            return StringResources.GetString(2495320);
                        }
                        GraspBaseData gbs = new GraspBaseData();
                        // Every statement appended below is keyed by this numeric record id, not
                        // by typeId.
                        int recId = gbs.GetRecId(DBName, EditionName, GraspBaseDataEnum.Btype, typeId);
                        StringBuilder sbSql = new StringBuilder();
                        // Appends the coordinates and a fresh timestamp for this record.
                        sbSql.AppendFormat(StringResources.GetString(444191), SqlValue(TableList[k].Longitude), SqlValue(TableList[k].Latitude), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff"), recId);
                        // A row for recId selects template 447353, otherwise 2497491. Their
                        // argument orders differ: recId is index 5 in the first and index 0 in the
                        // second, with s3 at index 6 in both. Swapping the templates without
                        // reordering the arguments would misplace the values.
                        if (new DbHelperSQL(PubClass.ConnectionString, DBName).Query(StringResources.GetString(438924) + recId.ToString() + StringResources.GetString(50560)).Tables[0].Rows.Count > 0)
                        {
                            sbSql.AppendFormat(StringResources.GetString(447353), SqlValue(TableList[k].Province), SqlValue(TableList[k].City), SqlValue(TableList[k].District), SqlValue(TableList[k].Street),
                                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff"), recId, s3);
                        }
                        else
                        {
                            sbSql.AppendFormat(StringResources.GetString(2497491), recId, SqlValue(TableList[k].Province), SqlValue(TableList[k].City), SqlValue(TableList[k].District), SqlValue(TableList[k].Street),
                                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff"), s3);
                        }
                        // Appends a statement carrying recId, the current time and the escaped
                        // LoginId.
                        sbSql.Append(string.Format(StringResources.GetString(445239), recId, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff"), SqlValue(TableList[k].LoginId)));
                        // Both coordinates must be non-empty. A null Longitude or Latitude throws
                        // here, even though SqlValue accepted null above.
                        if (!string.IsNullOrEmpty(TableList[k].Longitude.ToString()) && !string.IsNullOrEmpty(TableList[k].Latitude.ToString()))
                        {
                            sbSql.Append(StringResources.GetString(437401) + recId.ToString() + StringResources.GetString(391758));
                            // The timestamp here uses a format string taken from resources rather
                            // than the literal pattern used elsewhere.
                            sbSql.AppendFormat(StringResources.GetString(445983), recId, SqlValue(TableList[k].Longitude.ToString()), SqlValue(TableList[k].Latitude.ToString()), DateTime.Now.ToString(StringResources.GetString(438462)));
                        }
                        // The tag statement is appended whether or not coordinates were present.
                        sbSql.Append(string.Format(StringResources.GetString(446933), recId, SqlValue(TableList[k].TagIds)));
                        SubmitAddOrEditBtype btype = new SubmitAddOrEditBtype();
                        btype.TypeId = typeId;
                        btype.Address = TableList[k].Address;
                        btype.FullName = TableList[k].FullName;
                        btype.Memo = TableList[k].Memo;
                        btype.EtypeId = TableList[k].EtypeId;
                        // This path passes resource 44250 as IsAdd, while the other path passes
                        // 44253.
                        btype.IsAdd = StringResources.GetString(44250);
                        btype.DBName = DBName;
                        btype.EditionName = EditionName;
                        SaveBtypeTag(btype);
                        // Tag and employee saving run before the batch executes, so they take
                        // effect even if the batch later affects no rows.
                        SaveBtypeEtype(DBName, StringResources.GetString(399625), TableList[k].EtypeId, TableList[k].AreaFullName, typeId);
                        // The affected-row count picks the success or failure suffix. Both
                        // messages include codeMessage.
                        if (idb.Execute(sbSql.ToString()) > 0)
                        {
                            result = result + TableList[k].FullName + StringResources.GetString(155777) + codeMessage + StringResources.GetString(447323);
                        }
                        else
                        {
                            result = result + TableList[k].FullName + StringResources.GetString(155777) + codeMessage + StringResources.GetString(447338);
                        }
                    }
                    else
                    {
                        // This path trusts the caller's TypeId: there is no duplicate-name or code
                        // check here.
                        string typeId = TableList[k].TypeId;
                        // ToString throws NullReferenceException when PriceLevel is null, before
                        // the mapping is reached.
                        string priceLevel = TableList[k].PriceLevel.ToString();
                        priceLevel = PriceLevelCode(priceLevel);
                        GraspBaseData gbs = new GraspBaseData();
                        int recId = gbs.GetRecId(DBName, EditionName, GraspBaseDataEnum.Btype, typeId);
                        StringBuilder sbSql = new StringBuilder();
                        sbSql.AppendFormat(StringResources.GetString(444191), SqlValue(TableList[k].Longitude), SqlValue(TableList[k].Latitude), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff"), recId);
                        // Same existence test as the other path, but here the insert-style
                        // template is 448145 rather than 2497491.
                        if (new DbHelperSQL(PubClass.ConnectionString, DBName).Query(StringResources.GetString(438924) + recId.ToString() + StringResources.GetString(50560)).Tables[0].Rows.Count > 0)
                        {
                            sbSql.AppendFormat(StringResources.GetString(447353), SqlValue(TableList[k].Province), SqlValue(TableList[k].City), SqlValue(TableList[k].District), SqlValue(TableList[k].Street),
                                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff"), recId, s3);
                        }
                        else
                        {
                            sbSql.AppendFormat(StringResources.GetString(448145), recId, SqlValue(TableList[k].Province), SqlValue(TableList[k].City), SqlValue(TableList[k].District), SqlValue(TableList[k].Street),
                                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff"), s3);
                        }
                        string creditTotal;
                        // A given CreditTotal is escaped and wrapped in resource 50560 on both
                        // sides. Otherwise a bare resource value is used.
                        if (TableList[k].CreditTotal != "" && TableList[k].CreditTotal != null)
                        {
                            creditTotal = StringResources.GetString(50560) + SqlValue(TableList[k].CreditTotal) + StringResources.GetString(50560);
                        }
                        else
                        {
                            creditTotal = StringResources.GetString(44250);
                        }
                        // Fills placeholders 0 to 10. Index 9 gets the price fragment only when
                        // priceLevel is non-empty, otherwise an empty string, so that column can
                        // be left out of the statement.
                        sbSql.AppendFormat(StringResources.GetString(2498223),
                            SqlValue(TableList[k].FullName),
                            SqlValue(TableList[k].TaxNumber),
                            SqlValue(TableList[k].Tel),
                            SqlValue(TableList[k].Address),
                            SqlValue(TableList[k].BankAccount),
                            SqlValue(TableList[k].Person),
                            creditTotal,
                            SqlValue(TableList[k].TypeId),
                            SqlValue(TableList[k].EMail),
                            !string.IsNullOrEmpty(priceLevel) ? StringResources.GetString(2492687) + priceLevel + StringResources.GetString(50560) : "",
                            SqlValue(TableList[k].IsStop));
                        // Here the tag statement comes before the coordinate statements, the
                        // reverse of the order on the other path.
                        sbSql.Append(string.Format(StringResources.GetString(446933), recId, SqlValue(TableList[k].TagIds)));
                        if (!string.IsNullOrEmpty(TableList[k].Longitude.ToString()) && !string.IsNullOrEmpty(TableList[k].Latitude.ToString()))
                        {
                            sbSql.Append(StringResources.GetString(437401) + recId.ToString() + StringResources.GetString(391758));
                            sbSql.AppendFormat(StringResources.GetString(445983), recId, SqlValue(TableList[k].Longitude.ToString()), SqlValue(TableList[k].Latitude.ToString()), DateTime.Now.ToString(StringResources.GetString(438462)));
                        }
                        // The cache is cleared before the batch executes, so it is cleared even if
                        // the execute affects no rows.
                        PubClass.ClearBtypeCache(DBName, typeId);
                        SubmitAddOrEditBtype btype = new SubmitAddOrEditBtype();
                        btype.TypeId = typeId;
                        btype.Address = TableList[k].Address;
                        btype.FullName = TableList[k].FullName;
                        btype.Memo = TableList[k].Memo;
                        btype.EtypeId = TableList[k].EtypeId;
                        btype.IsAdd = StringResources.GetString(44253);
                        btype.DBName = DBName;
                        btype.EditionName = EditionName;
                        SaveBtypeTag(btype);
                        // A positive affected-row count counts as success.
                        if (idb.Execute(sbSql.ToString()) > 0)
                        {
                            result = result + TableList[k].FullName + StringResources.GetString(449705);
                            sbSql = new StringBuilder();
                            // Success triggers a second statement with recId, the time and
                            // LoginId. SyncBtypeRight runs before that statement executes, and a
                            // null LoginId throws at its ToString.
                            sbSql.Append(string.Format(StringResources.GetString(449722), recId, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff"), SqlValue(TableList[k].LoginId)));
                            dbpc.SyncBtypeRight(DBName, EditionName, TableList[k].LoginId.ToString(), recId.ToString());
                            idb.Execute(sbSql.ToString());
                        }
                        else
                        {
                            // On failure, neither the rights sync nor the follow-up statement
                            // runs.
                            result = result + TableList[k].FullName + StringResources.GetString(450548);
                        }
                    }
                }
            }
            // An empty TableList returns an empty string.
            return result;
        }

        /// <summary>
        /// Null becomes an empty string; anything else is converted with ToString and has each
        /// single quote doubled, so a'b becomes a''b. It adds no surrounding quotes.
        /// </summary>
        private static string SqlValue(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        /// <summary>The stored code of a price level name; the default level for any other name.</summary>
        private static string PriceLevelCode(string priceLevel)
        {
            // Each comparison is an ordinal string equality, and the first match wins.
            string priceValue;
            if (priceLevel == StringResources.GetString(337809))
            {
                priceValue = StringResources.GetString(152958);
            }
            else if (priceLevel == StringResources.GetString(432715))
            {
                priceValue = StringResources.GetString(152972);
            }
            else if (priceLevel == StringResources.GetString(432726))
            {
                priceValue = StringResources.GetString(46367);
            }
            else if (priceLevel == StringResources.GetString(432737))
            {
                priceValue = StringResources.GetString(152997);
            }
            else if (priceLevel == StringResources.GetString(432748))
            {
                priceValue = StringResources.GetString(46131);
            }
            else if (priceLevel == StringResources.GetString(432759))
            {
                priceValue = StringResources.GetString(432913);
            }
            else if (priceLevel == StringResources.GetString(432770))
            {
                priceValue = StringResources.GetString(432916);
            }
            else if (priceLevel == StringResources.GetString(432781))
            {
                priceValue = StringResources.GetString(46027);
            }
            else if (priceLevel == StringResources.GetString(432792))
            {
                priceValue = StringResources.GetString(46455);
            }
            else if (priceLevel == StringResources.GetString(432803))
            {
                priceValue = StringResources.GetString(432921);
            }
            else if (priceLevel == StringResources.GetString(2491554))
            {
                priceValue = StringResources.GetString(2050976);
            }
            else if (priceLevel == StringResources.GetString(2491565))
            {
                priceValue = StringResources.GetString(2050981);
            }
            else if (priceLevel == StringResources.GetString(2491576))
            {
                priceValue = StringResources.GetString(46419);
            }
            else if (priceLevel == StringResources.GetString(2491587))
            {
                priceValue = StringResources.GetString(46207);
            }
            else if (priceLevel == StringResources.GetString(2491598))
            {
                priceValue = StringResources.GetString(2050986);
            }
            else if (priceLevel == StringResources.GetString(432825))
            {
                priceValue = StringResources.GetString(2050991);
            }
            else if (priceLevel == StringResources.GetString(432814))
            {
                priceValue = StringResources.GetString(46077);
            }
            else
            {
                // Null, empty or unlisted names all get this default code, so the method never
                // returns null from this branch.
                priceValue = StringResources.GetString(44253);
            }
            return priceValue;
        }
    }
}
