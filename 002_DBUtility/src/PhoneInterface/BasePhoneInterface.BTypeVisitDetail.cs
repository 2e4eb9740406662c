/*
 * Builds a list of visit-detail records for one BType from the database named by model.DbName. A
 * main query, optionally narrowed by a date condition, returns one row per record. For each row,
 * two more queries run against a table and filter picked from EditionName: one result is joined
 * into a detail string, the other is returned whole as a DataTable. Each row becomes a dictionary
 * of its columns plus those two results.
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
            List<Dictionary<string, object>> sencondReturnLib = new System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, object>>();

            //第三层返回
            Dictionary<string, object> threeReturnLib = ValuesHolder.Values;

            string conditionStr = ""; //条件
            string detailStr = "";
            string tableName = "";
            string filterStr = "";

            //按单据状态选择数据来源
            if (model.EditionName.ToString().Substring(IntConstants.GetInt(199800), IntConstants.GetInt(199804)) == StringResources.GetString(46947))
            {
                tableName = StringResources.GetString(7389702);
                // filterStr puts the escaped BTypeID between two fixed fragments and is reused
                // unchanged in every per-row query.
                filterStr = string.Concat(StringResources.GetString(7389797), EscapeSqlValue(Convert.ToString(model.BTypeID)), StringResources.GetString(50560));
            }
            else if (model.EditionName.ToString().Substring(IntConstants.GetInt(199808), IntConstants.GetInt(199812)) == StringResources.GetString(46022))
            {
                tableName = StringResources.GetString(7389830);
                filterStr = string.Concat(StringResources.GetString(7389927), EscapeSqlValue(Convert.ToString(model.BTypeID)), StringResources.GetString(51021));
            }
            else
            {
                tableName = StringResources.GetString(7389960);
                filterStr = string.Concat(StringResources.GetString(7390055), EscapeSqlValue(Convert.ToString(model.BTypeID)), StringResources.GetString(50560));
            }

            //日期范围条件
            if ((string.IsNullOrEmpty(model.BeginDate) ? IntConstants.GetInt(199820) : ((string.IsNullOrEmpty(model.EndDate) ? 1 : 0) == IntConstants.GetInt(199816) ? 1 : 0)) != 0)
            {
                // The pieces are joined in array order, so the index constants fix where each
                // fragment and date lands.
                string[] conditionParts = new string[IntConstants.GetInt(199824)];
                conditionParts[IntConstants.GetInt(199828)] = StringResources.GetString(7390086);
                conditionParts[IntConstants.GetInt(199832)] = EscapeSqlValue(model.BeginDate);
                conditionParts[IntConstants.GetInt(199836)] = StringResources.GetString(7390183);
                conditionParts[IntConstants.GetInt(199840)] = EscapeSqlValue(model.EndDate);
                conditionParts[IntConstants.GetInt(199844)] = StringResources.GetString(50560);
                conditionStr = string.Concat(conditionParts);
            }

            // Slot 0 takes the ID that GraspBaseDataID returns for this BTypeID, and slot 1 takes
            // the date condition.
            string sqlStr = string.Format(StringResources.GetString(7390282), baseData.GraspBaseDataID(model.DbName, model.EditionName, (GraspBaseDataEnum)IntConstants.GetInt(199848), model.BTypeID), conditionStr);
            DataTable dt = DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), model.DbName), sqlStr).Tables[IntConstants.GetInt(199852)];

            if (dt.Rows.Count > IntConstants.GetInt(199856))
            {
                count = dt.Rows.Count;
                // Each main row costs two more round trips, so n rows issue 2n+1 queries in total.
                for (int rowIndex = IntConstants.GetInt(199860); rowIndex < dt.Rows.Count; rowIndex += IntConstants.GetInt(199884))
                {
                    // Reset for each row so that the previous row's details don't carry over.
                    detailStr = "";
                    var row = dt.Rows[rowIndex];

                    //拼接明细值
                    string detailSql = string.Format(StringResources.GetString(7391194), row[StringResources.GetString(7391832)].ToString(), tableName, filterStr);
                    DataTable detailDt = DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), model.DbName), detailSql).Tables[IntConstants.GetInt(199864)];
                    DataTable itemDt;
                    if (detailDt.Rows.Count > IntConstants.GetInt(199868))
                    {
                        for (int detailIndex = IntConstants.GetInt(199872); detailIndex < detailDt.Rows.Count; detailIndex += IntConstants.GetInt(199876))
                        {
                            var detailRow = detailDt.Rows[detailIndex];
                            // Every value gets a separator after it, so values a and b give "a",
                            // sep, "b", sep, and the trailing separator stays.
                            detailStr = string.Concat(detailStr, detailRow[StringResources.GetString(7391849)].ToString(), StringResources.GetString(58091));
                        }
                    }

                    //子项数据
                    sqlStr = string.Format(StringResources.GetString(7391864), row[StringResources.GetString(7392620)].ToString(), tableName, filterStr);
                    itemDt = DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), model.DbName), sqlStr).Tables[IntConstants.GetInt(199880)];

                    // A fresh dictionary for each row, so entries in the returned list share no
                    // state.
                    threeReturnLib = new Dictionary<string, object>();
                    threeReturnLib.Add(StringResources.GetString(7392620), row[StringResources.GetString(7392620)].ToString());
                    threeReturnLib.Add(StringResources.GetString(7391832), row[StringResources.GetString(7391832)].ToString());
                    threeReturnLib.Add(StringResources.GetString(7254123), row[StringResources.GetString(7254123)].ToString());
                    threeReturnLib.Add(StringResources.GetString(433279), row[StringResources.GetString(433279)].ToString());
                    threeReturnLib.Add(StringResources.GetString(7392633), row[StringResources.GetString(7392633)].ToString());
                    threeReturnLib.Add(StringResources.GetString(7392650), detailStr);
                    threeReturnLib.Add(StringResources.GetString(433643), row[StringResources.GetString(433643)].ToString());
                    // The item rows are stored as the DataTable itself, not turned into text like
                    // the other values.
                    threeReturnLib.Add(StringResources.GetString(6342341), itemDt);
                    sencondReturnLib.Add(threeReturnLib);
                }
            }

            return sencondReturnLib;
        }
        #endregion

        /// <summary>
        /// Doubles each single quote, so a'b becomes a''b; null stays null, which string.Concat
        /// treats as empty.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
