/*
 * Imports and saves a batch of uploaded customer rows, either creating or updating each one, and
 * returns a text report of how each row went. BatchSave walks the list in order on one DbContext.
 * Each row is routed by its opType. The create branch resolves employee and parent IDs and a
 * serial number, calls a stored procedure to make the record, then re-reads its TypeID. The update
 * branch uses the TypeID the row already carries. Both branches then get a numeric ID from
 * GraspBaseData, build one SQL text from resource templates, sync the record through SubmitBtype
 * and run that text on the shared connection, appending an outcome to MergeResult. QuoteSafeText
 * prepares values pasted into that SQL text, and PriceLevelCode turns a level name into its stored
 * code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.Data;
using System.Web;
using System.Data.SQLite;
using Model;
using Newtonsoft.Json;
using Dapper;
using log4net;
using System.Data.Common;
using static Model.Web_Query;
using System.Collections.Concurrent;
using static Model.JsonClass;
using Singletons;

namespace DBUtility.WEBEditionName
{
    internal partial class BtypeTagUpdater : GroupModelV18Rev5
    {
        /// <summary>
        /// 新增或编辑客户批量上传
        /// </summary>
        public override string BatchSave(List<UpdateCustomerModel> TableList, string loginId, string DBName, string EditionName)
        {
            // Collects one outcome fragment per row, in list order. It reaches the caller only if
            // every row finishes, because the early returns below send a single message instead.
            string MergeResult = "";//合并客户结果
            // Set only when a serial number had to be changed, and never cleared. Once set, it is
            // repeated in the outcome text of every later create row in the same batch.
            string SeaNumResult = "";
            DispatchBillPubClass dbp = new DispatchBillPubClass();
            // Row SQL and the follow-up statements run through conn. The lookups and the stored
            // procedure go through the separate helper returned by hzsqlserversqlhelper(DBName).
            using (DbContext conn = new DbContext(PubConstant.GetConnectionString(), DBName))
            {
                // No transaction is opened here, so a return partway through the list leaves the
                // writes of earlier rows in place.
                for (int i = 0; i < TableList.Count; i++)
                {
                    int typeCount = 0;
                    // Counts records matching this row's ClientID. The ID has its quotes doubled
                    // and is concatenated straight into the query text.
                    string countSql = StringResources.GetString(432926) + QuoteSafeText(TableList[i].ClientID) + StringResources.GetString(51021);
                    typeCount = conn.ExecuteSingle<int>(IntConstants.GetInt(124448), countSql, commandType: CommandType.Text);
                    // strDate is the last format argument of the address statements in both
                    // branches. Whether that slot gets the current timestamp or an empty string
                    // depends only on whether the count above was zero.
                    string strDate = DateTime.Now.ToString(StringResources.GetString(102813));
                    if (typeCount == 0)
                    {
                        strDate = "";
                    }
                    // Only an exact match with this resource value takes the create path. Any
                    // other opType, including null, falls to the update path in the else branch.
                    if (TableList[i].opType == StringResources.GetString(44253))
                    {
                        // Takes the first column of the first matching row as EmployeeID. When no
                        // employee matches the code, a fixed resource value is used instead.
                        DataTable employeeTable = PubConstant.hzsqlserversqlhelper(DBName).Query(StringResources.GetString(433162) + QuoteSafeText(TableList[i].EmployeeCode) + StringResources.GetString(50560)).Tables[0];
                        TableList[i].EmployeeID = employeeTable.Rows.Count > 0 ? employeeTable.Rows[0][0].ToString() : StringResources.GetString(433292);
                        // A null ParentClass also passes this check. QuoteSafeText returns null
                        // for it, which concatenates as empty text. When the lookup finds no row,
                        // the ParentID the row already had is kept.
                        if (TableList[i].ParentClass != "")
                        {
                            string parentSql = StringResources.GetString(2491169) + QuoteSafeText(TableList[i].ParentClass) + StringResources.GetString(391758);
                            DataTable parentTable = PubConstant.hzsqlserversqlhelper(DBName).Query(parentSql).Tables[0];
                            TableList[i].ParentID = parentTable.Rows.Count > 0 ? parentTable.Rows[0][StringResources.GetString(2491238)].ToString() : TableList[i].ParentID;
                        }
                        // This runs after the lookup, so a ParentClass equal to this resource
                        // value always ends with this fixed ParentID, whatever the lookup found.
                        if (TableList[i].ParentClass == StringResources.GetString(194616))
                        {
                            TableList[i].ParentID = StringResources.GetString(44253);
                        }
                        // If the name already exists, the whole method returns this message at
                        // once. Rows before this one stay written, and rows after it are never
                        // processed.
                        if (Convert.ToInt32(PubConstant.hzsqlserversqlhelper(DBName).GetSingle(StringResources.GetString(2491295) + QuoteSafeText(TableList[i].ClientName) + StringResources.GetString(50560))) > 0)
                        {
                            return StringResources.GetString(2491392);
                        }
                        // serialFlag is passed by ref to GetSerialNumber, but its value after the
                        // call is not read here.
                        bool serialFlag = IntConstants.GetInt(124488) != 0;
                        // GetSerialNumber can hand back a serial other than the one requested.
                        // When it does, the row takes the returned serial and SeaNumResult records
                        // it for the outcome text.
                        string seaNum = GetSerialNumber(DBName, StringResources.GetString(433328), StringResources.GetString(195063), TableList[i].SeaNum.ToString(), StringResources.GetString(433356), ref serialFlag);
                        if (TableList[i].SeaNum != seaNum)
                        {
                            TableList[i].SeaNum = seaNum;
                            SeaNumResult = StringResources.GetString(444174) + seaNum + StringResources.GetString(102729);
                        }
                        TableList[i].SeaNum = seaNum;
                        string parentTypeId = "";
                        // Reads the same column as the parent lookup above, keyed by ParentClass.
                        // parentTypeId stays empty when no row matches, and is passed to the
                        // procedure in that state.
                        DataTable parentIdTable = PubConstant.hzsqlserversqlhelper(DBName).Query(StringResources.GetString(2491401) + QuoteSafeText(TableList[i].ParentClass) + StringResources.GetString(50560)).Tables[0];
                        if (parentIdTable.Rows.Count > 0)
                        {
                            parentTypeId = parentIdTable.Rows[0][StringResources.GetString(2491238)].ToString();
                        }
                        // Maps the procedure's parameter names to values, so every key must match
                        // a parameter the procedure expects. Many entries are fixed empty strings
                        // or one constant resource value, not row data.
                        Dictionary<string, object> dic = new Dictionary<string, object>();
                        DataTable resultTable = new DataTable();
                        dic[StringResources.GetString(433458)] = TableList[i].ParentClass;
                        dic[StringResources.GetString(2491468)] = StringResources.GetString(433328);
                        dic[StringResources.GetString(158863)] = TableList[i].ClientName;
                        dic[StringResources.GetString(433501)] = TableList[i].ClientName;
                        dic[StringResources.GetString(433339)] = TableList[i].SeaNum;
                        dic[StringResources.GetString(187690)] = TableList[i].Nick;
                        dic[StringResources.GetString(187759)] = TableList[i].MobilePhone;
                        dic[StringResources.GetString(433529)] = string.Empty;
                        dic[StringResources.GetString(433546)] = TableList[i].Email;
                        dic[StringResources.GetString(433559)] = string.Empty;
                        dic[StringResources.GetString(2491481)] = string.Empty;
                        dic[StringResources.GetString(433605)] = StringResources.GetString(44250);
                        dic[StringResources.GetString(433624)] = StringResources.GetString(44250);
                        dic[StringResources.GetString(433643)] = TableList[i].Address;
                        // Calls ClientName.ToString(), so on this path ClientName must not be
                        // null.
                        dic[StringResources.GetString(2491496)] = SystemCommon.GetNameSpell(TableList[i].ClientName.ToString());
                        dic[StringResources.GetString(2491238)] = parentTypeId;
                        dic[StringResources.GetString(2491509)] = TableList[i].Zip;
                        dic[StringResources.GetString(2491526)] = string.Empty;
                        dic[StringResources.GetString(2491547)] = string.Empty;
                        string levelName = TableList[i].CustomerLevel;
                        // A level name that matches none of the known names yields the default
                        // code, not an error.
                        string levelCode = PriceLevelCode(levelName);
                        dic[StringResources.GetString(2491609)] = levelCode;
                        // A null or empty Remark is replaced by a resource default value.
                        dic[StringResources.GetString(2491626)] = (TableList[i].Remark != "" && TableList[i].Remark != null) ? TableList[i].Remark : StringResources.GetString(44241);
                        dic[StringResources.GetString(2491647)] = StringResources.GetString(44250);
                        dic[StringResources.GetString(2491662)] = StringResources.GetString(44250);
                        dic[StringResources.GetString(179193)] = StringResources.GetString(44250);
                        dic[StringResources.GetString(2491673)] = string.Empty;
                        dic[StringResources.GetString(433805)] = string.Empty;
                        dic[StringResources.GetString(434531)] = TableList[i].Contacts;
                        dic[StringResources.GetString(2491694)] = StringResources.GetString(44250);
                        dic[StringResources.GetString(2491711)] = string.Empty;
                        dic[StringResources.GetString(2491724)] = string.Empty;
                        dic[StringResources.GetString(433136)] = TableList[i].Telephone;
                        dic[StringResources.GetString(2491743)] = StringResources.GetString(44250);
                        dic[StringResources.GetString(2491764)] = string.Empty;
                        dic[StringResources.GetString(2491781)] = string.Empty;
                        dic[StringResources.GetString(2491798)] = string.Empty;
                        dic[StringResources.GetString(2491815)] = string.Empty;
                        dic[StringResources.GetString(2491832)] = string.Empty;
                        dic[StringResources.GetString(2491849)] = string.Empty;
                        dic[StringResources.GetString(2491866)] = string.Empty;
                        dic[StringResources.GetString(2491883)] = string.Empty;
                        dic[StringResources.GetString(2491900)] = StringResources.GetString(44250);
                        dic[StringResources.GetString(2491917)] = "";
                        dic[StringResources.GetString(2491936)] = StringResources.GetString(433292);
                        dic[StringResources.GetString(53283)] = "";
                        // resultTable is passed in and then replaced by the first table of the
                        // procedure's result set.
                        resultTable = PubConstant.hzsqlserversqlhelper(DBName).RunProcedure(StringResources.GetString(2491951), resultTable, dic).Tables[0];
                        string typeId = "";
                        // Any returned row counts as success. The TypeID is then read back by
                        // SeaNum and ClientName instead of being taken from the procedure's
                        // result.
                        if (resultTable.Rows.Count > 0)
                        {
                            DbHelperSQL helper = PubConstant.hzsqlserversqlhelper(DBName);
                            string typeIdSql = string.Concat(StringResources.GetString(434811), QuoteSafeText(TableList[i].SeaNum), StringResources.GetString(434894), QuoteSafeText(TableList[i].ClientName), StringResources.GetString(51021));
                            // The lookup result is turned into a string. An empty TypeID ends the
                            // whole batch with the failure message, just like an empty procedure
                            // result.
                            typeId = helper.GetSingle(typeIdSql, IntConstants.GetInt(124532)).ToString();
                            if (string.IsNullOrEmpty(typeId))
                            {
                                return StringResources.GetString(2495320);
                            }
                            // The parent flag and the cache are updated as soon as the record
                            // exists, before the row's own SQL text has run.
                            UpdateParentFlag(DBName, typeId, TableList[i].ParentClass);
                            SystemCommon.RefreshBtypeCache(DBName, typeId);
                        }
                        else
                        {
                            return StringResources.GetString(2495320);
                        }
                        GraspBaseData baseData = new GraspBaseData();
                        // newId keys every statement built below for this row.
                        int newId = baseData.GetNewID(DBName, EditionName, GraspBaseDataEnum.Btype, typeId);
                        StringBuilder sbSql = new StringBuilder();
                        // The first statement is filled with the range bounds, the current time
                        // and newId, in that argument order.
                        sbSql.Append(string.Format(StringResources.GetString(444191), QuoteSafeText(TableList[i].RangeStart), QuoteSafeText(TableList[i].RangeEnd), DateTime.Now.ToString(StringResources.GetString(102813)), newId));
                        // Whether a row already exists for newId picks one of two address
                        // templates. Their argument orders differ: newId is the sixth argument of
                        // the first and the first argument of the second. Each template's
                        // placeholders must match its own order.
                        if (PubConstant.hzsqlserversqlhelper(DBName).Query(StringResources.GetString(438924) + newId.ToString() + StringResources.GetString(50560)).Tables[0].Rows.Count > 0)
                        {
                            sbSql.Append(string.Format(StringResources.GetString(447353), QuoteSafeText(TableList[i].Province), QuoteSafeText(TableList[i].City), QuoteSafeText(TableList[i].Area), QuoteSafeText(TableList[i].Street), DateTime.Now.ToString(StringResources.GetString(102813)), newId, strDate));
                        }
                        else
                        {
                            sbSql.Append(string.Format(StringResources.GetString(2497491), newId, QuoteSafeText(TableList[i].Province), QuoteSafeText(TableList[i].City), QuoteSafeText(TableList[i].Area), QuoteSafeText(TableList[i].Street), DateTime.Now.ToString(StringResources.GetString(102813)), strDate));
                        }
                        sbSql.Append(string.Format(StringResources.GetString(445239), newId, DateTime.Now.ToString(StringResources.GetString(102813)), QuoteSafeText(TableList[i].ClientID)));
                        // The range statements are added only when both RangeStart and RangeEnd
                        // give non-empty text. The statement keyed by newId always comes before
                        // the formatted one.
                        if (!string.IsNullOrEmpty(TableList[i].RangeStart.ToString()) && !string.IsNullOrEmpty(TableList[i].RangeEnd.ToString()))
                        {
                            sbSql.Append(StringResources.GetString(437401) + newId.ToString() + StringResources.GetString(391758));
                            // This timestamp uses a different format resource from the other
                            // statements.
                            sbSql.Append(string.Format(StringResources.GetString(445983), newId, QuoteSafeText(TableList[i].RangeStart.ToString()), QuoteSafeText(TableList[i].RangeEnd.ToString()), DateTime.Now.ToString(StringResources.GetString(438462))));
                        }
                        sbSql.Append(string.Format(StringResources.GetString(446933), newId, QuoteSafeText(TableList[i].Memo)));
                        // SubmitBtype and SaveBtypeTag run before conn.Execute, so they take
                        // effect even if the SQL text then affects no rows.
                        SubmitAddOrEditBtype btype = new SubmitAddOrEditBtype();
                        btype.TypeId = typeId;
                        btype.Phone = TableList[i].MobilePhone;
                        btype.FullName = TableList[i].ClientName;
                        btype.Tags = TableList[i].Tags;
                        btype.TagName = TableList[i].TagName;
                        btype.OperateType = StringResources.GetString(44250);
                        btype.DBName = DBName;
                        btype.EditionName = EditionName;
                        SubmitBtype(btype);
                        SaveBtypeTag(DBName, StringResources.GetString(399625), TableList[i].TagName, TableList[i].ParentClass, typeId);
                        // The affected-row count of the whole combined text decides which outcome
                        // suffix this row gets. Both suffixes include SeaNumResult.
                        if (conn.Execute(sbSql.ToString()) > 0)
                        {
                            MergeResult = string.Concat(MergeResult, TableList[i].ClientName, StringResources.GetString(155777), SeaNumResult, StringResources.GetString(447323));
                        }
                        else
                        {
                            MergeResult = string.Concat(MergeResult, TableList[i].ClientName, StringResources.GetString(155777), SeaNumResult, StringResources.GetString(447338));
                        }
                    }
                    else
                    {
                        // The update path trusts the incoming TypeID as is. No duplicate-name
                        // check or serial check is made on this path.
                        string typeId = TableList[i].TypeID;
                        // CustomerLevel.ToString() requires CustomerLevel to be non-null here. The
                        // raw name is kept as levelName and then mapped to its code.
                        string levelCode = TableList[i].CustomerLevel.ToString();
                        string levelName = levelCode;
                        levelCode = PriceLevelCode(levelName);
                        GraspBaseData baseData = new GraspBaseData();
                        int newId = baseData.GetNewID(DBName, EditionName, GraspBaseDataEnum.Btype, typeId);
                        StringBuilder sbSql = new StringBuilder();
                        sbSql.Append(string.Format(StringResources.GetString(444191), QuoteSafeText(TableList[i].RangeStart), QuoteSafeText(TableList[i].RangeEnd), DateTime.Now.ToString(StringResources.GetString(102813)), newId));
                        if (PubConstant.hzsqlserversqlhelper(DBName).Query(StringResources.GetString(438924) + newId.ToString() + StringResources.GetString(50560)).Tables[0].Rows.Count > 0)
                        {
                            sbSql.Append(string.Format(StringResources.GetString(447353), QuoteSafeText(TableList[i].Province), QuoteSafeText(TableList[i].City), QuoteSafeText(TableList[i].Area), QuoteSafeText(TableList[i].Street), DateTime.Now.ToString(StringResources.GetString(102813)), newId, strDate));
                        }
                        else
                        {
                            // When no address row exists, this path uses a different template from
                            // the create path, though the argument order is the same.
                            sbSql.Append(string.Format(StringResources.GetString(448145), newId, QuoteSafeText(TableList[i].Province), QuoteSafeText(TableList[i].City), QuoteSafeText(TableList[i].Area), QuoteSafeText(TableList[i].Street), DateTime.Now.ToString(StringResources.GetString(102813)), strDate));
                        }
                        // Positions 0 to 10 must line up with the placeholders of the update
                        // template used below. Text fields have their quotes doubled, and a null
                        // field becomes an empty string.
                        object[] updateArgs = new object[11];
                        updateArgs[0] = TableList[i].ClientName == null ? "" : QuoteSafeText(TableList[i].ClientName.ToString());
                        updateArgs[1] = TableList[i].Contacts == null ? "" : QuoteSafeText(TableList[i].Contacts.ToString());
                        updateArgs[2] = TableList[i].Nick == null ? "" : QuoteSafeText(TableList[i].Nick.ToString());
                        updateArgs[3] = TableList[i].MobilePhone == null ? "" : QuoteSafeText(TableList[i].MobilePhone.ToString());
                        updateArgs[4] = TableList[i].Telephone == null ? "" : QuoteSafeText(TableList[i].Telephone.ToString());
                        updateArgs[5] = TableList[i].Email == null ? "" : QuoteSafeText(TableList[i].Email.ToString());
                        // A non-empty Remark is wrapped between two copies of a resource string. A
                        // null or empty Remark becomes a fixed resource value, so the template
                        // receives a complete fragment either way.
                        updateArgs[6] = (TableList[i].Remark != "" && TableList[i].Remark != null) ? StringResources.GetString(50560) + QuoteSafeText(TableList[i].Remark.ToString()) + StringResources.GetString(50560) : StringResources.GetString(44250);
                        updateArgs[7] = TableList[i].TypeID == null ? "" : QuoteSafeText(TableList[i].TypeID.ToString());
                        updateArgs[8] = TableList[i].Address == null ? "" : QuoteSafeText(TableList[i].Address.ToString());
                        // A level code is wrapped with a prefix resource. Since PriceLevelCode
                        // always returns its default at worst, this slot is empty only if that
                        // default resource is itself empty.
                        updateArgs[9] = !string.IsNullOrEmpty(levelCode) ? StringResources.GetString(2492687) + levelCode + StringResources.GetString(50560) : "";
                        updateArgs[10] = TableList[i].Website == null ? "" : QuoteSafeText(TableList[i].Website.ToString());
                        sbSql.Append(string.Format(StringResources.GetString(2498223), updateArgs));
                        sbSql.Append(string.Format(StringResources.GetString(446933), newId, QuoteSafeText(TableList[i].Memo)));
                        if (!string.IsNullOrEmpty(TableList[i].RangeStart.ToString()) && !string.IsNullOrEmpty(TableList[i].RangeEnd.ToString()))
                        {
                            sbSql.Append(StringResources.GetString(437401) + newId.ToString() + StringResources.GetString(391758));
                            // The formatted range statement here uses a different template from
                            // the one on the create path.
                            sbSql.Append(string.Format(StringResources.GetString(3781447), newId, QuoteSafeText(TableList[i].RangeStart.ToString()), QuoteSafeText(TableList[i].RangeEnd.ToString()), DateTime.Now.ToString(StringResources.GetString(438462))));
                        }
                        // On this path the cache is refreshed before the SQL text runs. On the
                        // create path the refresh follows the stored procedure.
                        SystemCommon.RefreshBtypeCache(DBName, typeId);
                        SubmitAddOrEditBtype btype = new SubmitAddOrEditBtype();
                        btype.TypeId = typeId;
                        btype.Phone = TableList[i].MobilePhone;
                        btype.FullName = TableList[i].ClientName;
                        btype.Tags = TableList[i].Tags;
                        btype.TagName = TableList[i].TagName;
                        // OperateType is the create-path marker value here. The create path sends
                        // the other constant.
                        btype.OperateType = StringResources.GetString(44253);
                        btype.DBName = DBName;
                        btype.EditionName = EditionName;
                        SubmitBtype(btype);
                        // The follow-up statement and UpdateClientRelation run only when the main
                        // text affected rows. The follow-up runs after the relation update, and
                        // its result is not checked.
                        if (conn.Execute(sbSql.ToString()) > 0)
                        {
                            MergeResult = MergeResult + TableList[i].ClientName + StringResources.GetString(449705);
                            // A fresh builder is used, so the follow-up statement does not re-run
                            // the row's main SQL.
                            sbSql = new StringBuilder();
                            sbSql.Append(string.Format(StringResources.GetString(449722), newId, DateTime.Now.ToString(StringResources.GetString(102813)), QuoteSafeText(TableList[i].ClientID)));
                            dbp.UpdateClientRelation(DBName, EditionName, TableList[i].ClientID.ToString(), newId.ToString());
                            conn.Execute(sbSql.ToString());
                        }
                        else
                        {
                            // A failed row still adds its name to the report, and processing moves
                            // on to the next row.
                            MergeResult = MergeResult + TableList[i].ClientName + StringResources.GetString(450548);
                        }
                    }
                }
            }
            // Reached only when every row has finished. An early return ends the method with a
            // single failure message instead.
            return MergeResult;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal in
        /// concatenated text. For example, O'Neil becomes O''Neil. Null stays null, which both
        /// concatenation and string.Format render as empty text.
        /// </summary>
        private static string QuoteSafeText(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }

        /// <summary>The stored code of a price level name; the default level for any other name.</summary>
        private static string PriceLevelCode(string levelName)
        {
            // The == comparison is ordinal and case-sensitive, and the first match wins. A name
            // that differs only in case or spacing from a known name falls through to the default
            // code.
            string levelCode;
            if (levelName == StringResources.GetString(337809))
            {
                levelCode = StringResources.GetString(152958);
            }
            else if (levelName == StringResources.GetString(432715))
            {
                levelCode = StringResources.GetString(152972);
            }
            else if (levelName == StringResources.GetString(432726))
            {
                levelCode = StringResources.GetString(46367);
            }
            else if (levelName == StringResources.GetString(432737))
            {
                levelCode = StringResources.GetString(152997);
            }
            else if (levelName == StringResources.GetString(432748))
            {
                levelCode = StringResources.GetString(46131);
            }
            else if (levelName == StringResources.GetString(432759))
            {
                levelCode = StringResources.GetString(432913);
            }
            else if (levelName == StringResources.GetString(432770))
            {
                levelCode = StringResources.GetString(432916);
            }
            else if (levelName == StringResources.GetString(432781))
            {
                levelCode = StringResources.GetString(46027);
            }
            else if (levelName == StringResources.GetString(432792))
            {
                levelCode = StringResources.GetString(46455);
            }
            else if (levelName == StringResources.GetString(432803))
            {
                levelCode = StringResources.GetString(432921);
            }
            else if (levelName == StringResources.GetString(2491554))
            {
                levelCode = StringResources.GetString(2050976);
            }
            else if (levelName == StringResources.GetString(2491565))
            {
                levelCode = StringResources.GetString(2050981);
            }
            else if (levelName == StringResources.GetString(2491576))
            {
                levelCode = StringResources.GetString(46419);
            }
            else if (levelName == StringResources.GetString(2491587))
            {
                levelCode = StringResources.GetString(46207);
            }
            else if (levelName == StringResources.GetString(2491598))
            {
                levelCode = StringResources.GetString(2050986);
            }
            else if (levelName == StringResources.GetString(432825))
            {
                levelCode = StringResources.GetString(2050991);
            }
            else if (levelName == StringResources.GetString(432814))
            {
                levelCode = StringResources.GetString(46077);
            }
            else
            {
                // Any name not listed above, including null, ends here with the default code.
                levelCode = StringResources.GetString(44253);
            }
            return levelCode;
        }
    }
}
