using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using DBUtility;
using RALMEVEL.HashObject;
using static Model.JsonClass;

// The obfuscator's helper classes that only the phone data layer (DBUtility.PhoneInterface) calls:
// each forwards to one framework or project call, or reads one field of the request it is handed.
namespace Singletons
{

    /// <summary>Fills the table with the query's rows on the given connection.</summary>
    internal static partial class DuneProbe
    {
        private static DataTable Fill(string connectionString, string sql, DataTable table)
        {
            using (SqlDataAdapter adapter = new SqlDataAdapter(sql, connectionString))
            {
                adapter.Fill(table);
            }
            return table;
        }
        internal static DataTable Get(string connectionString, string sql, DataTable table) { return Fill(connectionString, sql, table); }
        internal static DataTable Query(string connectionString, string sql, DataTable table) { return Fill(connectionString, sql, table); }
        internal static DataTable GetTable(string connectionString, string sql, DataTable table) { return Fill(connectionString, sql, table); }
        internal static DataTable ReturnTable(string connectionString, string sql, DataTable table) { return Fill(connectionString, sql, table); }
        internal static DataTable QueryTable(string connectionString, string sql, DataTable table) { return Fill(connectionString, sql, table); }
        internal static DataTable FillTable(string connectionString, string sql, DataTable table) { return Fill(connectionString, sql, table); }
    }

    internal static partial class ContextFactory
    {
        internal static DbContext CreateContext(string dbName) { return new DbContext(ConnectionStringProvider.GetConnection(), dbName); }
    }

    internal static partial class EmptyHolder872
    {
        /// <summary>Creates the (empty) SQLite database file, replacing one already there.</summary>
        internal static bool Prepare(string path)
        {
            string folder = System.IO.Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(folder)) System.IO.Directory.CreateDirectory(folder);
            System.Data.SQLite.SQLiteConnection.CreateFile(path);
            return true;
        }
    }
}
