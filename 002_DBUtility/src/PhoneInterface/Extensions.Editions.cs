using System;
using System.Collections.Generic;
using System.Data;

// Calls on tables, rows, dictionaries and values under the names the edition classes use.
namespace DBUtility.PhoneInterface
{
    internal static class EditionExtensions
    {
        internal static int GetMaxRows(this DataTable table) { return table.Rows.Count; }
        internal static DataRow GetRows(this DataTable table, int row) { return table.Rows[row]; }
        internal static string GetRows(this DataTable table, int row, string column) { return Convert.ToString(table.Rows[row][column]); }
        internal static int GetIntValue(this DataRow row, string column)
        {
            int result;
            return row != null && int.TryParse(Convert.ToString(row[column]), out result) ? result : 0;
        }
        internal static void CreateOrUpdate<TKey, TValue>(this IDictionary<TKey, TValue> values, TKey key, TValue value) { values[key] = value; }
        internal static string ConvertToString(this object value) { return Convert.ToString(value); }
        internal static string DecryptDES(this string text, string key) { return DESEncrypt.Decrypt(text, key); }
    }
}
