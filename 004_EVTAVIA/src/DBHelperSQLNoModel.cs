using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DBUtility;

namespace EVTAVIA
{
    /// <summary>Plain queries (no model mapping) on one connection string.</summary>
    public class DBHelperSQLNoModel
    {
        private readonly string connectionString;

        public DBHelperSQLNoModel(string connectionString) { this.connectionString = connectionString; }

        /// <summary>The query's rows.</summary>
        public DataTable Fill(string sql) { return SqlHelper.ExecuteDataTable(connectionString, sql); }

        /// <summary>The query's first value.</summary>
        public object ExecuteScalar(string sql) { return SqlHelper.ExecuteScalar(connectionString, sql); }
    }

    public static class CommDBOpenBLL
    {
        /// <summary>The rows as a list of column-name/value dictionaries.</summary>
        public static List<Dictionary<string, object>> DataTableToDicContent(DataTable dt) { return DataDLL.Common.CommonHelper.DataTableToList(dt); }

        /// <summary>The error's message with its trace.</summary>
        public static string GetTraceMessage(Exception ex) { return ex.ToString(); }
    }

    public static class DataTableValueExtensions
    {
        /// <summary>The first row's first value (null when there is no row).</summary>
        public static object getValue(this DataTable dt) { return dt.Rows.Count > 0 ? dt.Rows[0][0] : null; }
    }
}
