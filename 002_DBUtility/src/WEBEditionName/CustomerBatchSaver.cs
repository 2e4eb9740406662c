/*
 * Saves a list of records to the database named by DBName and builds a text report of what
 * happened to each. A record takes one of two paths, chosen by its SaveType. On the creation path,
 * the record is checked, given a code and created through a stored procedure. On the update path,
 * an existing id is edited with SQL text. Both paths collect several SQL statements in a
 * StringBuilder, run them in one call on a single shared DbContext, and append an outcome line to
 * Msg. PriceLevelCode turns a price level name into the value sent to storage, and SqlText escapes
 * values that are pasted into SQL.
 */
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
        /// <summary>
        /// Items are handled one at a time, and Msg grows with one line per item. Some
        /// creation-path failures return a resource string at once. That drops the text built so
        /// far and skips the remaining items, but items already run stay saved. Either way, the
        /// finally block still disposes the connection.
        /// </summary>
        public override string BatchSave(List<Model.Web_Query.UpdateCustomerModel> TableList, string loginId, string DBName, string EditionName)
        {
            // These two stay null and are passed to each DapperExtensions call. They are set back
            // to null just before each call.
            int? commandTimeout = null;
            CommandType? commandType = null;
            string Msg = "";
            // codeMsg is filled only when a creation-path item's code is changed. It is not
            // cleared per item, so it keeps its text for later items' outcome lines.
            string codeMsg = "";
            // dbClass is only used on the update path, after a successful batch, to call
            // SyncBtypeRight.
            DispatchBillPubClass dbClass = BillPubFactory.Invoke();
            // A single connection serves every Dapper call in the batch. The lookup queries go
            // through DbHelperSQL instead, with a connection string built from ServerPrefix and
            // DBName.
            DbContext conn = new DbContext(ConnectionStringProvider.GetConnection(), DBName);
            try
            {
                // The start index and step come from IntConstants, not from literals. A null
                // TableList throws here, and the finally block still runs.
                for (int i = IntConstants.GetInt(117404); i < TableList.Count; i += IntConstants.GetInt(117888))
                {
                    Model.Web_Query.UpdateCustomerModel item = TableList[i];
                    int AddCount = IntConstants.GetInt(117408);
                    // LoginId goes through SqlText before being placed between the two fixed SQL
                    // fragments.
                    string cmdAddAutoID = string.Concat(StringResources.GetString(432926), SqlText(item.LoginId), StringResources.GetString(51021));
                    commandTimeout = null;
                    // The single int result becomes AddCount. Its command type is cast from a
                    // constant.
                    AddCount = DapperExtensions.ExecuteSingle<int>(conn, IntConstants.GetInt(117412), cmdAddAutoID, null, null, commandTimeout, (CommandType)IntConstants.GetInt(117416));

                    string NowDateTime;
                    DateTime now = DateTime.Now;
                    // NowDateTime is used later in the address update and insert statements of
                    // both paths. It is set to "" when AddCount equals the constant tested below.
                    NowDateTime = now.ToString(StringResources.GetString(102813));
                    if (AddCount == IntConstants.GetInt(117420))
                    {
                        NowDateTime = "";
                    }

                    // When SaveType matches this resource string, the creation path runs. Any
                    // other value, including null, takes the update path using item.TypeId.
                    if (item.SaveType == StringResources.GetString(44253))
                    {
                        DataTable checkTable = DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), DBName), string.Concat(StringResources.GetString(433162), SqlText(item.ParentUserCode), StringResources.GetString(50560))).Tables[IntConstants.GetInt(117424)];
                        // ParId is the first cell of the first row when the lookup returns rows.
                        // Otherwise it falls back to a fixed resource value.
                        item.ParId = checkTable.Rows.Count > IntConstants.GetInt(117428)
                            ? checkTable.Rows[IntConstants.GetInt(117432)][IntConstants.GetInt(117436)].ToString()
                            : StringResources.GetString(433292);

                        // A null AreaFullName also passes this test, because null != "". SqlText
                        // then turns it into "", since Convert.ToString of a null object gives an
                        // empty string.
                        if (item.AreaFullName != "")
                        {
                            string codeSql = string.Concat(StringResources.GetString(2491169), SqlText(item.AreaFullName), StringResources.GetString(391758));
                            DataTable codeTable = DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), DBName), codeSql.ToString()).Tables[IntConstants.GetInt(117440)];
                            if (codeTable.Rows.Count > IntConstants.GetInt(117460))
                            {
                                item.AreaTypeId = codeTable.Rows[IntConstants.GetInt(117444)][StringResources.GetString(2491238)].ToString();
                            }
                        }
                        // This runs after the lookup above, so a match here overrides any
                        // AreaTypeId found from the table.
                        if (item.AreaFullName == StringResources.GetString(194616))
                        {
                            item.AreaTypeId = StringResources.GetString(44253);
                        }
                        // The scalar count is for rows matching FullName. If it is above the
                        // constant, the method returns at once with a fixed message.
                        if (Convert.ToInt32(DbHelperSQL.GetSingle(string.Concat(ConnectionStrings.ServerPrefix(), DBName), string.Concat(StringResources.GetString(2491295), SqlText(item.FullName), StringResources.GetString(50560)))) > IntConstants.GetInt(117448))
                        {
                            return StringResources.GetString(2491392);
                        }

                        bool codeExists = IntConstants.GetInt(117452) != 0;
                        // CheckUserCode may hand back a different code than the one supplied, and
                        // it also updates codeExists through ref.
                        string newCode = CheckUserCode(DBName, StringResources.GetString(433328), StringResources.GetString(195063), item.UserCode.ToString(), StringResources.GetString(433356), ref codeExists);
                        // If the code changed, the new value is written back to the item, and
                        // codeMsg records it for the outcome line.
                        if (item.UserCode != newCode)
                        {
                            item.UserCode = newCode;
                            codeMsg = string.Concat(StringResources.GetString(444174), newCode, StringResources.GetString(102729));
                        }
                        item.UserCode = newCode;

                        string lookupValue = "";
                        // This lookup reads the same column name (resource 2491238) that the
                        // earlier AreaTypeId lookup used. It is sent to the procedure under that
                        // same key.
                        DataTable lookupTable = DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), DBName), string.Concat(StringResources.GetString(2491401), SqlText(item.AreaFullName), StringResources.GetString(50560))).Tables[IntConstants.GetInt(117456)];
                        if (lookupTable.Rows.Count > IntConstants.GetInt(117460))
                        {
                            lookupValue = lookupTable.Rows[IntConstants.GetInt(117464)][StringResources.GetString(2491238)].ToString();
                        }

                        // Dictionary.Add throws ArgumentException on a repeated key. So every
                        // resource string used as a key below must be different from the others.
                        Dictionary<string, object> parameters = new Dictionary<string, object>();
                        DataTable resultTable = new DataTable();
                        parameters.Add(StringResources.GetString(433458), item.AreaFullName);
                        parameters.Add(StringResources.GetString(2491468), StringResources.GetString(433328));
                        parameters.Add(StringResources.GetString(158863), item.FullName);
                        parameters.Add(StringResources.GetString(433501), item.FullName);
                        parameters.Add(StringResources.GetString(433339), item.UserCode);
                        parameters.Add(StringResources.GetString(187690), item.Tel);
                        parameters.Add(StringResources.GetString(187759), item.Address);
                        parameters.Add(StringResources.GetString(433529), string.Empty);
                        parameters.Add(StringResources.GetString(433546), item.Person);
                        parameters.Add(StringResources.GetString(433559), string.Empty);
                        parameters.Add(StringResources.GetString(2491481), item.IsStop);
                        parameters.Add(StringResources.GetString(433605), StringResources.GetString(44250));
                        parameters.Add(StringResources.GetString(433624), StringResources.GetString(44250));
                        parameters.Add(StringResources.GetString(433643), item.EMail);
                        // The spell code is derived from FullName, so FullName must not be null at
                        // this point.
                        parameters.Add(StringResources.GetString(2491496), PubClass.GetSpellCode(item.FullName.ToString()));
                        parameters.Add(StringResources.GetString(2491238), lookupValue);
                        parameters.Add(StringResources.GetString(2491509), item.Comment);
                        parameters.Add(StringResources.GetString(2491526), string.Empty);
                        parameters.Add(StringResources.GetString(2491547), string.Empty);

                        string typeKey = item.PriceLevel;
                        // PriceLevelCode returns the fallback value for any name it does not
                        // recognise.
                        string typeName = PriceLevelCode(typeKey);
                        parameters.Add(StringResources.GetString(2491609), typeName);

                        string remark;
                        // A non-empty CreditTotal is sent as-is. Null or "" sends the fixed
                        // resource value. For example, "5000" gives "5000", and "" gives the
                        // default.
                        if (!(item.CreditTotal == "") && item.CreditTotal != null)
                        {
                            remark = item.CreditTotal;
                        }
                        else
                        {
                            remark = StringResources.GetString(44241);
                        }
                        parameters.Add(StringResources.GetString(2491626), remark);
                        parameters.Add(StringResources.GetString(2491647), StringResources.GetString(44250));
                        parameters.Add(StringResources.GetString(2491662), StringResources.GetString(44250));
                        parameters.Add(StringResources.GetString(179193), StringResources.GetString(44250));
                        parameters.Add(StringResources.GetString(2491673), string.Empty);
                        parameters.Add(StringResources.GetString(433805), string.Empty);
                        parameters.Add(StringResources.GetString(434531), item.TaxNumber);
                        parameters.Add(StringResources.GetString(2491694), StringResources.GetString(44250));
                        parameters.Add(StringResources.GetString(2491711), string.Empty);
                        parameters.Add(StringResources.GetString(2491724), string.Empty);
                        parameters.Add(StringResources.GetString(433136), item.BankAccount);
                        parameters.Add(StringResources.GetString(2491743), StringResources.GetString(44250));
                        parameters.Add(StringResources.GetString(2491764), string.Empty);
                        parameters.Add(StringResources.GetString(2491781), string.Empty);
                        parameters.Add(StringResources.GetString(2491798), string.Empty);
                        parameters.Add(StringResources.GetString(2491815), string.Empty);
                        parameters.Add(StringResources.GetString(2491832), string.Empty);
                        parameters.Add(StringResources.GetString(2491849), string.Empty);
                        parameters.Add(StringResources.GetString(2491866), string.Empty);
                        parameters.Add(StringResources.GetString(2491883), string.Empty);
                        parameters.Add(StringResources.GetString(2491900), StringResources.GetString(44250));
                        parameters.Add(StringResources.GetString(2491917), "");
                        parameters.Add(StringResources.GetString(2491936), StringResources.GetString(433292));
                        parameters.Add(StringResources.GetString(53283), "");

                        // The stored procedure named by resource 2491951 runs with all the
                        // parameters above, and only its first result table is read.
                        resultTable = ProcedureDataSet.Execute(string.Concat(ConnectionStrings.ServerPrefix(), DBName), StringResources.GetString(2491951), resultTable, parameters).Tables[0];
                        string newId = "";
                        // An empty result table is treated as a failed creation, and the method
                        // returns the same message as a missing id.
                        if (resultTable.Rows.Count > IntConstants.GetInt(117468))
                        {
                            DbHelperSQL helper = new DbHelperSQL(string.Concat(ConnectionStrings.ServerPrefix(), DBName));
                            // The id query is put together from fixed fragments around the escaped
                            // UserCode and FullName. UserCode may already have been replaced by
                            // CheckUserCode at this point.
                            string[] idSql = new string[IntConstants.GetInt(117472)];
                            idSql[IntConstants.GetInt(117476)] = StringResources.GetString(434811);
                            idSql[IntConstants.GetInt(117480)] = SqlText(item.UserCode);
                            idSql[IntConstants.GetInt(117484)] = StringResources.GetString(434894);
                            idSql[IntConstants.GetInt(117488)] = SqlText(item.FullName);
                            idSql[IntConstants.GetInt(117492)] = StringResources.GetString(51021);
                            // The second argument to GetSingle comes from a constant. An empty id
                            // ends the whole batch with a failure message.
                            newId = helper.GetSingle(string.Concat(idSql), IntConstants.GetInt(117496)).ToString();
                            if (string.IsNullOrEmpty(newId))
                            {
                                return StringResources.GetString(2495320);
                            }
                            // The area link is saved and the cache cleared only after the new id
                            // is known. These run before the SQL batch below, and on their own.
                            SaveBtypeArea(DBName, newId, item.AreaFullName);
                            PubClass.ClearBtypeCache(DBName, newId);
                        }
                        else
                        {
                            return StringResources.GetString(2495320);
                        }

                        GraspBaseData model = new GraspBaseData();
                        // UID is the integer id that GraspBaseDataID returns for newId. It is the
                        // key used by every statement gathered in strb.
                        int UID = model.GraspBaseDataID(DBName, EditionName, (GraspBaseDataEnum)IntConstants.GetInt(117500), newId);
                        // strb collects several statements that run together in one Execute call
                        // further down. Nothing in it touches the database until then.
                        StringBuilder strb = new StringBuilder();
                        object[] baseArgs = new object[IntConstants.GetInt(117504)];
                        baseArgs[IntConstants.GetInt(117508)] = SqlText(item.Longitude);
                        baseArgs[IntConstants.GetInt(117512)] = SqlText(item.Latitude);
                        now = DateTime.Now;
                        baseArgs[IntConstants.GetInt(117516)] = now.ToString(StringResources.GetString(102813));
                        baseArgs[IntConstants.GetInt(117520)] = UID;
                        strb.Append(string.Format(StringResources.GetString(444191), baseArgs));

                        // The address statement depends on whether a row already exists for UID.
                        // The update and insert templates expect their arguments in different
                        // orders: UID is last for update and first for insert. Each array must
                        // match the placeholders of its own template.
                        if (DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), DBName), string.Concat(StringResources.GetString(438924), UID.ToString(), StringResources.GetString(50560))).Tables[IntConstants.GetInt(117524)].Rows.Count > IntConstants.GetInt(117528))
                        {
                            object[] updateArgs = new object[IntConstants.GetInt(117532)];
                            updateArgs[IntConstants.GetInt(117536)] = SqlText(item.Province);
                            updateArgs[IntConstants.GetInt(117540)] = SqlText(item.City);
                            updateArgs[IntConstants.GetInt(117544)] = SqlText(item.District);
                            updateArgs[IntConstants.GetInt(117548)] = SqlText(item.Street);
                            now = DateTime.Now;
                            updateArgs[IntConstants.GetInt(117552)] = now.ToString(StringResources.GetString(102813));
                            updateArgs[IntConstants.GetInt(117556)] = UID;
                            updateArgs[IntConstants.GetInt(117560)] = NowDateTime;
                            strb.Append(string.Format(StringResources.GetString(447353), updateArgs));
                        }
                        else
                        {
                            object[] insertArgs = new object[IntConstants.GetInt(117564)];
                            insertArgs[IntConstants.GetInt(117568)] = UID;
                            insertArgs[IntConstants.GetInt(117572)] = SqlText(item.Province);
                            insertArgs[IntConstants.GetInt(117576)] = SqlText(item.City);
                            insertArgs[IntConstants.GetInt(117580)] = SqlText(item.District);
                            insertArgs[IntConstants.GetInt(117584)] = SqlText(item.Street);
                            now = DateTime.Now;
                            insertArgs[IntConstants.GetInt(117588)] = now.ToString(StringResources.GetString(102813));
                            insertArgs[IntConstants.GetInt(117592)] = NowDateTime;
                            strb.Append(string.Format(StringResources.GetString(448145), insertArgs));
                        }

                        now = DateTime.Now;
                        // The creation log statement, with UID, time and LoginId, is part of the
                        // same batch. On the update path, the log runs as a separate call.
                        strb.Append(string.Format(StringResources.GetString(445239), UID, now.ToString(StringResources.GetString(102813)), SqlText(item.LoginId)));

                        // If Longitude is empty, the result is just whether a constant is nonzero.
                        // Otherwise, a 1 or 0 for "Latitude is empty" is compared with another
                        // constant.
                        bool hasLink = string.IsNullOrEmpty(item.Longitude.ToString())
                            ? IntConstants.GetInt(117600) != 0
                            : (string.IsNullOrEmpty(item.Latitude.ToString()) ? 1 : 0) == IntConstants.GetInt(117596);
                        if (hasLink)
                        {
                            // A statement keyed by UID is added just before the location insert.
                            // That insert uses a different time format (resource 438462) from the
                            // other timestamps.
                            strb.Append(string.Concat(StringResources.GetString(437401), UID.ToString(), StringResources.GetString(391758)));
                            object[] linkArgs = new object[IntConstants.GetInt(117604)];
                            linkArgs[IntConstants.GetInt(117608)] = UID;
                            linkArgs[IntConstants.GetInt(117612)] = SqlText(item.Longitude.ToString());
                            linkArgs[IntConstants.GetInt(117616)] = SqlText(item.Latitude.ToString());
                            now = DateTime.Now;
                            linkArgs[IntConstants.GetInt(117620)] = now.ToString(StringResources.GetString(438462));
                            strb.Append(string.Format(StringResources.GetString(445983), linkArgs));
                        }
                        // The tag statement is added whether or not the location block above ran.
                        strb.Append(string.Format(StringResources.GetString(446933), UID, SqlText(item.TagIds)));

                        Model.JsonClass.SubmitAddOrEditBtype btype = new Model.JsonClass.SubmitAddOrEditBtype();
                        btype.TypeId = newId;
                        btype.Address = item.Address;
                        btype.FullName = item.FullName;
                        btype.Memo = item.Memo;
                        btype.EtypeId = item.EtypeId;
                        btype.IsAdd = StringResources.GetString(44250);
                        btype.DbName = DBName;
                        btype.EditionName = EditionName;
                        // SaveBtypeTag and SaveBtypeEtype run before the batch executes. They
                        // therefore take effect even if the batch then reports no affected rows.
                        SaveBtypeTag(btype);
                        SaveBtypeEtype(DBName, StringResources.GetString(399625), item.EtypeId, item.AreaFullName, newId);

                        string sql = strb.ToString();
                        commandTimeout = null;
                        commandType = null;
                        // The affected-row count from the whole batch is compared with a constant.
                        // Both outcomes append FullName, a separator and codeMsg to Msg, and
                        // differ only in the closing resource string.
                        if (DapperExtensions.Execute(conn, sql, null, null, commandTimeout, commandType) > IntConstants.GetInt(117624))
                        {
                            string[] s = new string[IntConstants.GetInt(117628)];
                            s[IntConstants.GetInt(117632)] = Msg;
                            s[IntConstants.GetInt(117636)] = item.FullName;
                            s[IntConstants.GetInt(117640)] = StringResources.GetString(155777);
                            s[IntConstants.GetInt(117644)] = codeMsg;
                            s[IntConstants.GetInt(117648)] = StringResources.GetString(447323);
                            Msg = string.Concat(s);
                        }
                        else
                        {
                            string[] s = new string[IntConstants.GetInt(117652)];
                            s[IntConstants.GetInt(117656)] = Msg;
                            s[IntConstants.GetInt(117660)] = item.FullName;
                            s[IntConstants.GetInt(117664)] = StringResources.GetString(155777);
                            s[IntConstants.GetInt(117668)] = codeMsg;
                            s[IntConstants.GetInt(117672)] = StringResources.GetString(447338);
                            Msg = string.Concat(s);
                        }
                    }
                    else
                    {
                        // The update path skips the duplicate-name check, the code check and the
                        // stored procedure. It works only from the existing TypeId.
                        string existingId = item.TypeId;
                        string typeName = item.PriceLevel.ToString();
                        string typeKey = typeName;
                        typeName = PriceLevelCode(typeKey);

                        GraspBaseData model = new GraspBaseData();
                        // UID is looked up for the existing id, and it keys the statements below
                        // in the same way as on the creation path.
                        int UID = model.GraspBaseDataID(DBName, EditionName, (GraspBaseDataEnum)IntConstants.GetInt(117712), existingId);
                        StringBuilder strb = new StringBuilder();
                        object[] baseArgs = new object[IntConstants.GetInt(117716)];
                        baseArgs[IntConstants.GetInt(117720)] = SqlText(item.Longitude);
                        baseArgs[IntConstants.GetInt(117724)] = SqlText(item.Latitude);
                        now = DateTime.Now;
                        baseArgs[IntConstants.GetInt(117728)] = now.ToString(StringResources.GetString(102813));
                        baseArgs[IntConstants.GetInt(117732)] = UID;
                        strb.Append(string.Format(StringResources.GetString(444191), baseArgs));

                        if (DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), DBName), string.Concat(StringResources.GetString(438924), UID.ToString(), StringResources.GetString(50560))).Tables[IntConstants.GetInt(117736)].Rows.Count > IntConstants.GetInt(117740))
                        {
                            object[] updateArgs = new object[IntConstants.GetInt(117744)];
                            updateArgs[IntConstants.GetInt(117748)] = SqlText(item.Province);
                            updateArgs[IntConstants.GetInt(117752)] = SqlText(item.City);
                            updateArgs[IntConstants.GetInt(117756)] = SqlText(item.District);
                            updateArgs[IntConstants.GetInt(117760)] = SqlText(item.Street);
                            now = DateTime.Now;
                            updateArgs[IntConstants.GetInt(117764)] = now.ToString(StringResources.GetString(102813));
                            updateArgs[IntConstants.GetInt(117768)] = UID;
                            updateArgs[IntConstants.GetInt(117772)] = NowDateTime;
                            strb.Append(string.Format(StringResources.GetString(447353), updateArgs));
                        }
                        else
                        {
                            object[] insertArgs = new object[IntConstants.GetInt(117776)];
                            insertArgs[IntConstants.GetInt(117780)] = UID;
                            insertArgs[IntConstants.GetInt(117784)] = SqlText(item.Province);
                            insertArgs[IntConstants.GetInt(117788)] = SqlText(item.City);
                            insertArgs[IntConstants.GetInt(117792)] = SqlText(item.District);
                            insertArgs[IntConstants.GetInt(117796)] = SqlText(item.Street);
                            now = DateTime.Now;
                            insertArgs[IntConstants.GetInt(117800)] = now.ToString(StringResources.GetString(102813));
                            insertArgs[IntConstants.GetInt(117804)] = NowDateTime;
                            // Same argument order as the creation-path insert, but formatted with
                            // a different template (resource 2497491).
                            strb.Append(string.Format(StringResources.GetString(2497491), insertArgs));
                        }

                        object[] updateFields = new object[IntConstants.GetInt(117808)];
                        // Each nullable text field becomes "" when null, or its escaped text
                        // otherwise, before going into the update template.
                        updateFields[IntConstants.GetInt(117812)] = item.FullName == null ? "" : SqlText(item.FullName.ToString());
                        updateFields[IntConstants.GetInt(117816)] = item.TaxNumber == null ? "" : SqlText(item.TaxNumber.ToString());
                        updateFields[IntConstants.GetInt(117820)] = item.Tel == null ? "" : SqlText(item.Tel.ToString());
                        updateFields[IntConstants.GetInt(117824)] = item.Address == null ? "" : SqlText(item.Address.ToString());
                        updateFields[IntConstants.GetInt(117828)] = item.BankAccount == null ? "" : SqlText(item.BankAccount.ToString());
                        updateFields[IntConstants.GetInt(117832)] = item.Person == null ? "" : SqlText(item.Person.ToString());
                        string remark;
                        // Here CreditTotal is wrapped in resource 50560 on both sides, so the
                        // template receives a ready-made fragment. For example, "5000" becomes
                        // 50560 + "5000" + 50560, and "" or null gives resource 44250.
                        if (!(item.CreditTotal == "") && item.CreditTotal != null)
                        {
                            remark = string.Concat(StringResources.GetString(50560), SqlText(item.CreditTotal.ToString()), StringResources.GetString(50560));
                        }
                        else
                        {
                            remark = StringResources.GetString(44250);
                        }
                        updateFields[IntConstants.GetInt(117836)] = remark;
                        updateFields[IntConstants.GetInt(117840)] = item.TypeId == null ? "" : SqlText(item.TypeId.ToString());
                        updateFields[IntConstants.GetInt(117844)] = item.EMail == null ? "" : SqlText(item.EMail.ToString());
                        // PriceLevelCode returns a resource string in every case. So this fragment
                        // is empty only if that returned string is itself empty.
                        updateFields[IntConstants.GetInt(117848)] = !string.IsNullOrEmpty(typeName) ? string.Concat(StringResources.GetString(2492687), typeName, StringResources.GetString(50560)) : "";
                        updateFields[IntConstants.GetInt(117852)] = item.IsStop.ToString() == null ? "" : SqlText(item.IsStop.ToString());
                        strb.Append(string.Format(StringResources.GetString(2498223), updateFields));
                        strb.Append(string.Format(StringResources.GetString(446933), UID, SqlText(item.TagIds)));

                        bool hasLink = string.IsNullOrEmpty(item.Longitude.ToString())
                            ? IntConstants.GetInt(117860) != 0
                            : (string.IsNullOrEmpty(item.Latitude.ToString()) ? 1 : 0) == IntConstants.GetInt(117856);
                        if (hasLink)
                        {
                            strb.Append(string.Concat(StringResources.GetString(437401), UID.ToString(), StringResources.GetString(391758)));
                            object[] linkArgs = new object[IntConstants.GetInt(117864)];
                            linkArgs[IntConstants.GetInt(117868)] = UID;
                            linkArgs[IntConstants.GetInt(117872)] = SqlText(item.Longitude.ToString());
                            linkArgs[IntConstants.GetInt(117876)] = SqlText(item.Latitude.ToString());
                            now = DateTime.Now;
                            linkArgs[IntConstants.GetInt(117880)] = now.ToString(StringResources.GetString(438462));
                            strb.Append(string.Format(StringResources.GetString(445983), linkArgs));
                        }

                        // On this path the cache is cleared before the batch runs, not after.
                        PubClass.ClearBtypeCache(DBName, existingId);
                        Model.JsonClass.SubmitAddOrEditBtype btype = new Model.JsonClass.SubmitAddOrEditBtype();
                        btype.TypeId = existingId;
                        btype.Address = item.Address;
                        btype.FullName = item.FullName;
                        btype.Memo = item.Memo;
                        btype.EtypeId = item.EtypeId;
                        // IsAdd gets a different resource value from the creation path. This lets
                        // SaveBtypeTag tell the two cases apart.
                        btype.IsAdd = StringResources.GetString(44253);
                        btype.DbName = DBName;
                        btype.EditionName = EditionName;
                        SaveBtypeTag(btype);

                        string sql = strb.ToString();
                        commandTimeout = null;
                        commandType = null;
                        // Only a batch that affects more rows than the constant leads to the log
                        // statement and the rights sync. The log is run as its own Execute call on
                        // the same connection.
                        if (DapperExtensions.Execute(conn, sql, null, null, commandTimeout, commandType) > IntConstants.GetInt(117884))
                        {
                            Msg = string.Concat(Msg, item.FullName, StringResources.GetString(449705));
                            strb = new StringBuilder();
                            now = DateTime.Now;
                            strb.Append(string.Format(StringResources.GetString(449722), UID, now.ToString(StringResources.GetString(102813)), SqlText(item.LoginId)));
                            // SyncBtypeRight is given the login and UID as strings, and it runs
                            // before the log statement executes.
                            dbClass.SyncBtypeRight(DBName, EditionName, item.LoginId.ToString(), UID.ToString());
                            string logSql = strb.ToString();
                            commandTimeout = null;
                            commandType = null;
                            DapperExtensions.Execute(conn, logSql, null, null, commandTimeout, commandType);
                        }
                        else
                        {
                            // On failure, only the item name and a failure message are appended;
                            // there is no log and no rights sync.
                            Msg = string.Concat(Msg, item.FullName, StringResources.GetString(450548));
                        }
                    }
                }
            }
            finally
            {
                // Disposal happens on every exit: a normal finish, an early return inside the
                // loop, or an exception.
                if (conn != null)
                {
                    conn.Dispose();
                }
            }

            // Msg joins the outcome lines of all items, in list order.
            return Msg;
        }

        /// <summary>
        /// Convert.ToString on a null object gives "", so null values become empty text. Each
        /// single quote is doubled so the value can be placed inside a quoted SQL literal; for
        /// example, it's becomes it''s.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>The stored code of a price level name; the default level for any other name.</summary>
        private static string PriceLevelCode(string typeKey)
        {
            string typeName;
            // The names are compared with ==, which is ordinal and case-sensitive, and the first
            // matching branch wins. A null typeKey matches none of them and gets the fallback.
            if (typeKey == StringResources.GetString(337809))
            {
                typeName = StringResources.GetString(152958);
            }
            else if (typeKey == StringResources.GetString(432715))
            {
                typeName = StringResources.GetString(152972);
            }
            else if (typeKey == StringResources.GetString(432726))
            {
                typeName = StringResources.GetString(46367);
            }
            else if (typeKey == StringResources.GetString(432737))
            {
                typeName = StringResources.GetString(152997);
            }
            else if (typeKey == StringResources.GetString(432748))
            {
                typeName = StringResources.GetString(46131);
            }
            else if (typeKey == StringResources.GetString(432759))
            {
                typeName = StringResources.GetString(432913);
            }
            else if (typeKey == StringResources.GetString(432770))
            {
                typeName = StringResources.GetString(432916);
            }
            else if (typeKey == StringResources.GetString(432781))
            {
                typeName = StringResources.GetString(46027);
            }
            else if (typeKey == StringResources.GetString(432792))
            {
                typeName = StringResources.GetString(46455);
            }
            else if (typeKey == StringResources.GetString(432803))
            {
                typeName = StringResources.GetString(432921);
            }
            else if (typeKey == StringResources.GetString(2491554))
            {
                typeName = StringResources.GetString(2050976);
            }
            else if (typeKey == StringResources.GetString(2491565))
            {
                typeName = StringResources.GetString(2050981);
            }
            else if (typeKey == StringResources.GetString(2491576))
            {
                typeName = StringResources.GetString(46419);
            }
            else if (typeKey == StringResources.GetString(2491587))
            {
                typeName = StringResources.GetString(46207);
            }
            else if (typeKey == StringResources.GetString(2491598))
            {
                typeName = StringResources.GetString(2050986);
            }
            else if (typeKey == StringResources.GetString(432825))
            {
                typeName = StringResources.GetString(2050991);
            }
            else if (typeKey == StringResources.GetString(432814))
            {
                typeName = StringResources.GetString(46077);
            }
            else
            {
                // The fallback is the same resource string that BatchSave compares SaveType
                // against and uses as IsAdd on the update path.
                typeName = StringResources.GetString(44253);
            }
            return typeName;
        }
    }
}
