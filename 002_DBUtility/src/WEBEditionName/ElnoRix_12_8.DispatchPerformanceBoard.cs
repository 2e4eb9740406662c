/*
 * Builds and runs a paged report query for one database, returning one page of rows and reporting
 * a total through the ref parameter. A first short query, read through its own DbContext, decides
 * which of two filter fragments to use. The method then assembles the main SQL from resource
 * fragments, the escaped work date range, a database name resolved through LinkedDatabase, an
 * ordering fragment chosen from a fixed set, and row bounds from the page settings. The text runs
 * in a second DbContext: the total is parsed from a cell of one result table, and an indexed table
 * is returned. Each context is disposed in a finally block.
 */
using Model;
using static Model.Web_Query;
using Singletons;
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace DBUtility.WEBEditionName
{
    /// <summary>
    /// 扩展类
    /// </summary>
    internal partial class ElnoRix_12_8 : BaseWEBEditionName
    {
        /// <summary>
        /// 查询 获取WLT数据看板 获取运力调度绩效
        /// </summary>
        /// <param name="model"></param>
        /// <param name="total"></param>
        /// <param name="DBName"></param>
        /// <param name="dataTable"></param>
        /// <returns></returns>        
        public override DataTable GetWltDataBoardByDispatchPerformance(GetWltDataBoardByDispatchPerformanceModel model,
            ref int total, string DBName, ref DataTable dataTable)
        {
            // Both query calls receive this null value as their timeout argument.
            int? timeout = null;
            // Returned as is when the query yields too few tables, so callers then get an empty
            // table with no columns rather than null.
            DataTable DTable = new DataTable();
            // The query call further down replaces the whole array with the tables it returns.
            DataTable[] dataTableArray = new DataTable[IntConstants.GetInt(158812)];
            string sql = string.Empty;
            // Resolved once and spliced four times into each of the second and sixth query parts,
            // so every one of those references uses the same name.
            string sFKName = LinkedDatabase.GetDatabaseName(this, DBName, StringResources.GetString(1410703));
            string str = string.Empty;
            string sGroupTitle = string.Empty;
            string sSortType = string.Empty;
            string sysValue = string.Empty;
            string where6 = string.Empty;
            string sCount1 = string.Empty;
            string sExtra = string.Empty;
            string sBrandType = string.Empty;
            // All three are assigned before use: where02 and where03 just below, and sDateWhere
            // from the date parts.
            string where02, where03, sDateWhere;

            // Used only to read the single setting value. It is disposed in the finally block
            // before the main query opens its own context.
            DbContext wms = new DbContext(ConnectionStringProvider.GetConnection(), DBName);
            try
            {
                // Formatting with a freshly allocated object array passes nulls, so any {n}
                // placeholder renders as empty text and doubled braces collapse to single ones. A
                // placeholder index beyond the array length throws FormatException. The same
                // pattern recurs throughout the method.
                string sCount = string.Format(StringResources.GetString(1505988), new object[IntConstants.GetInt(158816)]);
                timeout = null;
                // The scalar result decides which filter fragment goes into the date condition
                // built later.
                sysValue = DapperExtensions.ExecuteSingle<string>(wms, StringResources.GetString(1506454),
                    sCount, null, null, timeout, (CommandType)IntConstants.GetInt(158820));
                // A null result, or any value other than this resource string, takes the second
                // branch.
                if (sysValue == StringResources.GetString(1506479))
                {
                    // where6 is used only inside sDateWhere, so this choice reaches every query
                    // part that embeds the date condition.
                    where6 = string.Format(StringResources.GetString(5017513), new object[IntConstants.GetInt(158824)]);
                }
                else
                {
                    where6 = string.Format(StringResources.GetString(5017528), new object[IntConstants.GetInt(158828)]);
                }
            }
            finally
            {
                // Runs even if the scalar query throws, so the connection is released before the
                // exception propagates.
                if (wms != null) wms.Dispose();
            }

            // showFlag depends only on whether the two work dates are empty. With no begin date it
            // takes a constant value; otherwise it is 1 when the end date's emptiness, as 1 or 0,
            // equals another constant, and 0 when it does not.
            bool firstEmpty = string.IsNullOrEmpty(model.BeginWorkDate);
            int showFlag = firstEmpty
                ? IntConstants.GetInt(158836)
                : ((string.IsNullOrEmpty(model.EndWorkDate) ? 1 : 0) == IntConstants.GetInt(158832) ? 1 : 0);
            // When showFlag is zero, sGroupTitle, sSortType and sCount1 stay empty and add nothing
            // to the parts that embed them.
            if (showFlag != 0)
            {
                string[] groupParts = new string[IntConstants.GetInt(158840)];
                groupParts[IntConstants.GetInt(158844)] = StringResources.GetString(1630395);
                // Both dates pass through EscapeSqlLiteral because these caller-supplied values
                // are spliced directly into SQL text.
                groupParts[IntConstants.GetInt(158848)] = EscapeSqlLiteral(model.BeginWorkDate);
                groupParts[IntConstants.GetInt(158852)] = StringResources.GetString(212666);
                groupParts[IntConstants.GetInt(158856)] = EscapeSqlLiteral(model.EndWorkDate);
                groupParts[IntConstants.GetInt(158860)] = StringResources.GetString(50560);
                // sGroupTitle starts empty, so this concatenation just sets it. The next two
                // blocks fill the same five values, so sSortType and sCount1 end up with the same
                // text.
                sGroupTitle = string.Concat(sGroupTitle, string.Format(string.Concat(groupParts), new object[IntConstants.GetInt(158864)]));

                string[] sortParts = new string[IntConstants.GetInt(158868)];
                sortParts[IntConstants.GetInt(158872)] = StringResources.GetString(1630395);
                sortParts[IntConstants.GetInt(158876)] = EscapeSqlLiteral(model.BeginWorkDate);
                sortParts[IntConstants.GetInt(158880)] = StringResources.GetString(212666);
                sortParts[IntConstants.GetInt(158884)] = EscapeSqlLiteral(model.EndWorkDate);
                sortParts[IntConstants.GetInt(158888)] = StringResources.GetString(50560);
                sSortType = string.Concat(sSortType, string.Format(string.Concat(sortParts), new object[IntConstants.GetInt(158892)]));

                // sCount1 feeds parts five to eight, while sGroupTitle feeds parts one to four.
                string[] countParts = new string[IntConstants.GetInt(158896)];
                countParts[IntConstants.GetInt(158900)] = StringResources.GetString(1630395);
                countParts[IntConstants.GetInt(158904)] = EscapeSqlLiteral(model.BeginWorkDate);
                countParts[IntConstants.GetInt(158908)] = StringResources.GetString(212666);
                countParts[IntConstants.GetInt(158912)] = EscapeSqlLiteral(model.EndWorkDate);
                countParts[IntConstants.GetInt(158916)] = StringResources.GetString(50560);
                sCount1 = string.Format(string.Concat(countParts), new object[IntConstants.GetInt(158920)]);
            }

            // Default ordering fragment, kept whenever the OrderBy check below does not pass.
            where02 = StringResources.GetString(1509395);
            where03 = string.Empty;
            // The ordering fragments are replaced only when the emptiness flag of OrderBy equals
            // this constant.
            if ((string.IsNullOrEmpty(model.OrderBy) ? 1 : 0) == IntConstants.GetInt(158924))
            {
                // Any OrderType other than this one resource value selects the other direction
                // fragment, null included.
                where03 = (model.OrderType == StringResources.GetString(44250))
                    ? StringResources.GetString(1509419)
                    : StringResources.GetString(1509412);
                // model.OrderBy is only compared and never spliced into SQL. where02 always comes
                // from one of six resource strings, and an unrecognised value falls back to the
                // default in the else branch.
                string level = model.OrderBy;
                if (level == StringResources.GetString(1509428))
                {
                    where02 = StringResources.GetString(1509552);
                }
                else if (level == StringResources.GetString(1509441))
                {
                    where02 = StringResources.GetString(1509595);
                }
                else if (level == StringResources.GetString(1509454))
                {
                    where02 = StringResources.GetString(1509638);
                }
                else if (level == StringResources.GetString(1509475))
                {
                    where02 = StringResources.GetString(1509689);
                }
                else if (level == StringResources.GetString(1630506))
                {
                    where02 = StringResources.GetString(1630523);
                }
                else
                {
                    where02 = StringResources.GetString(1509395);
                }
            }

            // sBrandType stays empty, so its two slots add nothing and the condition is made only
            // of the fixed resources and where6.
            string[] dateParts = new string[IntConstants.GetInt(158928)];
            dateParts[IntConstants.GetInt(158932)] = StringResources.GetString(5108521);
            dateParts[IntConstants.GetInt(158936)] = sBrandType;
            dateParts[IntConstants.GetInt(158940)] = StringResources.GetString(3447485);
            dateParts[IntConstants.GetInt(158944)] = where6;
            dateParts[IntConstants.GetInt(158948)] = StringResources.GetString(5018403);
            dateParts[IntConstants.GetInt(158952)] = sBrandType;
            dateParts[IntConstants.GetInt(158956)] = StringResources.GetString(5018442);
            // sDateWhere is embedded in all eight query parts, so a change to where6 or to these
            // fragments alters each of them.
            sDateWhere = string.Format(string.Concat(dateParts), new object[IntConstants.GetInt(158960)]);

            // The base of the statement. Each part below is appended to it in turn, so the order
            // of these blocks is the order of the SQL text.
            sql = string.Format(StringResources.GetString(5108903), new object[IntConstants.GetInt(158964)]);

            // Parts one, three and four each combine fixed fragments with the date condition and
            // the group title.
            string[] part1 = new string[IntConstants.GetInt(158968)];
            part1[IntConstants.GetInt(158972)] = StringResources.GetString(5117051);
            part1[IntConstants.GetInt(158976)] = sDateWhere;
            part1[IntConstants.GetInt(158980)] = StringResources.GetString(5038922);
            part1[IntConstants.GetInt(158984)] = sGroupTitle;
            part1[IntConstants.GetInt(158988)] = StringResources.GetString(5039898);
            sql = string.Concat(sql, string.Format(string.Concat(part1), new object[IntConstants.GetInt(158992)]));

            // Part two also adds the resolved database name four times, alongside the date
            // condition and the group title.
            string[] part2 = new string[IntConstants.GetInt(158996)];
            part2[IntConstants.GetInt(159000)] = StringResources.GetString(1650934);
            part2[IntConstants.GetInt(159004)] = sFKName;
            part2[IntConstants.GetInt(159008)] = StringResources.GetString(5128647);
            part2[IntConstants.GetInt(159012)] = sFKName;
            part2[IntConstants.GetInt(159016)] = StringResources.GetString(1652326);
            part2[IntConstants.GetInt(159020)] = sFKName;
            part2[IntConstants.GetInt(159024)] = StringResources.GetString(1560887);
            part2[IntConstants.GetInt(159028)] = sFKName;
            part2[IntConstants.GetInt(159032)] = StringResources.GetString(1652592);
            part2[IntConstants.GetInt(159036)] = sDateWhere;
            part2[IntConstants.GetInt(159040)] = StringResources.GetString(1653158);
            part2[IntConstants.GetInt(159044)] = sGroupTitle;
            part2[IntConstants.GetInt(159048)] = StringResources.GetString(1653283);
            sql = string.Concat(sql, string.Format(string.Concat(part2), new object[IntConstants.GetInt(159052)]));

            string[] part3 = new string[IntConstants.GetInt(159056)];
            part3[IntConstants.GetInt(159060)] = StringResources.GetString(1535833);
            part3[IntConstants.GetInt(159064)] = sDateWhere;
            part3[IntConstants.GetInt(159068)] = StringResources.GetString(1537077);
            part3[IntConstants.GetInt(159072)] = sGroupTitle;
            part3[IntConstants.GetInt(159076)] = StringResources.GetString(1537207);
            sql = string.Concat(sql, string.Format(string.Concat(part3), new object[IntConstants.GetInt(159080)]));

            string[] part4 = new string[IntConstants.GetInt(159084)];
            part4[IntConstants.GetInt(159088)] = StringResources.GetString(1537579);
            part4[IntConstants.GetInt(159092)] = sDateWhere;
            part4[IntConstants.GetInt(159096)] = StringResources.GetString(1561993);
            part4[IntConstants.GetInt(159100)] = sGroupTitle;
            part4[IntConstants.GetInt(159104)] = StringResources.GetString(1538188);
            sql = string.Concat(sql, string.Format(string.Concat(part4), new object[IntConstants.GetInt(159108)]));

            // str is one fixed fragment reused in parts five to eight, several times in each.
            str = StringResources.GetString(1538384);
            // Parts five to eight embed sCount1 where the first four embed sGroupTitle.
            string[] part5 = new string[IntConstants.GetInt(159112)];
            part5[IntConstants.GetInt(159116)] = StringResources.GetString(5129195);
            part5[IntConstants.GetInt(159120)] = str;
            part5[IntConstants.GetInt(159124)] = StringResources.GetString(5137081);
            part5[IntConstants.GetInt(159128)] = sDateWhere;
            part5[IntConstants.GetInt(159132)] = StringResources.GetString(5143377);
            part5[IntConstants.GetInt(159136)] = sCount1;
            part5[IntConstants.GetInt(159140)] = StringResources.GetString(1556621);
            part5[IntConstants.GetInt(159144)] = str;
            part5[IntConstants.GetInt(159148)] = StringResources.GetString(1668649);
            part5[IntConstants.GetInt(159152)] = str;
            part5[IntConstants.GetInt(159156)] = StringResources.GetString(1668768);
            sql = string.Concat(sql, string.Format(string.Concat(part5), new object[IntConstants.GetInt(159160)]));

            // Part six is the largest. It repeats str, the resolved database name four times, the
            // date condition and sCount1.
            string[] part6 = new string[IntConstants.GetInt(159164)];
            part6[IntConstants.GetInt(159168)] = StringResources.GetString(3485581);
            part6[IntConstants.GetInt(159172)] = str;
            part6[IntConstants.GetInt(159176)] = StringResources.GetString(3487221);
            part6[IntConstants.GetInt(159180)] = sFKName;
            part6[IntConstants.GetInt(159184)] = StringResources.GetString(3487783);
            part6[IntConstants.GetInt(159188)] = sFKName;
            part6[IntConstants.GetInt(159192)] = StringResources.GetString(3488315);
            part6[IntConstants.GetInt(159196)] = sFKName;
            part6[IntConstants.GetInt(159200)] = StringResources.GetString(3488575);
            part6[IntConstants.GetInt(159204)] = sFKName;
            part6[IntConstants.GetInt(159208)] = StringResources.GetString(3488702);
            part6[IntConstants.GetInt(159212)] = sDateWhere;
            part6[IntConstants.GetInt(159216)] = StringResources.GetString(3489632);
            part6[IntConstants.GetInt(159220)] = sCount1;
            part6[IntConstants.GetInt(159224)] = StringResources.GetString(1556621);
            part6[IntConstants.GetInt(159228)] = str;
            part6[IntConstants.GetInt(159232)] = StringResources.GetString(3489745);
            part6[IntConstants.GetInt(159236)] = str;
            part6[IntConstants.GetInt(159240)] = StringResources.GetString(3489848);
            sql = string.Concat(sql, string.Format(string.Concat(part6), new object[IntConstants.GetInt(159244)]));

            string[] part7 = new string[IntConstants.GetInt(159248)];
            part7[IntConstants.GetInt(159252)] = StringResources.GetString(3490296);
            part7[IntConstants.GetInt(159256)] = str;
            part7[IntConstants.GetInt(159260)] = StringResources.GetString(3491120);
            part7[IntConstants.GetInt(159264)] = sDateWhere;
            part7[IntConstants.GetInt(159268)] = StringResources.GetString(3491578);
            part7[IntConstants.GetInt(159272)] = sCount1;
            part7[IntConstants.GetInt(159276)] = StringResources.GetString(1556621);
            part7[IntConstants.GetInt(159280)] = str;
            part7[IntConstants.GetInt(159284)] = StringResources.GetString(3491974);
            sql = string.Concat(sql, string.Format(string.Concat(part7), new object[IntConstants.GetInt(159288)]));

            string[] part8 = new string[IntConstants.GetInt(159292)];
            part8[IntConstants.GetInt(159296)] = StringResources.GetString(3492308);
            part8[IntConstants.GetInt(159300)] = str;
            part8[IntConstants.GetInt(159304)] = StringResources.GetString(3492494);
            part8[IntConstants.GetInt(159308)] = sDateWhere;
            part8[IntConstants.GetInt(159312)] = StringResources.GetString(5144697);
            part8[IntConstants.GetInt(159316)] = sCount1;
            part8[IntConstants.GetInt(159320)] = StringResources.GetString(3493123);
            part8[IntConstants.GetInt(159324)] = str;
            part8[IntConstants.GetInt(159328)] = StringResources.GetString(3493289);
            part8[IntConstants.GetInt(159332)] = str;
            sql = string.Concat(sql, string.Format(string.Concat(part8), new object[IntConstants.GetInt(159336)]));

            // 分页
            string pageFormat = StringResources.GetString(5144812);
            // The page format is filled with the combined ordering fragments, sExtra (empty here)
            // and the two row bounds.
            object[] pageArgs = new object[IntConstants.GetInt(159340)];
            pageArgs[IntConstants.GetInt(159344)] = sExtra;
            pageArgs[IntConstants.GetInt(159348)] = string.Concat(where02, where03);
            pageArgs[IntConstants.GetInt(159352)] = sExtra;
            // The lower row bound comes from PageIndex and PageSize adjusted by two constants. The
            // upper bound is PageIndex times PageSize, so PageIndex 3 with PageSize 20 gives 60.
            // Page values are not range-checked.
            pageArgs[IntConstants.GetInt(159356)] = (model.PageIndex - IntConstants.GetInt(159360)) * model.PageSize + IntConstants.GetInt(159364);
            pageArgs[IntConstants.GetInt(159368)] = model.PageIndex * model.PageSize;
            // Format runs twice here. A placeholder written with doubled braces in the page format
            // survives the first pass as {n}, and the second pass fills it with empty text.
            sql = string.Concat(sql, string.Format(string.Format(pageFormat, pageArgs), new object[IntConstants.GetInt(159372)]));

            // A new context for the main query; the first one is already disposed at this point.
            DbContext flz = new DbContext(ConnectionStringProvider.GetConnection(), DBName);
            try
            {
                timeout = null;
                // The statement may hold several result sets, and Query returns them as an array
                // of tables.
                dataTableArray = ResultTables.Query(flz, sql, null, null, timeout, (CommandType)IntConstants.GetInt(159376));
                // Guards the indexing below. With too few tables, total keeps the caller's value
                // and the empty DTable is returned.
                if (dataTableArray.Count() > IntConstants.GetInt(159380))
                {
                    // int.Parse throws if the cell text is not an integer. Reading a row or column
                    // the table lacks also throws. Either way, an unexpected result shape surfaces
                    // as an exception once the finally block has run.
                    total = int.Parse(dataTableArray[IntConstants.GetInt(159384)].Rows[IntConstants.GetInt(159388)][IntConstants.GetInt(159392)].ToString());
                    // The returned page comes from this indexed table, which may differ from the
                    // one that supplied the total.
                    DTable = dataTableArray[IntConstants.GetInt(159396)];
                }
            }
            finally
            {
                // Runs even when Query or the parse throws.
                if (flz != null) flz.Dispose();
            }
            // Either the queried page table or the empty table created at the start; never null.
            return DTable;
        }
    }
}
