/*
 * Reads a setting from the LMS database to choose an hourly source table, then builds filter, sort
 * and paging clauses from the request model. It joins these with resource-string fragments into
 * one multi-statement SQL batch and runs it on a second connection to the same database. The batch
 * is expected to return a total row count first and one page of rows second. The source-table
 * choice must come before the batch text is built, because every section of the batch embeds it.
 */
using Dapper;
using Model;
using static Model.Web_Query;
using Singletons;
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Runtime.Caching;
using System.Web;

namespace DBUtility.WEBEditionName
{
    internal partial class BTypeQuery : BaseWEBEditionName
    {
        #region 【新看板】乾貨看板-調度表現

        /// <summary>
        /// 查询乾貨看板-調度表現
        /// </summary>
        /// <param name="model">请求参数</param>
        /// <param name="total">数据条数</param>
        /// <param name="DBName">LMS数据库</param>
        /// <returns></returns>
        public override DataTable GetWltDataBoardByDispatchPerformance(GetWltDataBoardByDispatchPerformanceModel model, ref int total, string DBName, ref DataTable dataTable)
        {

            var result = new DataTable();
            var value = new DataTable[] { };
            string sql = string.Empty;
            string tablname = GetTableName(DBName, "s_EnergyFactor");
            string eletable = string.Empty;
            string wheres = string.Empty;
            string sstate = string.Empty;
            string STemptable = string.Empty;
            string wheres_1 = string.Empty;
            string Stempname = string.Empty;
            string stimetable = string.Empty;
            string sortField, sortOrder, Estemp;
            using (DbContext conn2 = DapperHelper.GetDbContext(Configs.GetConnectionString(Configs.LMSConnectionString), DBName))
            {
                string warn = string.Format(StringResources.GetString(1505988));

                // The single FieldValue read from m_LNF_EquipState decides the source table. Only
                // the exact string "128" selects h_Energy_1H; any other value, including a null
                // result, falls to the default branch.
                sstate = conn2.ExecuteSingle<string>("SELECT FieldValue  FROM  dbo.m_LNF_EquipState (NOLOCK) where FieldCode= @FieldCode and FuncNo=@FuncNo", warn, null, null, null, CommandType.Text);
                switch (sstate)
                {
                    case "128":
                        STemptable = "h_Energy_1H";
                       break;
                    default:
                        STemptable = "h_AlgorithmResults_1H";
                       break;
                }
            }

            #region WHERE查询条件
            // The filter is added only when both compare types are non-empty; if either is
            // missing, both WHERE fragments stay empty strings and the batch runs without this
            // filter.
            if (!string.IsNullOrEmpty(model.CompareType) && !string.IsNullOrEmpty(model.AnotherCompareType))
            {
                // Each single quote is doubled so the value stays inside a SQL string literal when
                // it is concatenated into the text; for example, A'B becomes A''B.
                string compareType = model.CompareType.Replace("'", "''");
                string anotherCompareType = model.AnotherCompareType.Replace("'", "''");
                wheres += string.Format(StringResources.GetString(1630395) + compareType + StringResources.GetString(212666) + anotherCompareType + StringResources.GetString(50560));
                // wheres_1 gets the same text as wheres. wheres goes into the batch sections built
                // before eletable is set, and wheres_1 into the sections that use eletable.
                wheres_1 = string.Format(StringResources.GetString(1630395) + compareType + StringResources.GetString(212666) + anotherCompareType + StringResources.GetString(50560));
            }
            #endregion

            // This default sort field is used when no SortName is given, and again when SortName
            // matches none of the known names below.
            sortField = StringResources.GetString(1509395);
            sortOrder = string.Empty;
            if (!string.IsNullOrEmpty(model.SortName))
            {
                // A sort direction is chosen only when SortName is present, so with no SortName
                // sortOrder stays empty and is appended to sortField as nothing.
                sortOrder = model.SortOrder == StringResources.GetString(44250) ? StringResources.GetString(1509419) : StringResources.GetString(1509412);
                string sortName = model.SortName;
                if (sortName == StringResources.GetString(1509428))
                {
                    sortField = StringResources.GetString(1509552);
                }
                else if (sortName == StringResources.GetString(1509441))
                {
                    sortField = StringResources.GetString(1509595);
                }
                else if (sortName == StringResources.GetString(1509454))
                {
                    sortField = StringResources.GetString(1509638);
                }
                else if (sortName == StringResources.GetString(1509475))
                {
                    sortField = StringResources.GetString(1509689);
                }
                else if (sortName == StringResources.GetString(1630506))
                {
                    sortField = StringResources.GetString(1630523);
                }
                else
                {
                    sortField = StringResources.GetString(1509395);
                }
            }

            // Estemp combines stimetable with the table chosen from the equipment-state setting.
            // It is spliced into every section of the batch below, so all sections read from the
            // same source.
            Estemp = string.Format(StringResources.GetString(3447165) + stimetable + StringResources.GetString(3447485) + STemptable + StringResources.GetString(1510494) + stimetable + StringResources.GetString(3372322));
            sql = string.Format(StringResources.GetString(3447793));
            sql += string.Format(StringResources.GetString(3455923) + Estemp + StringResources.GetString(3467517) + wheres + StringResources.GetString(3393342));
            sql += string.Format(StringResources.GetString(1650934) + tablname + StringResources.GetString(1651780) + tablname + StringResources.GetString(3468799) + tablname + StringResources.GetString(1560887) + tablname + StringResources.GetString(1652592) + Estemp + StringResources.GetString(1653158) + wheres + StringResources.GetString(1653283));
            sql += string.Format(StringResources.GetString(1535833) + Estemp + StringResources.GetString(3396366) + wheres + StringResources.GetString(1537207));
            sql += string.Format(StringResources.GetString(1537579) + Estemp + StringResources.GetString(1561993) + wheres + StringResources.GetString(1538188));
            // eletable is fixed here and repeated in each of the remaining sections, which also
            // take wheres_1 instead of wheres.
            eletable = StringResources.GetString(1538384);
            sql += string.Format(StringResources.GetString(3469067) + eletable + StringResources.GetString(3476969) + Estemp + StringResources.GetString(3483305) + wheres_1 + StringResources.GetString(1556621) + eletable + StringResources.GetString(1556706) + eletable + StringResources.GetString(3484809));
            sql += string.Format(StringResources.GetString(3485581) + eletable + StringResources.GetString(3487221) + tablname + StringResources.GetString(3487783) + tablname + StringResources.GetString(3488315) + tablname + StringResources.GetString(3488575) + tablname + StringResources.GetString(3488702) + Estemp + StringResources.GetString(3489632) + wheres_1 + StringResources.GetString(1556621) + eletable + StringResources.GetString(3489745) + eletable + StringResources.GetString(3489848));
            sql += string.Format(StringResources.GetString(3490296) + eletable + StringResources.GetString(3491120) + Estemp + StringResources.GetString(3491578) + wheres_1 + StringResources.GetString(1556621) + eletable + StringResources.GetString(3491974));
            sql += string.Format(StringResources.GetString(3492308) + eletable + StringResources.GetString(3492494) + Estemp + StringResources.GetString(3493006) + wheres_1 + StringResources.GetString(3493123) + eletable + StringResources.GetString(3493289) + eletable);
            // The paging window is 1-based and inclusive. For PageIndex 3 and PageSize 20 it
            // starts at (3-1)*20+1 = 41 and ends at 3*20 = 60.
            sql += string.Format(string.Format(StringResources.GetString(3493394), Stempname, sortField + sortOrder, Stempname, (model.PageIndex - 1) * model.PageSize + 1, model.PageIndex * model.PageSize));

            // The batch runs on a separate connection from the one that read the equipment-state
            // setting; both connections use the same LMS connection string and DBName.
            using (DbContext conn = DapperHelper.GetDbContext(Configs.GetConnectionString(Configs.LMSConnectionString), DBName))
            {
                // ExecuteDataTables returns one DataTable per result set produced by the batch.
                value = conn.ExecuteDataTables(sql, null, null, null, CommandType.Text);
                // Both tables are read only when at least two result sets come back. Otherwise
                // total keeps the caller's value and an empty DataTable is returned.
                if (value.Count() > 1)
                {
                    // The first cell of the first result set is read as the total row count used
                    // for paging.
                    total = Convert.ToInt32(value[0].Rows[0][0].ToString());
                    result = value[1];
                }
            }

            // Only the page of rows is returned; the count reaches the caller through the total
            // ref parameter.
            return result;

        }
        #endregion
    }
}
