using System;
using System.Data;
using System.IO;
using System.Data.SQLite;

namespace DBUtility
{
    /// <summary>Calls on a local SQLite file: on the set connectionString, or on a given one.</summary>
    public class DbHelperSQLite
    {
        protected DbHelperSQLite() { }

        public static string connectionString;

        private static SQLiteCommand Command(SQLiteConnection connection, CommandType commandType, string sql, SQLiteParameter[] parameters)
        {
            SQLiteCommand command = new SQLiteCommand(sql, connection) { CommandType = commandType };
            if (parameters != null) command.Parameters.AddRange(parameters);
            connection.Open();
            return command;
        }

        public static int ExecuteSql(string sql, params SQLiteParameter[] parameters)
        {
            return Exec(connectionString, sql, parameters);
        }

        /// <summary>Runs the statements followed by the version script, on the set connectionString.</summary>
        public static int ExecuteSql(string sql, string versionScript)
        {
            return ExecuteSql(sql + ";\r\n" + versionScript);
        }

        /// <summary>The statement ended, for joining into one batch.</summary>
        public static string GetCommandTextOfSplice(string sql)
        {
            return sql + ";\r\n";
        }

        /// <summary>A delete of the table's rows that match the condition ("and ..."), ended for joining into one batch.</summary>
        public static string GetSpliceCommandTextForDelete(string tableName, string condition)
        {
            return GetCommandTextOfSplice("delete from " + tableName + " where 1=1 " + condition);
        }

        /// <summary>The query's result sets on the SQLite file of the connection string.</summary>
        public static DataSet GetSQLiteDataSet(string sql, string connString)
        {
            return Query(connString, sql);
        }

        public static int Exec(string connString, string sql, params SQLiteParameter[] parameters)
        {
            using (SQLiteConnection connection = new SQLiteConnection(connString))
            using (SQLiteCommand command = Command(connection, CommandType.Text, sql, parameters))
            {
                return command.ExecuteNonQuery();
            }
        }

        public static object GetSingle(string sql, params SQLiteParameter[] parameters)
        {
            return ExecuteScalar(connectionString, CommandType.Text, sql, parameters);
        }

        /// <summary>The query's first value on the SQLite file of the connection string.</summary>
        public static object GetSingle(string sql, string connString)
        {
            return ExecuteScalar(connString, CommandType.Text, sql);
        }

        public static object ExecuteScalar(string connString, CommandType commandType, string sql, params SQLiteParameter[] parameters)
        {
            using (SQLiteConnection connection = new SQLiteConnection(connString))
            using (SQLiteCommand command = Command(connection, commandType, sql, parameters))
            {
                object value = command.ExecuteScalar();
                return value is System.DBNull ? null : value;
            }
        }

        public static DataSet Query(string connString, string sql, params SQLiteParameter[] parameters)
        {
            using (SQLiteConnection connection = new SQLiteConnection(connString))
            using (SQLiteCommand command = Command(connection, CommandType.Text, sql, parameters))
            {
                DataSet set = new DataSet();
                new SQLiteDataAdapter(command).Fill(set);
                return set;
            }
        }
    }

    /// <summary>The same calls under the names some callers use.</summary>
    public class SQLite2 : DbHelperSQLite { }

    public class SqliteHelper : DbHelperSQLite { }

    /// <summary>The same calls on a SQLite file given by its path.</summary>
    public partial class SQLiteHelper : DbHelperSQLite
    {
        /// <summary>The folder of the program's local SQLite files (App_Data under the program's folder).</summary>
        public static string DataDirectory { get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data"); } }

        public static DataSet ExecuteDataSet(string dbFile, string sql, params SQLiteParameter[] parameters)
        {
            return Query("Data Source=" + dbFile, sql, parameters);
        }

        public static int ExecuteNonQuery(string dbFile, string sql, params SQLiteParameter[] parameters)
        {
            return Exec("Data Source=" + dbFile, sql, parameters);
        }
    }
}
