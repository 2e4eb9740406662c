/*
 * Loads the data for a commodity display agreement and its display bill, and returns it as a
 * dictionary of named parts. One concatenated SQL batch brings back several result sets at once.
 * Some sets are copied into the dictionary as they are. Others first gain a column of nested
 * tables, filled by one extra query per row, before they are stored. The agreement and display IDs
 * are escaped once, then reused in every SQL text. The database context is disposed in all cases,
 * including when a query throws.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Model;
using static Model.Web_Query;
using Singletons;

namespace DBUtility.WEBEditionName
{
    partial class ElnoRix_12_8 : BaseWEBEditionName
    {
        /// <summary>
        /// 获取商品陈列台账的数据
        /// </summary>
        public override Dictionary<string, object> GetCommodityDisplayAgreementData(string AgreementBillID, string DisplayBillID, string DBName)
        {
            // Every key is added up front with an empty default (five empty DataTables and three
            // empty anonymous objects), so a caller finds each key even when a result set comes
            // back empty.
            Dictionary<string, object> STAT = new Dictionary<string, object>();
            // Used only to map the header result set onto DisplayAgreementBillDataModel.
            var BillPubClass = new DispatchBillPubClass();
            STAT.Add(StringResources.GetString(1845510), new { });
            STAT.Add(StringResources.GetString(1845559), new DataTable());
            STAT.Add(StringResources.GetString(1845600), new DataTable());
            STAT.Add(StringResources.GetString(1845651), new DataTable());
            STAT.Add(StringResources.GetString(1845714), new DataTable());
            STAT.Add(StringResources.GetString(1845765), new DataTable());
            STAT.Add(StringResources.GetString(1845830), new { });
            STAT.Add(StringResources.GetString(1845869), new { });
            string sql = string.Empty;
            string subSql = string.Empty;
            // Seed value for the counter passed by ref below; it is not reset per row, so each row
            // continues from the value the previous row left.
            int index = IntConstants.GetInt(161652);

            // Replaced as a whole by the array that the batch query returns.
            DataTable[] tables = new DataTable[IntConstants.GetInt(161656)];
            DbContext context = new DbContext(ConnectionStringProvider.GetConnection(), DBName);
            // Left null and passed to every query, so no explicit timeout is set here.
            int? timeoutSearch = null;
            // Both IDs are escaped here and reused in every SQL string, including the per-row
            // subqueries.
            string agreementId = QuoteSqlValue(AgreementBillID);
            string displayId = QuoteSqlValue(DisplayBillID);
            try
            {
                // Fixed SQL fragments alternate with the escaped IDs, so the IDs are spliced
                // between the fragments, and the batch ends with a final fragment.
                string[] conds = new string[]
                {
                    StringResources.GetString(1845916), displayId,
                    StringResources.GetString(5299139), agreementId,
                    StringResources.GetString(1848176), displayId,
                    StringResources.GetString(1848231), agreementId,
                    StringResources.GetString(5300789), displayId,
                    StringResources.GetString(5302133), displayId,
                    StringResources.GetString(5303233), agreementId,
                    StringResources.GetString(5303907), displayId,
                    StringResources.GetString(3649849), agreementId,
                    StringResources.GetString(1857469), agreementId,
                    StringResources.GetString(1858797), agreementId,
                    StringResources.GetString(1859327), displayId,
                    StringResources.GetString(5304671), displayId,
                    StringResources.GetString(1862423), agreementId,
                    StringResources.GetString(1863027), agreementId,
                    StringResources.GetString(5307239), agreementId,
                    StringResources.GetString(5309303), agreementId,
                    StringResources.GetString(1867937), displayId,
                    StringResources.GetString(5311053), agreementId,
                    StringResources.GetString(3664645), agreementId,
                    StringResources.GetString(5313023)
                };
                // string.Format is called with no arguments, so it only processes brace sequences
                // in the joined text; a single unescaped placeholder such as {0} in any fragment
                // would throw FormatException.
                sql = string.Format(string.Concat(conds));
                tables = ResultTables.Query(context, sql, null, null, timeoutSearch, CommandType.Text);
                // All the indexing below assumes the batch returned enough result sets; if it
                // returned fewer than this bound, every key keeps its empty default.
                if (tables.Length > IntConstants.GetInt(161836))
                {
                    if (tables[IntConstants.GetInt(161840)].Rows.Count > IntConstants.GetInt(161844))
                    {
                        // Only the first mapped row is kept; the row-count check above means this
                        // is not the null that FirstOrDefault gives on an empty list.
                        STAT[StringResources.GetString(1845510)] = BillPubClass.GetModelFromDB<DisplayAgreementBillDataModel>(tables[IntConstants.GetInt(161848)]).FirstOrDefault();
                    }
                    if (tables[IntConstants.GetInt(161852)].Rows.Count > IntConstants.GetInt(161856))
                    {
                        STAT[StringResources.GetString(1845600)] = tables[IntConstants.GetInt(161860)];
                    }
                    if (tables[IntConstants.GetInt(161864)].Rows.Count > IntConstants.GetInt(161868))
                    {
                        // Adds a column that holds a DataTable, so each row carries its own detail
                        // rows; this costs one extra round trip per row, all on the same context.
                        tables[IntConstants.GetInt(161872)].Columns.Add(StringResources.GetString(1873668), typeof(DataTable));
                        foreach (DataRow row in tables[IntConstants.GetInt(161876)].Rows)
                        {
                            // The inner Format fills in the display ID and the row's key value;
                            // the outer Format then re-reads the filled text for brace sequences.
                            subSql = string.Format(string.Format(StringResources.GetString(5314357), displayId, QuoteSqlValue(row[StringResources.GetString(622198)])));
                            row[StringResources.GetString(1873668)] = DapperExtensions.ExecuteDataTable(context, subSql, null, null, timeoutSearch, CommandType.Text);
                        }

                        STAT[StringResources.GetString(1845559)] = tables[IntConstants.GetInt(161888)];
                    }
                    if (tables[IntConstants.GetInt(161892)].Rows.Count > IntConstants.GetInt(161896))
                    {
                        tables[IntConstants.GetInt(161900)].Columns.Add(StringResources.GetString(1874845), typeof(DataTable));
                        foreach (DataRow row in tables[IntConstants.GetInt(161904)].Rows)
                        {
                            // Both IDs go in first, followed by this row's own key value.
                            subSql = string.Format(string.Format(StringResources.GetString(5315507), agreementId, displayId, QuoteSqlValue(row[StringResources.GetString(1876688)])));
                            row[StringResources.GetString(1874845)] = DapperExtensions.ExecuteDataTable(context, subSql, null, null, timeoutSearch, CommandType.Text);
                        }

                        STAT[StringResources.GetString(1845651)] = tables[IntConstants.GetInt(161916)];
                    }
                    if (tables[IntConstants.GetInt(161920)].Rows.Count > IntConstants.GetInt(161924))
                    {
                        tables[IntConstants.GetInt(161928)].Columns.Add(StringResources.GetString(1876709), typeof(DataTable));
                        foreach (DataRow row in tables[IntConstants.GetInt(161932)].Rows)
                        {
                            // The row's key value is used twice, with the two IDs in mirrored
                            // order around each use.
                            subSql = string.Format(string.Format(StringResources.GetString(5317383), agreementId, displayId, QuoteSqlValue(row[StringResources.GetString(622198)]), displayId, agreementId, QuoteSqlValue(row[StringResources.GetString(622198)])));
                            row[StringResources.GetString(1876709)] = DapperExtensions.ExecuteDataTable(context, subSql, null, null, timeoutSearch, CommandType.Text);
                        }

                        STAT[StringResources.GetString(1845714)] = tables[IntConstants.GetInt(161972)];
                    }
                    if (tables[IntConstants.GetInt(161976)].Rows.Count > IntConstants.GetInt(161980))
                    {
                        STAT[StringResources.GetString(1845765)] = tables[IntConstants.GetInt(161984)];
                    }
                    // Both branches read the same two header values from a single row; only the
                    // detail table differs, an empty DataTable when the checked set has no rows.
                    if (tables[IntConstants.GetInt(161988)].Rows.Count > IntConstants.GetInt(161992))
                    {
                        STAT[StringResources.GetString(1845830)] = AgreementPart.Create(
                            tables[IntConstants.GetInt(161996)].Rows[IntConstants.GetInt(162000)][StringResources.GetString(1879056)].ToString(),
                            tables[IntConstants.GetInt(162004)].Rows[IntConstants.GetInt(162008)][StringResources.GetString(1879085)].ToString(),
                            tables[IntConstants.GetInt(162012)]);
                    }
                    else
                    {
                        STAT[StringResources.GetString(1845830)] = AgreementPart.Create(
                            tables[IntConstants.GetInt(162016)].Rows[IntConstants.GetInt(162020)][StringResources.GetString(1879056)].ToString(),
                            tables[IntConstants.GetInt(162024)].Rows[IntConstants.GetInt(162028)][StringResources.GetString(1879085)].ToString(),
                            new DataTable());
                    }
                    if (tables[IntConstants.GetInt(162032)].Rows.Count > IntConstants.GetInt(162036))
                    {
                        // Three columns are added: nested subquery results, the output of
                        // GetDisCommPlanUnitQtyConform, and that call's index as text.
                        tables[IntConstants.GetInt(162040)].Columns.Add(StringResources.GetString(1879108), typeof(DataTable));
                        tables[IntConstants.GetInt(162044)].Columns.Add(StringResources.GetString(1879147), typeof(DataTable));
                        tables[IntConstants.GetInt(162048)].Columns.Add(StringResources.GetString(1879198), typeof(string));
                        foreach (DataRow row in tables[IntConstants.GetInt(162052)].Rows)
                        {
                            subSql = string.Format(string.Format(StringResources.GetString(1879213), QuoteSqlValue(row[StringResources.GetString(1880717)]), agreementId));
                            row[StringResources.GetString(1879108)] = DapperExtensions.ExecuteDataTable(context, subSql, null, null, timeoutSearch, CommandType.Text);
                            // Gets the raw, unescaped IDs rather than the quoted ones. Because
                            // index is passed by ref, any change it makes carries into the next
                            // row. For example, if a call moves index from 3 to 5, this row stores
                            // "5" and the next row's call starts at 5.
                            row[StringResources.GetString(1879147)] = GetDisCommPlanUnitQtyConform(AgreementBillID, DisplayBillID, DBName, ref index, row[StringResources.GetString(1880717)].ToString());
                            row[StringResources.GetString(1879198)] = index.ToString();
                        }

                        // As with the part above, the header values come from one row and the
                        // populated rows become the detail table.
                        STAT[StringResources.GetString(1845869)] = AgreementPart.Create(
                            tables[IntConstants.GetInt(162064)].Rows[IntConstants.GetInt(162068)][StringResources.GetString(1880750)].ToString(),
                            tables[IntConstants.GetInt(162072)].Rows[IntConstants.GetInt(162076)][StringResources.GetString(1880787)].ToString(),
                            tables[IntConstants.GetInt(162080)]);
                    }
                    else
                    {
                        STAT[StringResources.GetString(1845869)] = AgreementPart.Create(
                            tables[IntConstants.GetInt(162084)].Rows[IntConstants.GetInt(162088)][StringResources.GetString(1880750)].ToString(),
                            tables[IntConstants.GetInt(162092)].Rows[IntConstants.GetInt(162096)][StringResources.GetString(1880787)].ToString(),
                            new DataTable());
                    }
                }
            }
            finally
            {
                // Runs even when a query or mapping step throws; the exception then propagates and
                // no dictionary is returned.
                if (context != null) context.Dispose();
            }
            return STAT;
        }

        /// <summary>
        /// Escapes a value for splicing into SQL text by doubling each apostrophe; for example, a'b
        /// becomes a''b. It adds no enclosing quotes of its own. Null gives an empty string, and so
        /// does DBNull.Value, since DBNull.ToString() returns an empty string.
        /// </summary>
        private static string QuoteSqlValue(object value)
        {
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }
    }
}
