using System;
using System.Data.SQLite;
using System.IO;

namespace DBAccess
{
    /// <summary>The local SQLite file (Data\local.db in the program folder).</summary>
    internal static class clsLocallyStorageDAL
    {
        public static string GetDataBasePathFile()
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data");
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, "local.db");
        }

        public static int ExecData(string file, string sql)
        {
            return SQLiteUtils.editData(file, sql, null);
        }
    }

    internal static class SQLiteUtils
    {
        public static int editData(string file, string sql, SQLiteParameter[] parameters)
        {
            using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + file + ";Version=3;"))
            using (SQLiteCommand command = new SQLiteCommand(sql, connection))
            {
                if (parameters != null)
                {
                    command.Parameters.AddRange(parameters);
                }
                connection.Open();
                return command.ExecuteNonQuery();
            }
        }
    }
}
