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
    internal static partial class Holder145
    {
        /// <summary>The account set's database name the request carries.</summary>
        internal static string GetImageObjectId(PubInterModel model) { return model.DbName; }
        internal static string GetImageObjectId(Model.PubInterModel model) { return model.DBName; }
    }

    internal static partial class BillStatusSource
    {
        /// <summary>The edition name the request carries.</summary>
        internal static string GetStatus(PubInterModel model) { return model.EditionName; }
    }

    internal static partial class TimerCallbackHolder
    {
        /// <summary>The signed-in user the request is made for.</summary>
        internal static string GetRemark(GetDispatchBillListModel model) { return model.UserID; }
        internal static string GetRemark(GetBusinessDayReportModel model) { return model.LoginID; }
        internal static string GetRemark(GetUserLocationMapArea model) { return model.LoginID; }
        internal static string GetRemark(GetDaySalePTypeList model) { return model.LoginID; }
        internal static string GetRemark(GetPTypeImageRootListObject model) { return model.LoginID; }
        internal static string GetRemark(GetBusinessTripDataObject model) { return model.LoginID; }
        internal static string GetRemark(LookBTypeNoteRootObject model) { return model.LoginID; }
        internal static string GetRemark(GetUserDispatchAccountReportModel model) { return model.LoginID; }
        internal static string GetRemark(GetUserDispatchAccountDetailReportModel model) { return model.LoginID; }
        internal static string GetRemark(SubmitWorkBenchUnfinishedReasonObject model) { return model.LoginID; }
        internal static string GetRemark(GetUserKaoQinAuditBillImageObject model) { return model.LoginID; }
    }

    internal static partial class SelfHolder096
    {
        internal static void Append(StringBuilder builder, string value) { builder.Append(value); }
    }

    internal static partial class FjordStore
    {
        internal static void AppendFormat(StringBuilder builder, string format, object[] args) { builder.AppendFormat(format, args); }
    }

    internal static partial class SelfHolder0522
    {
        internal static void AddParameter(Dictionary<string, object> parameters, string key, object value) { parameters.Add(key, value); }
    }

    internal static partial class Holder14
    {
        internal static void Add(HashObject hash, string key, object value) { hash.Add(key, value); }
    }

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

    internal static partial class SingletonHolder1353
    {
        internal static IEnumerator GetEnumerator(DataRowCollection rows) { return rows.GetEnumerator(); }
    }

    internal static partial class MarkerType103
    {
        internal static bool MoveNext(IEnumerator enumerator) { return enumerator.MoveNext(); }
    }

    internal static partial class SharedHolder56
    {
        internal static object GetCurrent(IEnumerator enumerator) { return enumerator.Current; }
    }

    internal static partial class DataRowCast
    {
        internal static DataRow Cast(object value) { return (DataRow)value; }
    }

    internal static partial class DisposableCaster
    {
        internal static IDisposable AsDisposable(IEnumerator enumerator) { return enumerator as IDisposable; }
    }

    internal static partial class CarrierGolf
    {
        internal static bool Matches(string a, string b) { return a == b; }
        internal static bool Invoke(string a, string b) { return a == b; }
        internal static bool StringEquals(string a, string b) { return a == b; }
        internal static bool IsMatch(string a, string b) { return a == b; }
    }

    internal static partial class ContextFactory
    {
        internal static DbContext CreateContext(string dbName) { return new DbContext(ConnectionStringProvider.GetConnection(), dbName); }
    }

    internal static partial class InstanceHolder0589
    {
        internal static SqlParameter CreateParameter(string name, object value) { return new SqlParameter(name, value); }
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

    internal static partial class SharedInstance93
    {
        internal static int Execute(string sql, string connectionString) { return DbHelperSQLite.Exec(connectionString, sql); }
    }

    internal static partial class InstanceHolder0677
    {
        internal static void Reset(StringBuilder builder) { builder.Clear(); }
        internal static void Clear(StringBuilder builder) { builder.Clear(); }
    }
}
