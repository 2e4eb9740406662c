/*
 * Supplies data tables for bill-type lookups, car-load bill bodies and bill detail exports. Each
 * call picks its database by appending DBName to the shared server prefix, or by passing DBName to
 * a DbContext. The simple lookups run a stored SQL text through DbHelperSQL.Query and return one
 * table from the result set. The bill-body method runs a stored procedure for a bill. When that
 * returns more rows than a threshold, it builds a second SQL batch from the values in each row,
 * runs it, and hands that result back through the ref parameter. The DbContext-based methods
 * dispose their context in finally blocks.
 */
namespace DBUtility.WEBEditionName
{
    using Singletons;
    using System.Data;

    internal partial class ElnoRix_12_8 : BaseWEBEditionName
    {
        /// <summary>
        /// The query text comes from StringResources and the table index from IntConstants; no
        /// parameters are sent, so the result depends only on DBName.
        /// </summary>
        public override DataTable GetBtypeSelect(string DBName)
        {
            return DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), DBName), StringResources.GetString(3815747)).Tables[IntConstants.GetInt(126288)];
        }

        /// <summary>
        /// Follows the same pattern as GetBtypeSelect, with a different stored query and table
        /// index.
        /// </summary>
        public override DataTable GetBtypeSelectN(string DBName)
        {
            return DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), DBName), StringResources.GetString(3815911)).Tables[IntConstants.GetInt(126292)];
        }

        /// <summary>
        /// Returns the procedure's rows for billid; Data is assigned only when the row count
        /// exceeds the IntConstants threshold, otherwise the caller's table is left as it was
        /// passed in.
        /// </summary>
        public override DataTable GetBelratorCarLoadBillBody(string billid, string DBName, ref DataTable Data)
        {
            DataTable dataTable = new DataTable();
            string str = string.Empty;
            string temp = string.Empty;
            string str3 = string.Empty;
            // The context serves both queries below and is disposed in the finally block,
            // including when a query throws.
            DbContext helper = new DbContext(ConnectionStringProvider.GetConnection(), DBName);
            int? nullable = null;
            try
            {
                // billid is placed into the command text by string.Format, and the result is run
                // as a stored-procedure command.
                string sql = string.Format(StringResources.GetString(3816075), billid);
                DbContext dr = helper;
                string dt = sql;
                nullable = null;
                dataTable = DapperExtensions.ExecuteDataTable(dr, dt, null, null, nullable, CommandType.StoredProcedure);
                if (dataTable.Rows.Count > IntConstants.GetInt(126300))
                {
                    // str3 becomes the head of the second batch and temp, set after the loop,
                    // becomes its tail; the per-row pieces collected in sql go between them.
                    str3 = string.Format(StringResources.GetString(2295530), new object[IntConstants.GetInt(126304)]);
                    // sql is reused here as the accumulator for the SQL pieces built from each
                    // row.
                    sql = string.Empty;
                    for (int i = IntConstants.GetInt(126308); i < dataTable.Rows.Count; i += IntConstants.GetInt(126444))
                    {
                        var row = dataTable.Rows[i];
                        string item = row[StringResources.GetString(3821673)].ToString();
                        string str6 = row[StringResources.GetString(3821686)].ToString();
                        // Empty values in these two columns are replaced by a fixed resource
                        // string, so their slots in the formats below still get text.
                        if (string.IsNullOrEmpty(item))
                        {
                            item = StringResources.GetString(227424);
                        }
                        if (string.IsNullOrEmpty(str6))
                        {
                            str6 = StringResources.GetString(227424);
                        }
                        // When the row count equals this constant, sql is assigned rather than
                        // appended, which drops any text built from earlier rows.
                        if (dataTable.Rows.Count == IntConstants.GetInt(126312))
                        {
                            string format = StringResources.GetString(2296224);
                            object[] args = new object[IntConstants.GetInt(126316)];
                            // The same columns, plus item and str6, fill two groups of slots, so
                            // each value can appear twice in the formatted text.
                            args[IntConstants.GetInt(126320)] = row[StringResources.GetString(229315)];
                            args[IntConstants.GetInt(126324)] = row[StringResources.GetString(2298102)];
                            args[IntConstants.GetInt(126328)] = row[StringResources.GetString(2298113)];
                            args[IntConstants.GetInt(126332)] = row[StringResources.GetString(2298124)];
                            args[IntConstants.GetInt(126336)] = item;
                            args[IntConstants.GetInt(126340)] = str6;
                            args[IntConstants.GetInt(126344)] = row[StringResources.GetString(229403)];
                            args[IntConstants.GetInt(126348)] = row[StringResources.GetString(229426)];
                            args[IntConstants.GetInt(126352)] = row[StringResources.GetString(2298102)];
                            args[IntConstants.GetInt(126356)] = row[StringResources.GetString(2298113)];
                            args[IntConstants.GetInt(126360)] = row[StringResources.GetString(2298124)];
                            args[IntConstants.GetInt(126364)] = item;
                            args[IntConstants.GetInt(126368)] = str6;
                            args[IntConstants.GetInt(126372)] = row[StringResources.GetString(229403)];
                            // The filled text is then used as a format string a second time, with
                            // an argument array whose elements are all null.
                            sql = string.Format(string.Format(format, args), new object[IntConstants.GetInt(126376)]);
                        }
                        else
                        {
                            string str9 = sql;
                            string format2 = StringResources.GetString(2298135);
                            object[] textArray2 = new object[IntConstants.GetInt(126380)];
                            textArray2[IntConstants.GetInt(126384)] = row[StringResources.GetString(229315)];
                            textArray2[IntConstants.GetInt(126388)] = row[StringResources.GetString(2298102)];
                            textArray2[IntConstants.GetInt(126392)] = row[StringResources.GetString(2298113)];
                            textArray2[IntConstants.GetInt(126396)] = row[StringResources.GetString(2298124)];
                            textArray2[IntConstants.GetInt(126400)] = item;
                            textArray2[IntConstants.GetInt(126404)] = str6;
                            textArray2[IntConstants.GetInt(126408)] = row[StringResources.GetString(229403)];
                            textArray2[IntConstants.GetInt(126412)] = row[StringResources.GetString(229426)];
                            textArray2[IntConstants.GetInt(126416)] = row[StringResources.GetString(2298102)];
                            textArray2[IntConstants.GetInt(126420)] = row[StringResources.GetString(2298113)];
                            textArray2[IntConstants.GetInt(126424)] = row[StringResources.GetString(2298124)];
                            textArray2[IntConstants.GetInt(126428)] = item;
                            textArray2[IntConstants.GetInt(126432)] = str6;
                            textArray2[IntConstants.GetInt(126436)] = row[StringResources.GetString(229403)];
                            // In every other case, the text for each row is appended to what the
                            // earlier rows produced.
                            sql = string.Concat(str9, string.Format(string.Format(format2, textArray2), new object[IntConstants.GetInt(126440)]));
                        }
                    }
                    temp = string.Format(StringResources.GetString(3821699), new object[IntConstants.GetInt(126448)]);
                    string fullSql = string.Concat(str3, sql, temp);
                    nullable = null;
                    // The assembled batch runs as plain text on the same context, and its result
                    // is returned to the caller through Data.
                    Data = DapperExtensions.ExecuteDataTable(helper, fullSql, null, null, nullable, CommandType.Text);
                }
                return dataTable;
            }
            finally
            {
                if (helper != null)
                {
                    helper.Dispose();
                }
            }
        }

        public override DataTable GetBelratorCarLoadBillBodyDetailExcel(string billid, string DBName)
        {
            // billid passes through EscapeSqlLiteral before it is formatted into the query, and
            // the query runs against the prefixed database name.
            string str = string.Format(StringResources.GetString(3822183), EscapeSqlLiteral(billid));
            return DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), DBName), str).Tables[IntConstants.GetInt(126456)];
        }

        public override DataTable GetBelratorCarLoadBillDetailExcel(string billid, string DBName)
        {
            DbContext helper = new DbContext(ConnectionStringProvider.GetConnection(), DBName);
            int? nullable = null;
            try
            {
                // billid is sent as a BillID parameter object rather than formatted into the text;
                // the Format call below only fills the stored SQL with an argument array whose
                // elements are null.
                object obj2 = new { BillID = billid };
                string sql = string.Format(StringResources.GetString(3829971), new object[IntConstants.GetInt(126460)]);
                DbContext dr = helper;
                string dt = sql;
                nullable = null;
                return DapperExtensions.ExecuteDataTable(dr, dt, obj2, null, nullable, CommandType.Text);
            }
            finally
            {
                // This disposal runs after the return value is computed, so the DataTable is
                // filled before the context closes.
                if (helper != null)
                {
                    helper.Dispose();
                }
            }
        }
    }
}
