/*
 * Loads everything needed to show one display agreement. It builds one SQL text from resource
 * fragments interleaved with the two bill IDs, runs it once through ResultTables.Query, and maps
 * the returned result sets into a dictionary of named entries. Several result sets are then
 * enriched row by row: a DataTable-typed column is added and filled by a further query on the same
 * DbContext, so the caller receives nested tables. One branch also calls
 * GetDisCommPlanUnitQtyConform with a counter passed by ref and copies its value into each row.
 * EscapeSqlLiteral prepares every value spliced into SQL, and the context is disposed after the
 * last query.
 */
using System;
using System.Collections.Generic;
using System.Data; // DataRow, DataColumn
using System.Linq; // Enumerable
using static Model.Web_Query;
using Singletons;

namespace DBUtility.WEBEditionName
{
    internal partial class ERPA8Top_98_3 : BaseWEBEditionName
    {
        /// <summary>
        /// Returns a dictionary whose keys are all added up front. Each placeholder is replaced
        /// only when the matching result set has rows, so callers can read every key without
        /// checking that it exists. Query exceptions are not caught here; they reach the caller
        /// after the finally block disposes the context.
        /// </summary>
        public override Dictionary<string, object> GetCommodityDisplayAgreementData(string AgreementBillID, string DisplayBillID, string DBName)
        {
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            DispatchBillPubClass dispatchBillPubClass = new DispatchBillPubClass();

            // Empty anonymous objects stand in for the model entry and the two AgreementPart
            // entries, and empty DataTables stand in for the table entries, so a missing result
            // set still yields a value of the expected shape.
            dictionary.Add(StringResources.GetString(1845510), new { });
            dictionary.Add(StringResources.GetString(1845559), new DataTable());
            dictionary.Add(StringResources.GetString(1845600), new DataTable());
            dictionary.Add(StringResources.GetString(1845651), new DataTable());
            dictionary.Add(StringResources.GetString(1845714), new DataTable());
            dictionary.Add(StringResources.GetString(1845765), new DataTable());
            dictionary.Add(StringResources.GetString(1845830), new { });
            dictionary.Add(StringResources.GetString(1845869), new { });

            string text = string.Empty;
            string text2 = string.Empty;
            // num is handed by ref to GetDisCommPlanUnitQtyConform and is not reset between rows,
            // so each call starts from whatever value the previous row's call left.
            int num = IntConstants.GetInt(60776);

            // This array is replaced by the result of ResultTables.Query before it is read.
            DataTable[] dataTables = new DataTable[IntConstants.GetInt(60780)];

            // One context serves the batch query and every per-row follow-up query. It must stay
            // open until the loops below finish, which is why disposal sits in the finally block.
            DbContext dbContext = new DbContext(ConnectionStringProvider.GetConnection(), DBName);

            try
            {
                // The SQL text is assembled by writing resource fragments and escaped IDs into
                // slots and concatenating them in array order. Each ID slot holds either
                // DisplayBillID or AgreementBillID, so swapping one changes which bill the
                // surrounding fragment filters on.
                string[] sqlParams = new string[IntConstants.GetInt(60784)];
                sqlParams[IntConstants.GetInt(60788)] = StringResources.GetString(1845916);
                sqlParams[IntConstants.GetInt(60792)] = EscapeSqlLiteral(DisplayBillID);
                sqlParams[IntConstants.GetInt(60796)] = StringResources.GetString(1846530);
                sqlParams[IntConstants.GetInt(60800)] = EscapeSqlLiteral(AgreementBillID);
                sqlParams[IntConstants.GetInt(60804)] = StringResources.GetString(1848176);
                sqlParams[IntConstants.GetInt(60808)] = EscapeSqlLiteral(DisplayBillID);
                sqlParams[IntConstants.GetInt(60812)] = StringResources.GetString(1848231);
                sqlParams[IntConstants.GetInt(60816)] = EscapeSqlLiteral(AgreementBillID);
                sqlParams[IntConstants.GetInt(60820)] = StringResources.GetString(1849059);
                sqlParams[IntConstants.GetInt(60824)] = EscapeSqlLiteral(DisplayBillID);
                sqlParams[IntConstants.GetInt(60828)] = StringResources.GetString(1850397);
                sqlParams[IntConstants.GetInt(60832)] = EscapeSqlLiteral(DisplayBillID);
                sqlParams[IntConstants.GetInt(60836)] = StringResources.GetString(1851497);
                sqlParams[IntConstants.GetInt(60840)] = EscapeSqlLiteral(AgreementBillID);
                sqlParams[IntConstants.GetInt(60844)] = StringResources.GetString(1852165);
                sqlParams[IntConstants.GetInt(60848)] = EscapeSqlLiteral(DisplayBillID);
                sqlParams[IntConstants.GetInt(60852)] = StringResources.GetString(1852925);
                sqlParams[IntConstants.GetInt(60856)] = EscapeSqlLiteral(AgreementBillID);
                sqlParams[IntConstants.GetInt(60860)] = StringResources.GetString(1857469);
                sqlParams[IntConstants.GetInt(60864)] = EscapeSqlLiteral(AgreementBillID);
                sqlParams[IntConstants.GetInt(60868)] = StringResources.GetString(1858797);
                sqlParams[IntConstants.GetInt(60872)] = EscapeSqlLiteral(AgreementBillID);
                sqlParams[IntConstants.GetInt(60876)] = StringResources.GetString(1859327);
                sqlParams[IntConstants.GetInt(60880)] = EscapeSqlLiteral(DisplayBillID);
                sqlParams[IntConstants.GetInt(60884)] = StringResources.GetString(1859855);
                sqlParams[IntConstants.GetInt(60888)] = EscapeSqlLiteral(DisplayBillID);
                sqlParams[IntConstants.GetInt(60892)] = StringResources.GetString(1862423);
                sqlParams[IntConstants.GetInt(60896)] = EscapeSqlLiteral(AgreementBillID);
                sqlParams[IntConstants.GetInt(60900)] = StringResources.GetString(1863027);
                sqlParams[IntConstants.GetInt(60904)] = EscapeSqlLiteral(AgreementBillID);
                sqlParams[IntConstants.GetInt(60908)] = StringResources.GetString(1864203);
                sqlParams[IntConstants.GetInt(60912)] = EscapeSqlLiteral(AgreementBillID);
                sqlParams[IntConstants.GetInt(60916)] = StringResources.GetString(1866263);
                sqlParams[IntConstants.GetInt(60920)] = EscapeSqlLiteral(AgreementBillID);
                sqlParams[IntConstants.GetInt(60924)] = StringResources.GetString(1867937);
                sqlParams[IntConstants.GetInt(60928)] = EscapeSqlLiteral(DisplayBillID);
                sqlParams[IntConstants.GetInt(60932)] = StringResources.GetString(1867980);
                sqlParams[IntConstants.GetInt(60936)] = EscapeSqlLiteral(AgreementBillID);
                sqlParams[IntConstants.GetInt(60940)] = StringResources.GetString(1870044);
                sqlParams[IntConstants.GetInt(60944)] = EscapeSqlLiteral(AgreementBillID);
                sqlParams[IntConstants.GetInt(60948)] = StringResources.GetString(1872336);

                // The joined text goes through composite formatting once more, with an argument
                // array whose elements are all null. It is then run as a single command, and its
                // result sets come back as the dataTables array.
                text = string.Format(string.Concat(sqlParams), new object[IntConstants.GetInt(60952)]);
                dataTables = ResultTables.Query(dbContext, text, null, null, null, CommandType.Text);

                // Nothing below runs unless the number of returned result sets exceeds the
                // threshold. Otherwise every entry keeps its placeholder.
                if (dataTables.Count() > IntConstants.GetInt(60960))
                {
                    if (dataTables[IntConstants.GetInt(60964)].Rows.Count > IntConstants.GetInt(60968))
                    {
                        // GetModelFromDB maps the table to DisplayAgreementBillDataModel objects
                        // and only the first is kept. FirstOrDefault yields null if the mapping
                        // returns none.
                        dictionary[StringResources.GetString(1845510)] = dispatchBillPubClass.GetModelFromDB<DisplayAgreementBillDataModel>(dataTables[IntConstants.GetInt(60972)]).FirstOrDefault();
                    }
                    if (dataTables[IntConstants.GetInt(60976)].Rows.Count > IntConstants.GetInt(60980))
                    {
                        dictionary[StringResources.GetString(1845600)] = dataTables[IntConstants.GetInt(60984)];
                    }

                    if (dataTables[IntConstants.GetInt(60988)].Rows.Count > IntConstants.GetInt(60992))
                    {
                        // A DataTable-typed column lets each row carry its own detail rows. It
                        // must exist before the loop writes into it.
                        DataColumn dataColumn = dataTables[IntConstants.GetInt(60996)].Columns.Add(StringResources.GetString(1873668), typeof(DataTable));
                        foreach (DataRow item in dataTables[IntConstants.GetInt(61000)].Rows)
                        {
                            // The follow-up query comes from a resource template given
                            // DisplayBillID and a column value of the current row as format
                            // arguments {0} and {1}. Both are escaped, and the result is formatted
                            // a second time with a null-filled array, as in the batch query.
                            text2 = string.Format(
                                string.Format(StringResources.GetString(1873701), EscapeSqlLiteral(DisplayBillID), EscapeSqlLiteral(item[StringResources.GetString(622198)])),
                                new object[IntConstants.GetInt(61004)]);
                            // ExecuteDataTable runs on the shared, still-open context, so each row
                            // costs one extra query.
                            item[StringResources.GetString(1873668)] = DapperExtensions.ExecuteDataTable(dbContext, text2, null, null, null, CommandType.Text);
                        }

                        // The table is published only after every row is filled, so the entry
                        // holds the enriched version.
                        dictionary[StringResources.GetString(1845559)] = dataTables[IntConstants.GetInt(61012)];
                    }

                    if (dataTables[IntConstants.GetInt(61016)].Rows.Count > IntConstants.GetInt(61020))
                    {
                        DataColumn dataColumn2 = dataTables[IntConstants.GetInt(61024)].Columns.Add(StringResources.GetString(1874845), typeof(DataTable));
                        foreach (DataRow item2 in dataTables[IntConstants.GetInt(61028)].Rows)
                        {
                            // This follows the same pattern, but the template receives
                            // AgreementBillID, DisplayBillID and the row's value as arguments {0},
                            // {1} and {2}.
                            text2 = string.Format(
                                string.Format(StringResources.GetString(1874872), EscapeSqlLiteral(AgreementBillID), EscapeSqlLiteral(DisplayBillID), EscapeSqlLiteral(item2[StringResources.GetString(1876688)])),
                                new object[IntConstants.GetInt(61032)]);
                            item2[StringResources.GetString(1874845)] = DapperExtensions.ExecuteDataTable(dbContext, text2, null, null, null, CommandType.Text);
                        }

                        dictionary[StringResources.GetString(1845651)] = dataTables[IntConstants.GetInt(61040)];
                    }

                    if (dataTables[IntConstants.GetInt(61044)].Rows.Count > IntConstants.GetInt(61048))
                    {
                        DataColumn dataColumn3 = dataTables[IntConstants.GetInt(61052)].Columns.Add(StringResources.GetString(1876709), typeof(DataTable));
                        foreach (DataRow item3 in dataTables[IntConstants.GetInt(61056)].Rows)
                        {
                            // The argument array holds each bill ID twice and the row's value
                            // twice. Which placeholder each one fills depends on the slot
                            // constants.
                            string format = StringResources.GetString(1876736);
                            object[] args = new object[IntConstants.GetInt(61060)];
                            args[IntConstants.GetInt(61064)] = EscapeSqlLiteral(AgreementBillID);
                            args[IntConstants.GetInt(61068)] = EscapeSqlLiteral(DisplayBillID);
                            args[IntConstants.GetInt(61072)] = EscapeSqlLiteral(item3[StringResources.GetString(622198)]);
                            args[IntConstants.GetInt(61076)] = EscapeSqlLiteral(DisplayBillID);
                            args[IntConstants.GetInt(61080)] = EscapeSqlLiteral(AgreementBillID);
                            args[IntConstants.GetInt(61084)] = EscapeSqlLiteral(item3[StringResources.GetString(622198)]);
                            text2 = string.Format(string.Format(format, args), new object[IntConstants.GetInt(61088)]);
                            item3[StringResources.GetString(1876709)] = DapperExtensions.ExecuteDataTable(dbContext, text2, null, null, null, CommandType.Text);
                        }

                        dictionary[StringResources.GetString(1845714)] = dataTables[IntConstants.GetInt(61096)];
                    }

                    if (dataTables[IntConstants.GetInt(61100)].Rows.Count > IntConstants.GetInt(61104))
                    {
                        // This result set is passed through without per-row enrichment.
                        dictionary[StringResources.GetString(1845765)] = dataTables[IntConstants.GetInt(61108)];
                    }

                    if (dataTables[IntConstants.GetInt(61112)].Rows.Count > IntConstants.GetInt(61116))
                    {
                        // AgreementPart.Create takes two column values from one row, converted
                        // with ToString (a DBNull gives an empty string), plus a table. The else
                        // branch passes an empty DataTable instead, so this entry becomes an
                        // AgreementPart in both branches.
                        dictionary[StringResources.GetString(1845830)] = AgreementPart.Create(
                            dataTables[IntConstants.GetInt(61120)].Rows[IntConstants.GetInt(61124)][StringResources.GetString(1879056)].ToString(),
                            dataTables[IntConstants.GetInt(61128)].Rows[IntConstants.GetInt(61132)][StringResources.GetString(1879085)].ToString(),
                            dataTables[IntConstants.GetInt(61136)]);
                    }
                    else
                    {
                        dictionary[StringResources.GetString(1845830)] = AgreementPart.Create(
                            dataTables[IntConstants.GetInt(61140)].Rows[IntConstants.GetInt(61144)][StringResources.GetString(1879056)].ToString(),
                            dataTables[IntConstants.GetInt(61148)].Rows[IntConstants.GetInt(61152)][StringResources.GetString(1879085)].ToString(),
                            new DataTable());
                    }

                    if (dataTables[IntConstants.GetInt(61156)].Rows.Count > IntConstants.GetInt(61160))
                    {
                        // Three columns are added: two hold per-row tables and one holds the
                        // counter as text.
                        DataColumn dataColumn4 = dataTables[IntConstants.GetInt(61164)].Columns.Add(StringResources.GetString(1879108), typeof(DataTable));
                        DataColumn dataColumn5 = dataTables[IntConstants.GetInt(61168)].Columns.Add(StringResources.GetString(1879147), typeof(DataTable));
                        DataColumn dataColumn6 = dataTables[IntConstants.GetInt(61172)].Columns.Add(StringResources.GetString(1879198), typeof(string));
                        foreach (DataRow item4 in dataTables[IntConstants.GetInt(61176)].Rows)
                        {
                            text2 = string.Format(
                                string.Format(StringResources.GetString(1879213), EscapeSqlLiteral(item4[StringResources.GetString(1880717)]), EscapeSqlLiteral(AgreementBillID)),
                                new object[IntConstants.GetInt(61180)]);
                            // The first nested table comes from a template filled with this row's
                            // value and AgreementBillID.
                            item4[StringResources.GetString(1879108)] = DapperExtensions.ExecuteDataTable(dbContext, text2, null, null, null, CommandType.Text);
                            // GetDisCommPlanUnitQtyConform returns the second nested table and can
                            // update num through ref. The next line stores num as text, so each
                            // row records the value left after its own call.
                            item4[StringResources.GetString(1879147)] = GetDisCommPlanUnitQtyConform(AgreementBillID, DisplayBillID, DBName, ref num, item4[StringResources.GetString(1880717)].ToString());
                            item4[StringResources.GetString(1879198)] = num.ToString();
                        }

                        // This builds the part the same way as above, from a different pair of
                        // columns.
                        dictionary[StringResources.GetString(1845869)] = AgreementPart.Create(
                            dataTables[IntConstants.GetInt(61188)].Rows[IntConstants.GetInt(61192)][StringResources.GetString(1880750)].ToString(),
                            dataTables[IntConstants.GetInt(61196)].Rows[IntConstants.GetInt(61200)][StringResources.GetString(1880787)].ToString(),
                            dataTables[IntConstants.GetInt(61204)]);
                    }
                    else
                    {
                        dictionary[StringResources.GetString(1845869)] = AgreementPart.Create(
                            dataTables[IntConstants.GetInt(61208)].Rows[IntConstants.GetInt(61212)][StringResources.GetString(1880750)].ToString(),
                            dataTables[IntConstants.GetInt(61216)].Rows[IntConstants.GetInt(61220)][StringResources.GetString(1880787)].ToString(),
                            new DataTable());
                    }
                }
            }
            finally
            {
                // Runs whether the queries succeed or throw, releasing the context shared by every
                // query above.
                if (dbContext != null)
                {
                    dbContext.Dispose();
                }
            }

            return dictionary;
        }

        /// <summary>
        /// Turns any value into text for splicing into SQL. Null becomes an empty string; otherwise
        /// Convert.ToString is applied (DBNull also gives an empty string) and each single quote is
        /// doubled. For example, it's becomes it''s.
        /// </summary>
        private static string EscapeSqlLiteral(object value)
        {
            return value == null ? string.Empty : Convert.ToString(value).Replace("'", "''");
        }
    }
}
