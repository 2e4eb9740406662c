using System;
using System.Data;

namespace DBUtility
{
    /// <summary>Value conversions of the report code (the business layer's callers so far).</summary>
    public static partial class CommonHelper
    {
        public static DataTable Create_DataTable() { return new DataTable(); }

        /// <summary>The text as a number; 0 when it is not one.</summary>
        public static int StrToInt(string value) { int i; return int.TryParse(value, out i) ? i : 0; }

        /// <summary>A cell's value as text; a database null is empty text.</summary>
        public static string StrToDBNull(object value) { return value == null || value == DBNull.Value ? "" : value.ToString(); }

        /// <summary>The first row's value of column, or defaultValue when the table has no such value.</summary>
        public static object DBONull(DataTable dt, string column, object defaultValue)
        {
            if (dt == null || dt.Rows.Count == 0 || !dt.Columns.Contains(column) || dt.Rows[0][column] == DBNull.Value) return defaultValue;
            return dt.Rows[0][column];
        }
    }
}
