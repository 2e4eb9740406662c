/*
 * Reads tables from a named database for bill-type lookups and car-load bill bodies and details.
 * The short methods combine a base value with the database name, build a command from stored text,
 * prepare it and execute it into a DataTable. The longer methods open their own DbContext, run
 * queries through FetchData and dispose the context in a finally block, so no context is shared
 * between calls. One method chains two queries: the rows of a stored-procedure result are turned
 * into SQL text, and that text is run as a second query on the same context.
 */
namespace DBUtility.WEBEditionName
{
    using Singletons;
    using System.Data;

    internal partial class ElnoRix_12_8 : BaseWEBEditionName
    {
        /// <summary>
        /// Targets DBName by combining it with a base value, builds a command from fixed resource
        /// text, prepares it and executes it into a table, passing an integer setting from the
        /// constants table.
        /// </summary>
        public override DataTable GetBtypeSelect(string DBName)
        {
            return InstanceHolder11613.ExecuteTable(SelfHolder1112.Prepare(Marker126.CreateCommand(SharedHolder100.Combine(MarkerType048.Combine(), DBName), StringResources.GetString(3815747))), IntConstants.GetInt(126288));
        }

        /// <summary>
        /// Uses the same pipeline as GetBtypeSelect and differs only in the command text and the
        /// integer passed to the executor.
        /// </summary>
        public override DataTable GetBtypeSelectN(string DBName)
        {
            return InstanceHolder11613.ExecuteTable(SelfHolder1112.Prepare(Marker126.CreateCommand(SharedHolder100.Combine(MarkerType048.Combine(), DBName), StringResources.GetString(3815911))), IntConstants.GetInt(126292));
        }

        /// <summary>
        /// Returns the stored-procedure result for the bill. Data is assigned only when that result
        /// has more rows than the configured threshold. Otherwise the caller's table passed by ref
        /// is left unchanged.
        /// </summary>
        public override DataTable GetBelratorCarLoadBillBody(string billid, string DBName, ref DataTable Data)
        {
            // Holds a placeholder table until the stored-procedure result replaces it.
            DataTable dataTable = SingletonHolder0325.CreateDataTable();
            string str = string.Empty;
            string temp = string.Empty;
            string str3 = string.Empty;
            DbContext helper = Holder0682.CreateContext(ConnectionStringProvider.GetConnection(), DBName);
            // The nullable argument to FetchData is reset before each call, so an earlier call
            // cannot leave a value behind for the next one.
            int? nullable = null;
            try
            {
                // The bill id is placed into the stored-procedure text itself, not passed as a
                // separate parameter.
                string sql = SingletonHolder0258.BuildParameterName(StringResources.GetString(3816075), billid);
                DbContext dr = helper;
                string dt = sql;
                NullableIntResetter.Reset(ref nullable);
                dataTable = EmptyChecksumHolder.FetchData(dr, dt, null, null, nullable, CommandType.StoredProcedure);
                // The second query is built and run only when the row count passes this threshold.
                if (LumenStub.IntValueConverter(SingletonHolder1395.GetRows(dataTable)) > IntConstants.GetInt(126300))
                {
                    // Prefix text that is later joined in front of the per-row SQL.
                    str3 = InstanceHolder11810.Format(StringResources.GetString(2295530), ObjectArrayFactory.CreateArray(IntConstants.GetInt(126304)));
                    sql = string.Empty;
                    // Walks the rows by the configured step. The row count is read again on every
                    // check, but the loop does not change it.
                    for (int i = IntConstants.GetInt(126308); i < LumenStub.IntValueConverter(SingletonHolder1395.GetRows(dataTable)); i += IntConstants.GetInt(126444))
                    {
                        var row = InstanceHolder1055.GetRow(SingletonHolder1395.GetRows(dataTable), i);
                        string item = ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(3821673)));
                        string str6 = ObjectToStringConverter.Hash(RowValueReader.GetValue(row, StringResources.GetString(3821686)));
                        // Empty values in the two columns are swapped for a default string, so the
                        // formatted SQL never gets an empty slot for them.
                        if (InstanceHolder0998.IsEmpty(item))
                        {
                            item = StringResources.GetString(227424);
                        }
                        if (InstanceHolder0998.IsEmpty(str6))
                        {
                            str6 = StringResources.GetString(227424);
                        }
                        // When the row count equals this constant, the SQL is built fresh from one
                        // format. Otherwise each row's fragment is appended to what has built up
                        // so far.
                        if (LumenStub.IntValueConverter(SingletonHolder1395.GetRows(dataTable)) == IntConstants.GetInt(126312))
                        {
                            string format = StringResources.GetString(2296224);
                            // Each column value fills two slots in the array: the same four
                            // columns, the two checked strings and one more column appear in both
                            // halves.
                            object[] args = ObjectArrayFactory.CreateArray(IntConstants.GetInt(126316));
                            args[IntConstants.GetInt(126320)] = RowValueReader.GetValue(row, StringResources.GetString(229315));
                            args[IntConstants.GetInt(126324)] = RowValueReader.GetValue(row, StringResources.GetString(2298102));
                            args[IntConstants.GetInt(126328)] = RowValueReader.GetValue(row, StringResources.GetString(2298113));
                            args[IntConstants.GetInt(126332)] = RowValueReader.GetValue(row, StringResources.GetString(2298124));
                            args[IntConstants.GetInt(126336)] = item;
                            args[IntConstants.GetInt(126340)] = str6;
                            args[IntConstants.GetInt(126344)] = RowValueReader.GetValue(row, StringResources.GetString(229403));
                            args[IntConstants.GetInt(126348)] = RowValueReader.GetValue(row, StringResources.GetString(229426));
                            args[IntConstants.GetInt(126352)] = RowValueReader.GetValue(row, StringResources.GetString(2298102));
                            args[IntConstants.GetInt(126356)] = RowValueReader.GetValue(row, StringResources.GetString(2298113));
                            args[IntConstants.GetInt(126360)] = RowValueReader.GetValue(row, StringResources.GetString(2298124));
                            args[IntConstants.GetInt(126364)] = item;
                            args[IntConstants.GetInt(126368)] = str6;
                            args[IntConstants.GetInt(126372)] = RowValueReader.GetValue(row, StringResources.GetString(229403));
                            // The text is formatted twice: first with the row values, then with a
                            // second array. This replaces any SQL built up so far.
                            sql = InstanceHolder11810.Format(InstanceHolder11810.Format(format, args), ObjectArrayFactory.CreateArray(IntConstants.GetInt(126376)));
                        }
                        else
                        {
                            // Keeps the accumulated text so the new fragment is appended after it.
                            string str9 = sql;
                            string format2 = StringResources.GetString(2298135);
                            object[] textArray2 = ObjectArrayFactory.CreateArray(IntConstants.GetInt(126380));
                            textArray2[IntConstants.GetInt(126384)] = RowValueReader.GetValue(row, StringResources.GetString(229315));
                            textArray2[IntConstants.GetInt(126388)] = RowValueReader.GetValue(row, StringResources.GetString(2298102));
                            textArray2[IntConstants.GetInt(126392)] = RowValueReader.GetValue(row, StringResources.GetString(2298113));
                            textArray2[IntConstants.GetInt(126396)] = RowValueReader.GetValue(row, StringResources.GetString(2298124));
                            textArray2[IntConstants.GetInt(126400)] = item;
                            textArray2[IntConstants.GetInt(126404)] = str6;
                            textArray2[IntConstants.GetInt(126408)] = RowValueReader.GetValue(row, StringResources.GetString(229403));
                            textArray2[IntConstants.GetInt(126412)] = RowValueReader.GetValue(row, StringResources.GetString(229426));
                            textArray2[IntConstants.GetInt(126416)] = RowValueReader.GetValue(row, StringResources.GetString(2298102));
                            textArray2[IntConstants.GetInt(126420)] = RowValueReader.GetValue(row, StringResources.GetString(2298113));
                            textArray2[IntConstants.GetInt(126424)] = RowValueReader.GetValue(row, StringResources.GetString(2298124));
                            textArray2[IntConstants.GetInt(126428)] = item;
                            textArray2[IntConstants.GetInt(126432)] = str6;
                            textArray2[IntConstants.GetInt(126436)] = RowValueReader.GetValue(row, StringResources.GetString(229403));
                            sql = Sextant.Concat(str9, InstanceHolder11810.Format(InstanceHolder11810.Format(format2, textArray2), ObjectArrayFactory.CreateArray(IntConstants.GetInt(126440))));
                        }
                    }
                    // Suffix text that closes the combined statement.
                    temp = InstanceHolder11810.Format(StringResources.GetString(3821699), ObjectArrayFactory.CreateArray(IntConstants.GetInt(126448)));
                    // Joins prefix, per-row body and suffix into one statement.
                    string fullSql = SingletonHolder332.FormatMessage(str3, sql, temp);
                    NullableIntResetter.Reset(ref nullable);
                    // Runs as plain text on the same context as the stored procedure, before the
                    // finally block disposes it.
                    Data = EmptyChecksumHolder.FetchData(helper, fullSql, null, null, nullable, CommandType.Text);
                }
                // Returned whether or not the second query ran.
                return dataTable;
            }
            finally
            {
                // Disposes the context on every exit path, including when a query throws.
                if (helper != null)
                {
                    SingletonHolder1434.Dispose2(helper);
                }
            }
        }

        public override DataTable GetBelratorCarLoadBillBodyDetailExcel(string billid, string DBName)
        {
            // Places the bill id into the command text, then runs the text through the same
            // prepare-and-execute pipeline as the lookup methods.
            string str = SingletonHolder0258.BuildParameterName(StringResources.GetString(3822183), billid);
            return InstanceHolder11613.ExecuteTable(SelfHolder1112.Prepare(Marker126.CreateCommand(SharedHolder100.Combine(MarkerType048.Combine(), DBName), str)), IntConstants.GetInt(126456));
        }

        public override DataTable GetBelratorCarLoadBillDetailExcel(string billid, string DBName)
        {
            // Each call opens its own context for DBName and disposes it before returning.
            DbContext helper = Holder0682.CreateContext(ConnectionStringProvider.GetConnection(), DBName);
            int? nullable = null;
            try
            {
                // Here the bill id is passed as a parameter object to FetchData, not inserted into
                // the SQL string.
                object obj2 = BeaconHotel.CreateParameter(billid);
                // The query text comes from a resource formatted with a constant-sized array and
                // does not contain the bill id itself.
                string sql = InstanceHolder11810.Format(StringResources.GetString(3829971), ObjectArrayFactory.CreateArray(IntConstants.GetInt(126460)));
                DbContext dr = helper;
                string dt = sql;
                NullableIntResetter.Reset(ref nullable);
                return EmptyChecksumHolder.FetchData(dr, dt, obj2, null, nullable, CommandType.Text);
            }
            finally
            {
                if (helper != null)
                {
                    SingletonHolder1434.Dispose2(helper);
                }
            }
        }
    }
}
