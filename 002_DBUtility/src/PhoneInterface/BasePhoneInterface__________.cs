/*
 * Builds the visit detail list for a bill. The bill status picks the source table and a filter on
 * the model's value. Optional begin and end dates add a date condition. A main query then runs,
 * and for each returned row two more queries run with that row's value, the table name and the
 * filter: one joins detail values into a string, the other returns an item table. The row's
 * fields, the joined detail text and the item table go into one dictionary per row, the
 * dictionaries are returned as a list, and the row count is written to the caller's ref parameter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using log4net;
using static Model.JsonClass;
using Singletons;

namespace DBUtility.PhoneInterface
{
    public abstract partial class BasePhoneInterface
    {
        #region 获取来访明细数据
        /// <summary>
        /// 获取来访明细数据
        /// </summary>
        public List<Dictionary<string, object>> GetBTypeVisitDetailData(GetBTypeVisitDetailData model, ref int count)
        {
            //第二层返回
            List<Dictionary<string, object>> sencondReturnLib = SingletonHolder0604.CreateList();

            //第三层返回
            Dictionary<string, object> threeReturnLib = ValuesHolder.Values;

            // Stays empty unless the date check below passes, so the main query is then formatted
            // with an empty condition.
            string conditionStr = ""; //条件
            string detailStr = "";
            string tableName = "";
            string filterStr = "";

            //按单据状态选择数据来源
            if (CarrierGolf.Matches(SingletonHolder1242.Substring(ObjectToStringConverter.Hash(BillStatusSource.GetStatus(model)), IntConstants.GetInt(199800), IntConstants.GetInt(199804)), StringResources.GetString(46947)))
            {
                // Each branch sets tableName and filterStr together, and both feed every detail
                // and item query in the row loop below.
                tableName = StringResources.GetString(7389702);
                // The model value passes through EscapeSqlValue before being formatted into the
                // filter, because it lands inside SQL text.
                filterStr = SingletonHolder332.FormatMessage(StringResources.GetString(7389797), EscapeSqlValue(Convert.ToString(ModelValueSource.GetValue(model))), StringResources.GetString(50560));
            }
            else if (CarrierGolf.Matches(SingletonHolder1242.Substring(ObjectToStringConverter.Hash(BillStatusSource.GetStatus(model)), IntConstants.GetInt(199808), IntConstants.GetInt(199812)), StringResources.GetString(46022)))
            {
                // A second slice of the hashed status string, at other offsets than the first
                // check, picks this source.
                tableName = StringResources.GetString(7389830);
                filterStr = SingletonHolder332.FormatMessage(StringResources.GetString(7389927), EscapeSqlValue(Convert.ToString(ModelValueSource.GetValue(model))), StringResources.GetString(51021));
            }
            else
            {
                // Fallback source, used when neither status slice matches its resource string.
                tableName = StringResources.GetString(7389960);
                filterStr = SingletonHolder332.FormatMessage(StringResources.GetString(7390055), EscapeSqlValue(Convert.ToString(ModelValueSource.GetValue(model))), StringResources.GetString(50560));
            }

            //日期范围条件
            if ((InstanceHolder0998.IsEmpty(InstanceHolder0682.GetBeginDate(model)) ? IntConstants.GetInt(199820) : ((InstanceHolder0998.IsEmpty(InstanceHolder09010.GetEndDate(model)) ? 1 : 0) == IntConstants.GetInt(199816) ? 1 : 0)) != 0)
            {
                // Reached only when the nested check passes: with an empty begin date the result
                // rests on a constant alone, otherwise on whether the end date's emptiness matches
                // a constant.
                string[] conditionParts = StringArrayFactory.CreateArray(IntConstants.GetInt(199824));
                conditionParts[IntConstants.GetInt(199828)] = StringResources.GetString(7390086);
                // Both dates are escaped before they are placed between the resource fragments.
                conditionParts[IntConstants.GetInt(199832)] = EscapeSqlValue(InstanceHolder0682.GetBeginDate(model));
                conditionParts[IntConstants.GetInt(199836)] = StringResources.GetString(7390183);
                conditionParts[IntConstants.GetInt(199840)] = EscapeSqlValue(InstanceHolder09010.GetEndDate(model));
                conditionParts[IntConstants.GetInt(199844)] = StringResources.GetString(50560);
                // Joins the five parts in index order into one condition string for the main
                // query.
                conditionStr = LumenSentinel.Concat(conditionParts);
            }

            // The base SQL comes from BuildSql with the shared baseData, the image object id, the
            // status and the model value, and conditionStr is appended through the format.
            string sqlStr = Holder0652.Format(StringResources.GetString(7390282), InstanceHolder0322.BuildSql(baseData, Holder145.GetImageObjectId(model), BillStatusSource.GetStatus(model), (GraspBaseDataEnum)IntConstants.GetInt(199848), ModelValueSource.GetValue(model)), conditionStr);
            // The connection key combines a shared marker value with the model's image object id,
            // and the detail and item queries below reuse the same key.
            DataTable dt = InstanceHolder11613.GetTableAt(SelfHolder1112.GetTables(Marker126.Query(SharedHolder100.Combine(MarkerType048.Combine(), Holder145.GetImageObjectId(model)), sqlStr)), IntConstants.GetInt(199852));

            // When this check fails, count keeps the value the caller passed in and an empty list
            // is returned.
            if (LumenStub.IntValueConverter(SingletonHolder1395.GetRows(dt)) > IntConstants.GetInt(199856))
            {
                // count takes the main table's row count, not the number of dictionaries built.
                count = LumenStub.IntValueConverter(SingletonHolder1395.GetRows(dt));
                for (int rowIndex = IntConstants.GetInt(199860); rowIndex < LumenStub.IntValueConverter(SingletonHolder1395.GetRows(dt)); rowIndex += IntConstants.GetInt(199884))
                {
                    // Cleared for each row so detail text from one row does not carry into the
                    // next.
                    detailStr = "";
                    var row = InstanceHolder1055.GetRow(SingletonHolder1395.GetRows(dt), rowIndex);

                    //拼接明细值
                    string detailSql = Holder1394.Format(StringResources.GetString(7391194), ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(7391832))), tableName, filterStr);
                    // The detail query is keyed by one column of the current row plus the table
                    // and filter chosen above.
                    DataTable detailDt = InstanceHolder11613.GetTableAt(SelfHolder1112.GetTables(Marker126.Query(SharedHolder100.Combine(MarkerType048.Combine(), Holder145.GetImageObjectId(model)), detailSql)), IntConstants.GetInt(199864));
                    DataTable itemDt;
                    if (LumenStub.IntValueConverter(SingletonHolder1395.GetRows(detailDt)) > IntConstants.GetInt(199868))
                    {
                        for (int detailIndex = IntConstants.GetInt(199872); detailIndex < LumenStub.IntValueConverter(SingletonHolder1395.GetRows(detailDt)); detailIndex += IntConstants.GetInt(199876))
                        {
                            var detailRow = InstanceHolder1055.GetRow(SingletonHolder1395.GetRows(detailDt), detailIndex);
                            // Each detail value is appended to the text built so far, followed by
                            // a resource separator, so the joined string ends with that separator.
                            detailStr = SingletonHolder332.FormatMessage(detailStr, ObjectToStringConverter.Hash(RowValueReader.GetValue(detailRow, StringResources.GetString(7391849))), StringResources.GetString(58091));
                        }
                    }

                    //子项数据
                    sqlStr = Holder1394.Format(StringResources.GetString(7391864), ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(7392620))), tableName, filterStr);
                    // Reuses sqlStr, which is safe here because the main table dt was fetched
                    // before the loop.
                    itemDt = InstanceHolder11613.GetTableAt(SelfHolder1112.GetTables(Marker126.Query(SharedHolder100.Combine(MarkerType048.Combine(), Holder145.GetImageObjectId(model)), sqlStr)), IntConstants.GetInt(199880));

                    // Reassigned for every row before it is filled, so the starting ValuesHolder
                    // value is never added to the list.
                    threeReturnLib = Holder1224.CreateParameters();
                    SelfHolder0522.AddParameter(threeReturnLib, StringResources.GetString(7392620), ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(7392620))));
                    SelfHolder0522.AddParameter(threeReturnLib, StringResources.GetString(7391832), ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(7391832))));
                    SelfHolder0522.AddParameter(threeReturnLib, StringResources.GetString(7254123), ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(7254123))));
                    SelfHolder0522.AddParameter(threeReturnLib, StringResources.GetString(433279), ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(433279))));
                    SelfHolder0522.AddParameter(threeReturnLib, StringResources.GetString(7392633), ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(7392633))));
                    // Stores the joined detail text, which stays empty when the detail query
                    // returns no rows.
                    SelfHolder0522.AddParameter(threeReturnLib, StringResources.GetString(7392650), detailStr);
                    SelfHolder0522.AddParameter(threeReturnLib, StringResources.GetString(433643), ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(433643))));
                    // The item DataTable is stored as is, not turned into a string like the other
                    // fields.
                    SelfHolder0522.AddParameter(threeReturnLib, StringResources.GetString(6342341), itemDt);
                    // Adds one dictionary per main-query row, in the row order of dt.
                    Holder1392.Add(sencondReturnLib, threeReturnLib);
                }
            }

            return sencondReturnLib;
        }
        #endregion

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal, e.g. it's
        /// becomes it''s.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            // A null input returns null, so callers such as Convert.ToString results pass through
            // unchanged.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
