using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using DBUtility;
using RALMEVEL.HashObject;
using static Model.JsonClass;

// Helper classes that only the phone data layer (DBUtility.PhoneInterface) calls.
namespace Singletons
{

    internal static partial class ContextFactory
    {
        internal static DbContext CreateContext(string dbName) { return new DbContext(ConnectionStringProvider.GetConnection(), dbName); }
    }

    internal static partial class SqliteFile
    {
        /// <summary>Creates the (empty) SQLite database file, replacing one already there.</summary>
        internal static bool Create(string path)
        {
            string folder = System.IO.Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(folder)) System.IO.Directory.CreateDirectory(folder);
            System.Data.SQLite.SQLiteConnection.CreateFile(path);
            return true;
        }
    }
}
