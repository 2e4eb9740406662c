/*
 * Builds and runs one multi-statement SQL query for a dispatch performance board, and returns one
 * page of its rows. A first, short-lived database context reads a single value, and that value
 * picks which of two SQL fragments is used. The model's work dates, sort choice and page numbers
 * are then turned into filter, ordering and row-range text. The chosen fragment, the linked
 * database name and a temp table name are spliced into eight sections that are appended to one
 * batch, followed by paging text. A second context runs the batch and splits its result tables
 * into a total row count and the returned page.
 */
using static Model.Web_Query;
using System;
using System.Linq;
using System.Text;
using System.Data.Odbc;
using System.Data;
using System.Web.Configuration;
using Singletons;
namespace DBUtility.WEBEditionName
{
    partial class ERPA8Top_98_3 : BaseWEBEditionName
    {

        #region 设备看板
        public override DataTable GetWltDataBoardByDispatchPerformance(GetWltDataBoardByDispatchPerformanceModel model, ref int total, string DBName, ref DataTable dataTable)
        {
            // The same null timeout is passed to both database calls, and it is reset before each
            // one.
            int? commandTimeout = null;
            DataTable data = new DataTable();
            string sql = string.Empty;
            // This array is replaced wholesale by the query result at the second database call, so
            // its initial size has no effect on the outcome.
            DataTable[] tables = new DataTable[IntConstants.GetInt(57912)];
            // Resolved once, then spliced as text into parts2 and parts6, four times in each.
            string linkDbName = LinkedDatabase.GetDatabaseName(this, DBName, StringResources.GetString(1410703));
            string dateWhere = string.Empty;
            string sqlStr = string.Empty;
            string workDateWhere = string.Empty;
            string extraWhere = string.Empty;
            string extraJoin = string.Empty;

            // This context is used only to read the one value that picks sqlStr, and the finally
            // block disposes it before the main query opens its own context.
            DbContext dbContext = new DbContext(ConnectionStringProvider.GetConnection(), DBName);
            try
            {
                // string.Format with an array of null arguments renders any numbered placeholder
                // in the template as empty text and collapses doubled braces.
                string paramSql = string.Format(StringResources.GetString(1505988), new object[IntConstants.GetInt(57916)]);
                commandTimeout = null;
                // The single string returned here is all the first context is used for, and it
                // decides which fragment becomes sqlStr, which later sits inside baseSql.
                string serviceValue = DapperExtensions.ExecuteSingle<string>(dbContext, StringResources.GetString(1506454), paramSql, null, null, commandTimeout, (CommandType)IntConstants.GetInt(57920));

                // The comparison is an exact ordinal string equality, so any value that does not
                // match it exactly selects the second fragment.
                if (serviceValue == StringResources.GetString(1506479))
                {
                    sqlStr = string.Format(StringResources.GetString(1506510), new object[IntConstants.GetInt(57924)]);
                }
                else
                {
                    sqlStr = string.Format(StringResources.GetString(1506533), new object[IntConstants.GetInt(57928)]);
                }
            }
            finally
            {
                if (dbContext != null)
                    dbContext.Dispose();
            }

            // A null date becomes empty text, and each single quote is doubled, the SQL escape for
            // a quote inside a string literal, so a'b becomes a''b before it is spliced in.
            string beginWorkDate = (model.BeginWorkDate ?? string.Empty).Replace("'", "''");
            string endWorkDate = (model.EndWorkDate ?? string.Empty).Replace("'", "''");
            // When the begin date is empty, the result rests only on one constant; otherwise the
            // end-date emptiness flag (1 if empty, 0 if set) is compared with another constant. If
            // the test fails, dateWhere and workDateWhere stay empty and add nothing to the
            // sections that splice them.
            if (string.IsNullOrEmpty(beginWorkDate) ? IntConstants.GetInt(57936) != 0 : (string.IsNullOrEmpty(endWorkDate) ? 1 : 0) == IntConstants.GetInt(57932))
            {
                // Fixed text, the begin date, fixed text, the end date and fixed text are joined,
                // then passed through Format with null arguments.
                string[] dateParts = new string[IntConstants.GetInt(57940)];
                dateParts[IntConstants.GetInt(57944)] = StringResources.GetString(1630395);
                dateParts[IntConstants.GetInt(57948)] = beginWorkDate;
                dateParts[IntConstants.GetInt(57952)] = StringResources.GetString(212666);
                dateParts[IntConstants.GetInt(57956)] = endWorkDate;
                dateParts[IntConstants.GetInt(57960)] = StringResources.GetString(50560);
                dateWhere = string.Concat(dateWhere, string.Format(string.Concat(dateParts), new object[IntConstants.GetInt(57964)]));

                // This is built from the same three fixed strings and the same dates as dateWhere,
                // so both hold identical text. dateWhere feeds parts1 to parts4, while
                // workDateWhere feeds parts5 to parts8.
                string[] workDateParts = new string[IntConstants.GetInt(57996)];
                workDateParts[IntConstants.GetInt(58000)] = StringResources.GetString(1630395);
                workDateParts[IntConstants.GetInt(58004)] = beginWorkDate;
                workDateParts[IntConstants.GetInt(58008)] = StringResources.GetString(212666);
                workDateParts[IntConstants.GetInt(58012)] = endWorkDate;
                workDateParts[IntConstants.GetInt(58016)] = StringResources.GetString(50560);
                workDateWhere = string.Format(string.Concat(workDateParts), new object[IntConstants.GetInt(58020)]);
            }

            //排序
            string orderField = StringResources.GetString(1509395);
            string orderType = string.Empty;
            // The block runs when the OrderBy-empty flag (1 or 0) equals a constant. Otherwise
            // orderType stays empty and orderField keeps its default, so the paging text gets the
            // field with no direction after it.
            if ((string.IsNullOrEmpty(model.OrderBy) ? 1 : 0) == IntConstants.GetInt(58024))
            {
                // Only an exact match on OrderType picks the first direction text; any other
                // value, null included, picks the other.
                orderType = (model.OrderType == StringResources.GetString(44250)) ? StringResources.GetString(1509419) : StringResources.GetString(1509412);
                string orderBy = model.OrderBy;
                // Each recognised OrderBy value maps to its own field text. The comparisons are
                // exact and case-sensitive, and the first match wins.
                if (orderBy == StringResources.GetString(1509428))
                    orderField = StringResources.GetString(1509552);
                else if (orderBy == StringResources.GetString(1509441))
                    orderField = StringResources.GetString(1509595);
                else if (orderBy == StringResources.GetString(1509454))
                    orderField = StringResources.GetString(1509638);
                else if (orderBy == StringResources.GetString(1509475))
                    orderField = StringResources.GetString(1509689);
                else if (orderBy == StringResources.GetString(1630506))
                    orderField = StringResources.GetString(1630523);
                else
                    orderField = StringResources.GetString(1509395);
            }

            // baseSql is the shared core reused by all eight sections: fixed text around extraJoin
            // twice and sqlStr once, then one Format pass with null arguments.
            string[] baseParts = new string[IntConstants.GetInt(58028)];
            baseParts[IntConstants.GetInt(58032)] = StringResources.GetString(1630570);
            baseParts[IntConstants.GetInt(58036)] = extraJoin;
            baseParts[IntConstants.GetInt(58040)] = StringResources.GetString(1630900);
            baseParts[IntConstants.GetInt(58044)] = sqlStr;
            baseParts[IntConstants.GetInt(58048)] = StringResources.GetString(1510494);
            baseParts[IntConstants.GetInt(58052)] = extraJoin;
            baseParts[IntConstants.GetInt(58056)] = StringResources.GetString(1510499);
            string baseSql = string.Format(string.Concat(baseParts), new object[IntConstants.GetInt(58060)]);

            // sql starts from a fixed header, and each later section is appended to it, so the
            // statements run in the order they are concatenated here.
            sql = string.Format(StringResources.GetString(1631196), new object[IntConstants.GetInt(58064)]);

            // Every section follows this pattern: fixed fragments alternate with baseSql, a filter
            // and names, and the joined text goes through Format with null arguments before being
            // appended.
            string[] parts1 = new string[IntConstants.GetInt(58068)];
            parts1[IntConstants.GetInt(58072)] = StringResources.GetString(1639340);
            parts1[IntConstants.GetInt(58076)] = baseSql;
            parts1[IntConstants.GetInt(58080)] = StringResources.GetString(1530813);
            parts1[IntConstants.GetInt(58084)] = dateWhere;
            parts1[IntConstants.GetInt(58088)] = StringResources.GetString(1531561);
            sql = string.Concat(sql, string.Format(string.Concat(parts1), new object[IntConstants.GetInt(58092)]));

            // This section, like parts6, inserts linkDbName four times between fixed fragments,
            // before baseSql and dateWhere.
            string[] parts2 = new string[IntConstants.GetInt(58096)];
            parts2[IntConstants.GetInt(58100)] = StringResources.GetString(1650934);
            parts2[IntConstants.GetInt(58104)] = linkDbName;
            parts2[IntConstants.GetInt(58108)] = StringResources.GetString(1651780);
            parts2[IntConstants.GetInt(58112)] = linkDbName;
            parts2[IntConstants.GetInt(58116)] = StringResources.GetString(1652326);
            parts2[IntConstants.GetInt(58120)] = linkDbName;
            parts2[IntConstants.GetInt(58124)] = StringResources.GetString(1560887);
            parts2[IntConstants.GetInt(58128)] = linkDbName;
            parts2[IntConstants.GetInt(58132)] = StringResources.GetString(1652592);
            parts2[IntConstants.GetInt(58136)] = baseSql;
            parts2[IntConstants.GetInt(58140)] = StringResources.GetString(1653158);
            parts2[IntConstants.GetInt(58144)] = dateWhere;
            parts2[IntConstants.GetInt(58148)] = StringResources.GetString(1653283);
            sql = string.Concat(sql, string.Format(string.Concat(parts2), new object[IntConstants.GetInt(58152)]));

            string[] parts3 = new string[IntConstants.GetInt(58156)];
            parts3[IntConstants.GetInt(58160)] = StringResources.GetString(1535833);
            parts3[IntConstants.GetInt(58164)] = baseSql;
            parts3[IntConstants.GetInt(58168)] = StringResources.GetString(1537077);
            parts3[IntConstants.GetInt(58172)] = dateWhere;
            parts3[IntConstants.GetInt(58176)] = StringResources.GetString(1537207);
            sql = string.Concat(sql, string.Format(string.Concat(parts3), new object[IntConstants.GetInt(58180)]));

            string[] parts4 = new string[IntConstants.GetInt(58184)];
            parts4[IntConstants.GetInt(58188)] = StringResources.GetString(1537579);
            parts4[IntConstants.GetInt(58192)] = baseSql;
            parts4[IntConstants.GetInt(58196)] = StringResources.GetString(1538065);
            parts4[IntConstants.GetInt(58200)] = dateWhere;
            parts4[IntConstants.GetInt(58204)] = StringResources.GetString(1538188);
            sql = string.Concat(sql, string.Format(string.Concat(parts4), new object[IntConstants.GetInt(58208)]));

            // One name is reused across parts5 to parts8, each of which inserts it two or three
            // times, so changing it here changes every statement that refers to it together.
            string tempTable = StringResources.GetString(1538384);

            // From this section on, the filter spliced in is workDateWhere rather than dateWhere.
            string[] parts5 = new string[IntConstants.GetInt(58212)];
            parts5[IntConstants.GetInt(58216)] = StringResources.GetString(1653493);
            parts5[IntConstants.GetInt(58220)] = tempTable;
            parts5[IntConstants.GetInt(58224)] = StringResources.GetString(1661387);
            parts5[IntConstants.GetInt(58228)] = baseSql;
            parts5[IntConstants.GetInt(58232)] = StringResources.GetString(1667679);
            parts5[IntConstants.GetInt(58236)] = workDateWhere;
            parts5[IntConstants.GetInt(58240)] = StringResources.GetString(1556621);
            parts5[IntConstants.GetInt(58244)] = tempTable;
            parts5[IntConstants.GetInt(58248)] = StringResources.GetString(1668649);
            parts5[IntConstants.GetInt(58252)] = tempTable;
            parts5[IntConstants.GetInt(58256)] = StringResources.GetString(1668768);
            sql = string.Concat(sql, string.Format(string.Concat(parts5), new object[IntConstants.GetInt(58260)]));

            string[] parts6 = new string[IntConstants.GetInt(58264)];
            parts6[IntConstants.GetInt(58268)] = StringResources.GetString(1669536);
            parts6[IntConstants.GetInt(58272)] = tempTable;
            parts6[IntConstants.GetInt(58276)] = StringResources.GetString(1671248);
            parts6[IntConstants.GetInt(58280)] = linkDbName;
            parts6[IntConstants.GetInt(58284)] = StringResources.GetString(1671826);
            parts6[IntConstants.GetInt(58288)] = linkDbName;
            parts6[IntConstants.GetInt(58292)] = StringResources.GetString(1672374);
            parts6[IntConstants.GetInt(58296)] = linkDbName;
            parts6[IntConstants.GetInt(58300)] = StringResources.GetString(1560887);
            parts6[IntConstants.GetInt(58304)] = linkDbName;
            parts6[IntConstants.GetInt(58308)] = StringResources.GetString(1561023);
            parts6[IntConstants.GetInt(58312)] = baseSql;
            parts6[IntConstants.GetInt(58316)] = StringResources.GetString(1561993);
            parts6[IntConstants.GetInt(58320)] = workDateWhere;
            parts6[IntConstants.GetInt(58324)] = StringResources.GetString(1556621);
            parts6[IntConstants.GetInt(58328)] = tempTable;
            parts6[IntConstants.GetInt(58332)] = StringResources.GetString(1562114);
            parts6[IntConstants.GetInt(58336)] = tempTable;
            parts6[IntConstants.GetInt(58340)] = StringResources.GetString(1672642);
            sql = string.Concat(sql, string.Format(string.Concat(parts6), new object[IntConstants.GetInt(58344)]));

            string[] parts7 = new string[IntConstants.GetInt(58348)];
            parts7[IntConstants.GetInt(58352)] = StringResources.GetString(1562507);
            parts7[IntConstants.GetInt(58356)] = tempTable;
            parts7[IntConstants.GetInt(58360)] = StringResources.GetString(1563359);
            parts7[IntConstants.GetInt(58364)] = baseSql;
            parts7[IntConstants.GetInt(58368)] = StringResources.GetString(1563833);
            parts7[IntConstants.GetInt(58372)] = workDateWhere;
            parts7[IntConstants.GetInt(58376)] = StringResources.GetString(1556621);
            parts7[IntConstants.GetInt(58380)] = tempTable;
            parts7[IntConstants.GetInt(58384)] = StringResources.GetString(1564243);
            sql = string.Concat(sql, string.Format(string.Concat(parts7), new object[IntConstants.GetInt(58388)]));

            string[] parts8 = new string[IntConstants.GetInt(58392)];
            parts8[IntConstants.GetInt(58396)] = StringResources.GetString(1564601);
            parts8[IntConstants.GetInt(58400)] = tempTable;
            parts8[IntConstants.GetInt(58404)] = StringResources.GetString(1564795);
            parts8[IntConstants.GetInt(58408)] = baseSql;
            parts8[IntConstants.GetInt(58412)] = StringResources.GetString(1565331);
            parts8[IntConstants.GetInt(58416)] = workDateWhere;
            parts8[IntConstants.GetInt(58420)] = StringResources.GetString(1565456);
            parts8[IntConstants.GetInt(58424)] = tempTable;
            parts8[IntConstants.GetInt(58428)] = StringResources.GetString(1565630);
            parts8[IntConstants.GetInt(58432)] = tempTable;
            sql = string.Concat(sql, string.Format(string.Concat(parts8), new object[IntConstants.GetInt(58436)]));

            //分页
            string pageSql = StringResources.GetString(1673114);
            // Five slots are filled: extraWhere twice, the sort text (orderField followed by
            // orderType), and a start and an end row bound.
            object[] pageArgs = new object[IntConstants.GetInt(58440)];
            pageArgs[IntConstants.GetInt(58444)] = extraWhere;
            pageArgs[IntConstants.GetInt(58448)] = string.Concat(orderField, orderType);
            pageArgs[IntConstants.GetInt(58452)] = extraWhere;
            // The end bound is PageIndex times PageSize, so page 3 of size 20 gives 60. The start
            // bound is PageIndex minus a constant, times PageSize, plus a constant. Both bounds
            // use unchecked int arithmetic on the model values.
            pageArgs[IntConstants.GetInt(58456)] = (model.PageIndex - IntConstants.GetInt(58460)) * model.PageSize + IntConstants.GetInt(58464);
            pageArgs[IntConstants.GetInt(58468)] = model.PageIndex * model.PageSize;
            // The text is formatted twice: first with pageArgs, then the result again with null
            // arguments. Braces in the first result are therefore read as format syntax a second
            // time.
            sql = string.Concat(sql, string.Format(string.Format(pageSql, pageArgs), new object[IntConstants.GetInt(58472)]));

            // This second context opens after the first has been disposed and runs the whole batch
            // in one call. The finally block disposes it even if the query or the parsing of total
            // throws.
            DbContext db = new DbContext(ConnectionStringProvider.GetConnection(), DBName);
            try
            {
                commandTimeout = null;
                // Each result set of the batch comes back as its own DataTable, replacing the
                // array created at the top.
                tables = ResultTables.Query(db, sql, null, null, commandTimeout, (CommandType)IntConstants.GetInt(58476));
                // The table count is compared with a constant. If the test fails, total keeps the
                // caller's value and data stays the empty table created at the top.
                if (tables.Count() > IntConstants.GetInt(58480))
                {
                    // The count is read from one cell through ToString and Convert.ToInt32. A
                    // DBNull cell gives empty text, which makes Convert.ToInt32 throw
                    // FormatException, and the exception leaves the method after db is disposed.
                    total = Convert.ToInt32(tables[IntConstants.GetInt(58484)].Rows[IntConstants.GetInt(58488)][IntConstants.GetInt(58492)].ToString());
                    // The returned page is another table, picked by index from the same result.
                    data = tables[IntConstants.GetInt(58496)];
                }
            }
            finally
            {
                if (db != null)
                    db.Dispose();
            }

            // This is either the chosen result table or the empty table, when the count test did
            // not pass.
            return data;
        }
        #endregion
    }
}
