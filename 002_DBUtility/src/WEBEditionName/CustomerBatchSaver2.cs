/*
 * Saves a batch of customer records into the database named by DBName, inserting each item whose
 * SaveType matches one resource value and updating every other item, and returns one text made of
 * a status fragment per customer. For each item it first reads an integer for the item's LoginId,
 * which decides whether the creation time in the address statements is left blank. An added item
 * gets its parent id, area id and user code resolved, is inserted by a stored procedure, and then
 * has its id read back. Both branches build several SQL statements in one StringBuilder and run
 * them through the DbContext opened at the start, which the finally block disposes. Text is
 * embedded through EscapeSqlText, and price level names are turned into stored codes by
 * PriceLevelCode.
 */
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
    /// <summary>
    /// Overrides BatchSave from CustomerBatchSaver and adds no fields; its only other members are
    /// the two private static helpers at the end.
    /// </summary>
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
            // CommandTimer and commandType are set back to null before each Dapper call, so the
            // Execute calls below pass no timeout and no command type of their own.
            int? CommandTimer = null;
            CommandType? commandType = null;
            // returnValue grows by one fragment per item. returnName is set only when an added
            // item's user code is replaced and is never cleared inside the loop, so once set it
            // shows up in the message of every later added item.
            string returnValue = "";
            string returnName = "";
            // Used only in the update branch, to sync rights after that item's batch affects rows.
            DispatchBillPubClass GraspBillPub = BillPubFactory.Invoke();
            // This context serves the per-login query and the batch executions; every other lookup
            // opens its own connection through DbHelperSQL with ServerPrefix plus DBName. It is
            // disposed in the finally block, on normal exit, on an early return and on an
            // exception.
            DbContext jxc = new DbContext(ConnectionStringProvider.GetConnection(), DBName);
            try
            {
                // The start index and step come from constants. Items are changed in place (ParId,
                // AreaTypeId, UserCode), so the caller's list holds the resolved values
                // afterwards.
                for (int i = IntConstants.GetInt(117892); i < TableList.Count; i += IntConstants.GetInt(118376))
                {
                    int CBillType = IntConstants.GetInt(117896);
                    // LoginId goes through EscapeSqlText, so a quote inside it is doubled rather
                    // than ending the SQL literal, and a null LoginId becomes empty text.
                    string SQL = string.Concat(StringResources.GetString(432926), EscapeSqlText(TableList[i].LoginId), StringResources.GetString(51021));
                    CommandTimer = null;
                    // The single integer returned here replaces the initial value of CBillType and
                    // is compared below to decide whether the creation time is kept.
                    CBillType = DapperExtensions.ExecuteSingle<int>(jxc, IntConstants.GetInt(117900), SQL, null, null, CommandTimer, (CommandType)IntConstants.GetInt(117904));
                    DateTime now = DateTime.Now;
                    // createTime is passed only as the last argument of the address detail
                    // statements. When CBillType equals the constant it is sent as empty text
                    // instead of a timestamp.
                    string createTime = now.ToString(StringResources.GetString(102813));
                    if (CBillType == IntConstants.GetInt(117908))
                    {
                        createTime = "";
                    }
                    // String == is ordinal and null-safe, so a null or differently cased SaveType
                    // falls into the update branch.
                    if (TableList[i].SaveType == StringResources.GetString(44253))
                    {
                        // The parent id is taken from the first column of the first row for
                        // ParentUserCode. When no row is found, a resource default is used.
                        DataTable codeTable = DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), DBName), string.Concat(StringResources.GetString(433162), EscapeSqlText(TableList[i].ParentUserCode), StringResources.GetString(50560))).Tables[IntConstants.GetInt(117912)];
                        TableList[i].ParId = codeTable.Rows.Count > IntConstants.GetInt(117916) ? codeTable.Rows[IntConstants.GetInt(117920)][IntConstants.GetInt(117924)].ToString() : StringResources.GetString(433292);
                        // A null AreaFullName also passes this check and is looked up as empty
                        // text. AreaTypeId keeps the caller's value when the lookup finds no row.
                        if (TableList[i].AreaFullName != "")
                        {
                            string lookupSql = string.Concat(StringResources.GetString(2491169), EscapeSqlText(TableList[i].AreaFullName), StringResources.GetString(391758));
                            DataTable lookupTable = DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), DBName), lookupSql.ToString()).Tables[IntConstants.GetInt(117928)];
                            if (lookupTable.Rows.Count > IntConstants.GetInt(117948))
                            {
                                TableList[i].AreaTypeId = lookupTable.Rows[IntConstants.GetInt(117932)][StringResources.GetString(2491238)].ToString();
                            }
                        }
                        // This check runs after the lookup, so for this one area name the resource
                        // value always replaces whatever the lookup found.
                        if (TableList[i].AreaFullName == StringResources.GetString(194616))
                        {
                            TableList[i].AreaTypeId = StringResources.GetString(44253);
                        }
                        // Convert.ToInt32 turns a null scalar into 0. A count above the limit ends
                        // the whole batch with a message. Items saved earlier in the loop stay
                        // saved, but their fragments in returnValue are not returned.
                        if (Convert.ToInt32(DbHelperSQL.GetSingle(string.Concat(ConnectionStrings.ServerPrefix(), DBName), string.Concat(StringResources.GetString(2491295), EscapeSqlText(TableList[i].FullName), StringResources.GetString(50560)))) > IntConstants.GetInt(117936))
                        {
                            return StringResources.GetString(2491392);
                        }
                        // The flag passed by reference to CheckUserCode starts from a constant.
                        // Its value after the call is not read here.
                        bool exists = IntConstants.GetInt(117940) != 0;
                        // CheckUserCode gives back the code to use for this customer. When it
                        // differs from the requested one, the item takes the new code and
                        // returnName records it for the status text.
                        string generatedCode = CheckUserCode(DBName, StringResources.GetString(433328), StringResources.GetString(195063), TableList[i].UserCode.ToString(), StringResources.GetString(433356), ref exists);
                        if (TableList[i].UserCode != generatedCode)
                        {
                            TableList[i].UserCode = generatedCode;
                            returnName = string.Concat(StringResources.GetString(444174), generatedCode, StringResources.GetString(102729));
                        }
                        TableList[i].UserCode = generatedCode;
                        string linkedValue = "";
                        // A second area query, separate from the AreaTypeId lookup above. It reads
                        // the same named column, and its value, or empty text when no row is
                        // found, is the one sent to the stored procedure under that column's key.
                        DataTable linkedTable = DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), DBName), string.Concat(StringResources.GetString(2491401), EscapeSqlText(TableList[i].AreaFullName), StringResources.GetString(50560))).Tables[IntConstants.GetInt(117944)];
                        if (linkedTable.Rows.Count > IntConstants.GetInt(117948))
                        {
                            linkedValue = linkedTable.Rows[IntConstants.GetInt(117952)][StringResources.GetString(2491238)].ToString();
                        }
                        // Parameter map for the insert procedure. Dictionary.Add throws
                        // ArgumentException on a repeated key, so every key resource added below
                        // must be distinct.
                        Dictionary<string, object> them = new Dictionary<string, object>();
                        DataTable cudt = new DataTable();
                        them.Add(StringResources.GetString(433458), TableList[i].AreaFullName);
                        them.Add(StringResources.GetString(2491468), StringResources.GetString(433328));
                        them.Add(StringResources.GetString(158863), TableList[i].FullName);
                        them.Add(StringResources.GetString(433501), TableList[i].FullName);
                        them.Add(StringResources.GetString(433339), TableList[i].UserCode);
                        them.Add(StringResources.GetString(187690), TableList[i].Tel);
                        them.Add(StringResources.GetString(187759), TableList[i].Address);
                        them.Add(StringResources.GetString(433529), string.Empty);
                        them.Add(StringResources.GetString(433546), TableList[i].Person);
                        them.Add(StringResources.GetString(433559), string.Empty);
                        them.Add(StringResources.GetString(2491481), TableList[i].IsStop);
                        them.Add(StringResources.GetString(433605), StringResources.GetString(44250));
                        them.Add(StringResources.GetString(433624), StringResources.GetString(44250));
                        them.Add(StringResources.GetString(433643), TableList[i].EMail);
                        // The spell code comes from FullName. FullName must not be null here,
                        // since ToString on null throws before the procedure runs.
                        them.Add(StringResources.GetString(2491496), PubClass.GetSpellCode(TableList[i].FullName.ToString()));
                        them.Add(StringResources.GetString(2491238), linkedValue);
                        them.Add(StringResources.GetString(2491509), TableList[i].Comment);
                        them.Add(StringResources.GetString(2491526), string.Empty);
                        them.Add(StringResources.GetString(2491547), string.Empty);
                        // A null or unknown PriceLevel yields PriceLevelCode's default instead of
                        // failing.
                        string definition = TableList[i].PriceLevel;
                        string definitionCode = PriceLevelCode(definition);
                        them.Add(StringResources.GetString(2491609), definitionCode);
                        string remark;
                        // An empty or null CreditTotal is replaced by a resource default. Here the
                        // raw text goes into the parameter map, while the update branch wraps it
                        // inside the SQL.
                        if (!(TableList[i].CreditTotal == "") && TableList[i].CreditTotal != null)
                            remark = TableList[i].CreditTotal;
                        else
                            remark = StringResources.GetString(44241);
                        them.Add(StringResources.GetString(2491626), remark);
                        them.Add(StringResources.GetString(2491647), StringResources.GetString(44250));
                        them.Add(StringResources.GetString(2491662), StringResources.GetString(44250));
                        them.Add(StringResources.GetString(179193), StringResources.GetString(44250));
                        them.Add(StringResources.GetString(2491673), string.Empty);
                        them.Add(StringResources.GetString(433805), string.Empty);
                        them.Add(StringResources.GetString(434531), TableList[i].TaxNumber);
                        them.Add(StringResources.GetString(2491694), StringResources.GetString(44250));
                        them.Add(StringResources.GetString(2491711), string.Empty);
                        them.Add(StringResources.GetString(2491724), string.Empty);
                        them.Add(StringResources.GetString(433136), TableList[i].BankAccount);
                        them.Add(StringResources.GetString(2491743), StringResources.GetString(44250));
                        them.Add(StringResources.GetString(2491764), string.Empty);
                        them.Add(StringResources.GetString(2491781), string.Empty);
                        them.Add(StringResources.GetString(2491798), string.Empty);
                        them.Add(StringResources.GetString(2491815), string.Empty);
                        them.Add(StringResources.GetString(2491832), string.Empty);
                        them.Add(StringResources.GetString(2491849), string.Empty);
                        them.Add(StringResources.GetString(2491866), string.Empty);
                        them.Add(StringResources.GetString(2491883), string.Empty);
                        them.Add(StringResources.GetString(2491900), StringResources.GetString(44250));
                        them.Add(StringResources.GetString(2491917), "");
                        them.Add(StringResources.GetString(2491936), StringResources.GetString(433292));
                        them.Add(StringResources.GetString(53283), "");
                        them.Add(StringResources.GetString(3780454), "");
                        // Runs the stored procedure named by the resource with the map and keeps
                        // only the first result table. The empty cudt passed in is replaced by
                        // that table.
                        cudt = ProcedureDataSet.Execute(string.Concat(ConnectionStrings.ServerPrefix(), DBName), StringResources.GetString(2491951), cudt, them).Tables[0];
                        string newId = "";
                        // Writes the parameter map and the procedure result as JSON through
                        // LogHelper.Error on every add, whatever the outcome.
                        LogHelper.Error(string.Concat(StringResources.GetString(3780469), JsonConvert.SerializeObject(them), StringResources.GetString(3780486), JsonConvert.SerializeObject(cudt)));
                        // Only when the procedure returned more rows than the constant is the new
                        // record looked up by both UserCode and FullName. Otherwise the batch ends
                        // with the failure message.
                        if (cudt.Rows.Count > IntConstants.GetInt(117956))
                        {
                            DbHelperSQL helper = new DbHelperSQL(string.Concat(ConnectionStrings.ServerPrefix(), DBName));
                            string[] idParts = new string[IntConstants.GetInt(117960)];
                            idParts[IntConstants.GetInt(117964)] = StringResources.GetString(434811);
                            idParts[IntConstants.GetInt(117968)] = EscapeSqlText(TableList[i].UserCode);
                            idParts[IntConstants.GetInt(117972)] = StringResources.GetString(434894);
                            idParts[IntConstants.GetInt(117976)] = EscapeSqlText(TableList[i].FullName);
                            idParts[IntConstants.GetInt(117980)] = StringResources.GetString(51021);
                            // The id lookup passes its own timeout constant. An empty id ends the
                            // batch with the same failure message as a row-less procedure result.
                            newId = helper.GetSingle(string.Concat(idParts), IntConstants.GetInt(117984)).ToString();
                            if (string.IsNullOrEmpty(newId))
                            {
                                return StringResources.GetString(2495320);
                            }
                            // The area link and the cache clear run before the SQL batch is built,
                            // so they stay in effect even if that batch later affects no rows.
                            SaveBtypeArea(DBName, newId, TableList[i].AreaFullName);
                            PubClass.ClearBtypeCache(DBName, newId);
                        }
                        else
                        {
                            return StringResources.GetString(2495320);
                        }
                        GraspBaseData baseData = new GraspBaseData();
                        // Turns the string id into the integer typeId that every statement built
                        // below is keyed on.
                        int typeId = baseData.GraspBaseDataID(DBName, EditionName, (GraspBaseDataEnum)IntConstants.GetInt(117988), newId);
                        StringBuilder sqlBuilder = new StringBuilder();
                        // Coordinate statement. Each slot index comes from a constant, and
                        // string.Format throws FormatException if the template refers to an index
                        // beyond the array's length.
                        object[] insertArgs = new object[IntConstants.GetInt(117992)];
                        insertArgs[IntConstants.GetInt(117996)] = EscapeSqlText(TableList[i].Longitude);
                        insertArgs[IntConstants.GetInt(118000)] = EscapeSqlText(TableList[i].Latitude);
                        now = DateTime.Now;
                        insertArgs[IntConstants.GetInt(118004)] = now.ToString(StringResources.GetString(102813));
                        insertArgs[IntConstants.GetInt(118008)] = typeId;
                        sqlBuilder.Append(string.Format(StringResources.GetString(444191), insertArgs));
                        // Whether a row already exists for typeId picks one of two address
                        // templates. They receive the same values in a different argument order,
                        // with typeId last in one and first in the other.
                        if (DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), DBName), string.Concat(StringResources.GetString(438924), typeId.ToString(), StringResources.GetString(50560))).Tables[IntConstants.GetInt(118012)].Rows.Count > IntConstants.GetInt(118016))
                        {
                            object[] detailArgs = new object[IntConstants.GetInt(118020)];
                            detailArgs[IntConstants.GetInt(118024)] = EscapeSqlText(TableList[i].Province);
                            detailArgs[IntConstants.GetInt(118028)] = EscapeSqlText(TableList[i].City);
                            detailArgs[IntConstants.GetInt(118032)] = EscapeSqlText(TableList[i].District);
                            detailArgs[IntConstants.GetInt(118036)] = EscapeSqlText(TableList[i].Street);
                            now = DateTime.Now;
                            detailArgs[IntConstants.GetInt(118040)] = now.ToString(StringResources.GetString(102813));
                            detailArgs[IntConstants.GetInt(118044)] = typeId;
                            detailArgs[IntConstants.GetInt(118048)] = createTime;
                            sqlBuilder.Append(string.Format(StringResources.GetString(447353), detailArgs));
                        }
                        else
                        {
                            object[] detailArgs = new object[IntConstants.GetInt(118052)];
                            detailArgs[IntConstants.GetInt(118056)] = typeId;
                            detailArgs[IntConstants.GetInt(118060)] = EscapeSqlText(TableList[i].Province);
                            detailArgs[IntConstants.GetInt(118064)] = EscapeSqlText(TableList[i].City);
                            detailArgs[IntConstants.GetInt(118068)] = EscapeSqlText(TableList[i].District);
                            detailArgs[IntConstants.GetInt(118072)] = EscapeSqlText(TableList[i].Street);
                            now = DateTime.Now;
                            detailArgs[IntConstants.GetInt(118076)] = now.ToString(StringResources.GetString(102813));
                            detailArgs[IntConstants.GetInt(118080)] = createTime;
                            sqlBuilder.Append(string.Format(StringResources.GetString(448145), detailArgs));
                        }
                        now = DateTime.Now;
                        // Appends a statement carrying typeId, the current time and the escaped
                        // LoginId.
                        sqlBuilder.Append(string.Format(StringResources.GetString(445239), typeId, now.ToString(StringResources.GetString(102813)), EscapeSqlText(TableList[i].LoginId)));
                        // When Longitude is empty, the constant alone decides. Otherwise, whether
                        // Latitude is empty (1 or 0) is compared with a second constant, and a
                        // match gives 1. Any non-zero result appends the coordinate statements.
                        if ((string.IsNullOrEmpty(TableList[i].Longitude.ToString()) ? IntConstants.GetInt(118088) : ((string.IsNullOrEmpty(TableList[i].Latitude.ToString()) ? 1 : 0) == IntConstants.GetInt(118084) ? 1 : 0)) != 0)
                        {
                            // The statement keyed on typeId goes first, then the formatted
                            // coordinates. They use a different date format resource from the
                            // other timestamps in this batch.
                            sqlBuilder.Append(string.Concat(StringResources.GetString(437401), typeId.ToString(), StringResources.GetString(391758)));
                            object[] accountArgs = new object[IntConstants.GetInt(118092)];
                            accountArgs[IntConstants.GetInt(118096)] = typeId;
                            accountArgs[IntConstants.GetInt(118100)] = EscapeSqlText(TableList[i].Longitude.ToString());
                            accountArgs[IntConstants.GetInt(118104)] = EscapeSqlText(TableList[i].Latitude.ToString());
                            now = DateTime.Now;
                            accountArgs[IntConstants.GetInt(118108)] = now.ToString(StringResources.GetString(438462));
                            sqlBuilder.Append(string.Format(StringResources.GetString(445983), accountArgs));
                        }
                        // The tag statement is added in both branches with the escaped TagIds, so
                        // a null TagIds becomes empty text.
                        sqlBuilder.Append(string.Format(StringResources.GetString(446933), typeId, EscapeSqlText(TableList[i].TagIds)));
                        // The tag submission carries the string id. The add and update branches
                        // set IsAdd to different resource values.
                        SubmitAddOrEditBtype btype = new JsonClass.SubmitAddOrEditBtype();
                        btype.TypeId = newId;
                        btype.Address = TableList[i].Address;
                        btype.FullName = TableList[i].FullName;
                        btype.Memo = TableList[i].Memo;
                        btype.EtypeId = TableList[i].EtypeId;
                        btype.IsAdd = StringResources.GetString(44250);
                        btype.DbName = DBName;
                        btype.EditionName = EditionName;
                        // The tag and staff links are saved through their own calls before the
                        // batch runs, independent of how many rows it affects.
                        SaveBtypeTag(btype);
                        SaveBtypeEtype(DBName, StringResources.GetString(399625), TableList[i].EtypeId, TableList[i].AreaFullName, newId);
                        string insertSql = sqlBuilder.ToString();
                        CommandTimer = null;
                        commandType = null;
                        // Execute returns the affected row count. Either way, the fragment is the
                        // previous text, FullName, a separator, returnName and a success or
                        // failure suffix.
                        if (DapperExtensions.Execute(jxc, insertSql, null, null, CommandTimer, commandType) > IntConstants.GetInt(118112))
                        {
                            string[] messageParts = new string[IntConstants.GetInt(118116)];
                            messageParts[IntConstants.GetInt(118120)] = returnValue;
                            messageParts[IntConstants.GetInt(118124)] = TableList[i].FullName;
                            messageParts[IntConstants.GetInt(118128)] = StringResources.GetString(155777);
                            messageParts[IntConstants.GetInt(118132)] = returnName;
                            messageParts[IntConstants.GetInt(118136)] = StringResources.GetString(447323);
                            returnValue = string.Concat(messageParts);
                        }
                        else
                        {
                            string[] messageParts = new string[IntConstants.GetInt(118140)];
                            messageParts[IntConstants.GetInt(118144)] = returnValue;
                            messageParts[IntConstants.GetInt(118148)] = TableList[i].FullName;
                            messageParts[IntConstants.GetInt(118152)] = StringResources.GetString(155777);
                            messageParts[IntConstants.GetInt(118156)] = returnName;
                            messageParts[IntConstants.GetInt(118160)] = StringResources.GetString(447338);
                            returnValue = string.Concat(messageParts);
                        }
                    }
                    else
                    {
                        // An update trusts the caller's TypeId. It has no duplicate-name check, no
                        // user code check and no stored procedure call.
                        string existingId = TableList[i].TypeId;
                        // Unlike the add branch, PriceLevel must not be null here, because
                        // ToString is called on it before the mapping.
                        string definition = TableList[i].PriceLevel.ToString();
                        string definitionCode = PriceLevelCode(definition);
                        GraspBaseData baseData = new GraspBaseData();
                        int typeId = baseData.GraspBaseDataID(DBName, EditionName, (GraspBaseDataEnum)IntConstants.GetInt(118200), existingId);
                        StringBuilder sqlBuilder = new StringBuilder();
                        object[] headArgs = new object[IntConstants.GetInt(118204)];
                        headArgs[IntConstants.GetInt(118208)] = EscapeSqlText(TableList[i].Longitude);
                        headArgs[IntConstants.GetInt(118212)] = EscapeSqlText(TableList[i].Latitude);
                        now = DateTime.Now;
                        headArgs[IntConstants.GetInt(118216)] = now.ToString(StringResources.GetString(102813));
                        headArgs[IntConstants.GetInt(118220)] = typeId;
                        sqlBuilder.Append(string.Format(StringResources.GetString(444191), headArgs));
                        // The same existence check as in the add branch, but when no row exists
                        // the update branch uses its own address template.
                        if (DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), DBName), string.Concat(StringResources.GetString(438924), typeId.ToString(), StringResources.GetString(50560))).Tables[IntConstants.GetInt(118224)].Rows.Count > IntConstants.GetInt(118228))
                        {
                            object[] detailArgs = new object[IntConstants.GetInt(118232)];
                            detailArgs[IntConstants.GetInt(118236)] = EscapeSqlText(TableList[i].Province);
                            detailArgs[IntConstants.GetInt(118240)] = EscapeSqlText(TableList[i].City);
                            detailArgs[IntConstants.GetInt(118244)] = EscapeSqlText(TableList[i].District);
                            detailArgs[IntConstants.GetInt(118248)] = EscapeSqlText(TableList[i].Street);
                            now = DateTime.Now;
                            detailArgs[IntConstants.GetInt(118252)] = now.ToString(StringResources.GetString(102813));
                            detailArgs[IntConstants.GetInt(118256)] = typeId;
                            detailArgs[IntConstants.GetInt(118260)] = createTime;
                            sqlBuilder.Append(string.Format(StringResources.GetString(447353), detailArgs));
                        }
                        else
                        {
                            object[] detailArgs = new object[IntConstants.GetInt(118264)];
                            detailArgs[IntConstants.GetInt(118268)] = typeId;
                            detailArgs[IntConstants.GetInt(118272)] = EscapeSqlText(TableList[i].Province);
                            detailArgs[IntConstants.GetInt(118276)] = EscapeSqlText(TableList[i].City);
                            detailArgs[IntConstants.GetInt(118280)] = EscapeSqlText(TableList[i].District);
                            detailArgs[IntConstants.GetInt(118284)] = EscapeSqlText(TableList[i].Street);
                            now = DateTime.Now;
                            detailArgs[IntConstants.GetInt(118288)] = now.ToString(StringResources.GetString(102813));
                            detailArgs[IntConstants.GetInt(118292)] = createTime;
                            sqlBuilder.Append(string.Format(StringResources.GetString(2497491), detailArgs));
                        }
                        // Each text field becomes empty text when null and is escaped otherwise,
                        // so the update template always gets a value in every slot it reads.
                        object[] updateArgs = new object[IntConstants.GetInt(118296)];
                        updateArgs[IntConstants.GetInt(118300)] = TableList[i].FullName == null ? "" : EscapeSqlText(TableList[i].FullName);
                        updateArgs[IntConstants.GetInt(118304)] = TableList[i].TaxNumber == null ? "" : EscapeSqlText(TableList[i].TaxNumber);
                        updateArgs[IntConstants.GetInt(118308)] = TableList[i].Tel == null ? "" : EscapeSqlText(TableList[i].Tel);
                        updateArgs[IntConstants.GetInt(118312)] = TableList[i].Address == null ? "" : EscapeSqlText(TableList[i].Address);
                        updateArgs[IntConstants.GetInt(118316)] = TableList[i].BankAccount == null ? "" : EscapeSqlText(TableList[i].BankAccount);
                        updateArgs[IntConstants.GetInt(118320)] = TableList[i].Person == null ? "" : EscapeSqlText(TableList[i].Person);
                        string remark;
                        // A present CreditTotal is placed between two copies of the same resource
                        // text. A missing one becomes a resource default without that wrapping.
                        if (!(TableList[i].CreditTotal == "") && TableList[i].CreditTotal != null)
                            remark = string.Concat(StringResources.GetString(50560), EscapeSqlText(TableList[i].CreditTotal), StringResources.GetString(50560));
                        else
                            remark = StringResources.GetString(44250);
                        updateArgs[IntConstants.GetInt(118324)] = remark;
                        updateArgs[IntConstants.GetInt(118328)] = TableList[i].TypeId == null ? "" : EscapeSqlText(TableList[i].TypeId);
                        updateArgs[IntConstants.GetInt(118332)] = TableList[i].EMail == null ? "" : EscapeSqlText(TableList[i].EMail);
                        // With a price level code, this slot holds a complete fragment made of a
                        // prefix resource, the code and the closing resource. Without one it is
                        // empty, so the template adds nothing for the price level.
                        updateArgs[IntConstants.GetInt(118336)] = !string.IsNullOrEmpty(definitionCode) ? string.Concat(StringResources.GetString(2492687), definitionCode, StringResources.GetString(50560)) : "";
                        updateArgs[IntConstants.GetInt(118340)] = TableList[i].IsStop.ToString() == null ? "" : EscapeSqlText(TableList[i].IsStop);
                        sqlBuilder.Append(string.Format(StringResources.GetString(2498223), updateArgs));
                        sqlBuilder.Append(string.Format(StringResources.GetString(446933), typeId, EscapeSqlText(TableList[i].TagIds)));
                        if ((string.IsNullOrEmpty(TableList[i].Longitude.ToString()) ? IntConstants.GetInt(118348) : ((string.IsNullOrEmpty(TableList[i].Latitude.ToString()) ? 1 : 0) == IntConstants.GetInt(118344) ? 1 : 0)) != 0)
                        {
                            sqlBuilder.Append(string.Concat(StringResources.GetString(437401), typeId.ToString(), StringResources.GetString(391758)));
                            object[] accountArgs = new object[IntConstants.GetInt(118352)];
                            accountArgs[IntConstants.GetInt(118356)] = typeId;
                            accountArgs[IntConstants.GetInt(118360)] = EscapeSqlText(TableList[i].Longitude.ToString());
                            accountArgs[IntConstants.GetInt(118364)] = EscapeSqlText(TableList[i].Latitude.ToString());
                            now = DateTime.Now;
                            accountArgs[IntConstants.GetInt(118368)] = now.ToString(StringResources.GetString(438462));
                            sqlBuilder.Append(string.Format(StringResources.GetString(445983), accountArgs));
                        }
                        // Here the cache is cleared before the batch runs. In the add branch it is
                        // cleared after the new id is found.
                        PubClass.ClearBtypeCache(DBName, existingId);
                        SubmitAddOrEditBtype btype = new JsonClass.SubmitAddOrEditBtype();
                        btype.TypeId = existingId;
                        btype.Address = TableList[i].Address;
                        btype.FullName = TableList[i].FullName;
                        btype.Memo = TableList[i].Memo;
                        btype.EtypeId = TableList[i].EtypeId;
                        btype.IsAdd = StringResources.GetString(44253);
                        btype.DbName = DBName;
                        btype.EditionName = EditionName;
                        SaveBtypeTag(btype);
                        string updateSql = sqlBuilder.ToString();
                        CommandTimer = null;
                        commandType = null;
                        // Only when rows are affected does the item get a log statement from its
                        // own template and a rights sync by LoginId and typeId. The log statement
                        // runs after the sync, and its row count is ignored.
                        if (DapperExtensions.Execute(jxc, updateSql, null, null, CommandTimer, commandType) > IntConstants.GetInt(118372))
                        {
                            returnValue = string.Concat(returnValue, TableList[i].FullName, StringResources.GetString(449705));
                            sqlBuilder = new StringBuilder();
                            now = DateTime.Now;
                            sqlBuilder.Append(string.Format(StringResources.GetString(449722), typeId, now.ToString(StringResources.GetString(102813)), EscapeSqlText(TableList[i].LoginId)));
                            GraspBillPub.SyncBtypeRight(DBName, EditionName, TableList[i].LoginId.ToString(), typeId.ToString());
                            string logSql = sqlBuilder.ToString();
                            CommandTimer = null;
                            commandType = null;
                            DapperExtensions.Execute(jxc, logSql, null, null, CommandTimer, commandType);
                        }
                        else
                        {
                            // A failed update adds only a failure fragment. No log row is written
                            // and no sync is made.
                            returnValue = string.Concat(returnValue, TableList[i].FullName, StringResources.GetString(450548));
                        }
                    }
                }
            }
            finally
            {
                // The null check guards the dispose, and it runs for returns inside the loop as
                // well as for thrown exceptions.
                if (jxc != null) jxc.Dispose();
            }
            // Returns the joined fragments. An empty list, or one whose items all fall outside the
            // loop's range, returns empty text.
            return returnValue;
        }

        private static string EscapeSqlText(object value)
        {
            // Null becomes empty text. Anything else is converted with ToString and each single
            // quote is doubled, so ab'c is embedded as ab''c. No other character is changed.
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        /// <summary>The stored code of a price level name; the default level for any other name.</summary>
        private static string PriceLevelCode(string definition)
        {
            // The comparisons run in order and the first equal name wins. String == is ordinal, so
            // a name with a different case or extra spaces, or a null name, gets the default code,
            // which is the same resource value that selects the add branch in BatchSave.
            string definitionCode;
            if (definition == StringResources.GetString(337809))
            {
                definitionCode = StringResources.GetString(152958);
            }
            else if (definition == StringResources.GetString(432715))
            {
                definitionCode = StringResources.GetString(152972);
            }
            else if (definition == StringResources.GetString(432726))
            {
                definitionCode = StringResources.GetString(46367);
            }
            else if (definition == StringResources.GetString(432737))
            {
                definitionCode = StringResources.GetString(152997);
            }
            else if (definition == StringResources.GetString(432748))
            {
                definitionCode = StringResources.GetString(46131);
            }
            else if (definition == StringResources.GetString(432759))
            {
                definitionCode = StringResources.GetString(432913);
            }
            else if (definition == StringResources.GetString(432770))
            {
                definitionCode = StringResources.GetString(432916);
            }
            else if (definition == StringResources.GetString(432781))
            {
                definitionCode = StringResources.GetString(46027);
            }
            else if (definition == StringResources.GetString(432792))
            {
                definitionCode = StringResources.GetString(46455);
            }
            else if (definition == StringResources.GetString(432803))
            {
                definitionCode = StringResources.GetString(432921);
            }
            else if (definition == StringResources.GetString(2491554))
            {
                definitionCode = StringResources.GetString(2050976);
            }
            else if (definition == StringResources.GetString(2491565))
            {
                definitionCode = StringResources.GetString(2050981);
            }
            else if (definition == StringResources.GetString(2491576))
            {
                definitionCode = StringResources.GetString(46419);
            }
            else if (definition == StringResources.GetString(2491587))
            {
                definitionCode = StringResources.GetString(46207);
            }
            else if (definition == StringResources.GetString(2491598))
            {
                definitionCode = StringResources.GetString(2050986);
            }
            else if (definition == StringResources.GetString(432825))
            {
                definitionCode = StringResources.GetString(2050991);
            }
            else if (definition == StringResources.GetString(432814))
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
