using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using DBUtility;

// The obfuscator's helper classes that more than one folder of this part calls: each forwards to
// one framework or project call. Partial, so a folder can add the members only it calls.
namespace Singletons
{

    internal static partial class Holder0652
    {
        internal static string Format(string format, object arg0, object arg1) { return string.Format(format, arg0, arg1); }
    }

    internal static partial class SingletonHolder0258
    {
        internal static string BuildParameterName(string format, object arg0) { return string.Format(format, arg0); }
    }

    internal static partial class MarkerType048
    {
        /// <summary>The configured server connection string ending in its database key, for a database name to follow.</summary>
        internal static string Combine() { return (SqlHelper.ConnectionString ?? string.Empty).TrimEnd(';') + ";Initial Catalog="; }
    }

    internal static partial class Tinsel
    {
        internal static DataTable[] ExecuteDataTables(IDbConnection cnn, string sql, object param, IDbTransaction transaction, int? commandTimeout, CommandType? commandType) { DataSet set = DapperExtensions.ExecuteDataSet(cnn, sql, param, transaction, commandTimeout, commandType); DataTable[] tables = new DataTable[set.Tables.Count]; set.Tables.CopyTo(tables, 0); return tables; }
        internal static DataTable[] ExecuteTables(IDbConnection cnn, string sql, object param, IDbTransaction transaction, int? commandTimeout, CommandType? commandType) { DataSet set = DapperExtensions.ExecuteDataSet(cnn, sql, param, transaction, commandTimeout, commandType); DataTable[] tables = new DataTable[set.Tables.Count]; set.Tables.CopyTo(tables, 0); return tables; }
        internal static DataTable[] FetchTables(IDbConnection cnn, string sql, object param, IDbTransaction transaction, int? commandTimeout, CommandType? commandType) { DataSet set = DapperExtensions.ExecuteDataSet(cnn, sql, param, transaction, commandTimeout, commandType); DataTable[] tables = new DataTable[set.Tables.Count]; set.Tables.CopyTo(tables, 0); return tables; }
        internal static DataTable[] GetTables(IDbConnection cnn, string sql, object param, IDbTransaction transaction, int? commandTimeout, CommandType? commandType) { DataSet set = DapperExtensions.ExecuteDataSet(cnn, sql, param, transaction, commandTimeout, commandType); DataTable[] tables = new DataTable[set.Tables.Count]; set.Tables.CopyTo(tables, 0); return tables; }
        internal static DataTable[] Query(IDbConnection cnn, string sql, object param, IDbTransaction transaction, int? commandTimeout, CommandType? commandType) { DataSet set = DapperExtensions.ExecuteDataSet(cnn, sql, param, transaction, commandTimeout, commandType); DataTable[] tables = new DataTable[set.Tables.Count]; set.Tables.CopyTo(tables, 0); return tables; }
        internal static DataTable[] QueryDataTables(IDbConnection cnn, string sql, object param, IDbTransaction transaction, int? commandTimeout, CommandType? commandType) { DataSet set = DapperExtensions.ExecuteDataSet(cnn, sql, param, transaction, commandTimeout, commandType); DataTable[] tables = new DataTable[set.Tables.Count]; set.Tables.CopyTo(tables, 0); return tables; }
        internal static DataTable[] QueryMultiple(IDbConnection cnn, string sql, object param, IDbTransaction transaction, int? commandTimeout, CommandType? commandType) { DataSet set = DapperExtensions.ExecuteDataSet(cnn, sql, param, transaction, commandTimeout, commandType); DataTable[] tables = new DataTable[set.Tables.Count]; set.Tables.CopyTo(tables, 0); return tables; }
        internal static DataTable[] QueryTables(IDbConnection cnn, string sql, object param, IDbTransaction transaction, int? commandTimeout, CommandType? commandType) { DataSet set = DapperExtensions.ExecuteDataSet(cnn, sql, param, transaction, commandTimeout, commandType); DataTable[] tables = new DataTable[set.Tables.Count]; set.Tables.CopyTo(tables, 0); return tables; }
    }

    internal static partial class RowValueReader
    {
    }

    internal static partial class Sextant
    {
        internal static string Concat(string a, string b) { return string.Concat(a, b); }
    }
}
