using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using DBUtility;

// Helper classes that more than one folder of this part calls. Partial, so a folder can add the
// members only it calls.
namespace Singletons
{

    internal static partial class ConnectionStrings
    {
        /// <summary>The configured server connection string ending in its database key, for a database name to follow.</summary>
        internal static string ServerPrefix() { return (SqlHelper.ConnectionString ?? string.Empty).TrimEnd(';') + ";Initial Catalog="; }
    }

    /// <summary>The result tables of a statement that returns several (through DapperExtensions.ExecuteDataSet).</summary>
    internal static partial class ResultTables
    {
        internal static DataTable[] Query(IDbConnection cnn, string sql, object param, IDbTransaction transaction, int? commandTimeout, CommandType? commandType) { DataSet set = DapperExtensions.ExecuteDataSet(cnn, sql, param, transaction, commandTimeout, commandType); DataTable[] tables = new DataTable[set.Tables.Count]; set.Tables.CopyTo(tables, 0); return tables; }
    }

}
