using System;
using System.Data;
using System.Web.Mvc;
using DBUtility;
using DBUtility.WEBEditionName;
using EVTAVIA;
using EVTAVIA.Controllers;
using Newtonsoft.Json;

namespace Singletons
{
    // Holders of the web management controllers: each forwards to the one framework or project
    // call it stands for.

    /// <summary>The controller's account-set database.</summary>
    internal static class InstanceHolder052
    {
        internal static string Call(BaseController c) => c.DbName;
        internal static string Invoke(BaseController c) => c.DbName;
    }

    /// <summary>The signed-in user's edition name, and the edition it names.</summary>
    internal static class Holder0704
    {
        internal static string Call(BaseController c) => c.EditionName;
        internal static string Invoke(BaseController c) => c.EditionName;
    }
    internal static class StaticHolder0362
    {
        internal static BaseWEBEditionName Call(string editionName) => WEBEditionNameFactory.Create(editionName);
        internal static BaseWEBEditionName Invoke(string editionName) => WEBEditionNameFactory.Create(editionName);
    }

    /// <summary>The account-set connections: factory, connection by database, query, value.</summary>
    internal static class Holder0132
    {
        internal static DbHelperFactory Call() => DbHelperFactory.Instance;
        internal static DbHelperFactory Invoke() => DbHelperFactory.Instance;
    }
    internal static class Holder0425
    {
        internal static DbContext Call(DbHelperFactory f, string dbName) => f.GetHelper(dbName);
        internal static DbContext Invoke(DbHelperFactory f, string dbName) => f.GetHelper(dbName);
    }
    internal static class Holder1274
    {
        internal static DataSet Call(DbContext db, string sql) => db.Query(sql);
        internal static DataSet Invoke(DbContext db, string sql) => db.Query(sql);
    }
    internal static class Holder026 { internal static object Call(DbContext db, string sql) => db.GetSingle(sql); }
    internal static class InstanceHolder0137 { internal static DataTable Call(DbContext db, string sql) => db.GetDataTable(sql); }
    internal static class InstanceHolder0348 { internal static DataTableCollection Call(DataSet ds) => ds.Tables; }
    internal static class InstanceHolder120 { internal static DataTable Call(DataTableCollection tables, int index) => tables[index]; }
    internal static class Holder079 { internal static IConnectionStringProvider Invoke() => DapperExtensions.GetConnectionString(); }
    internal static class Sentinel031 { internal static DbContext Invoke(IConnectionStringProvider p, string dbName) => DapperExtensions.GetInstance(p, dbName); }
    internal static class DataTableQuery
    {
        internal static DataTable Invoke(DbContext db, string sql, object param, IDbTransaction tran, int? timeout, CommandType commandType)
            => db.ExecuteDataTable(sql, param, tran, timeout, commandType);
    }

    /// <summary>Tables, rows and cells.</summary>
    internal static class InstanceHolder0074 { internal static DataTable Invoke() => new DataTable(); }
    internal static class EmptyHolder67 { internal static DataRowCollection Call(DataTable dt) => dt.Rows; }
    internal static class StaticHolder0492 { internal static int Call(DataRowCollection rows) => rows.Count; }
    internal static class InstanceHolder082 { internal static DataRow Call(DataRowCollection rows, int index) => rows[index]; }
    internal static class RowFieldReader { internal static object Call(DataRow row, string column) => row[column]; }
    internal static class SelfInstanceHolder106 { internal static string Call(object value) => Convert.ToString(value); }
    internal static class Marker142 { internal static DataRow[] Call(DataTable dt, string filter) => dt.Select(filter); }
    internal static class DataRowArrayLength { internal static int GetLength(DataRow[] rows) => rows.Length; }

    /// <summary>Texts and values.</summary>
    internal static class Sentinel0473
    {
        internal static bool Call(string s) => string.IsNullOrEmpty(s);
        internal static bool Invoke(string s) => string.IsNullOrEmpty(s);
    }
    internal static class ConstantHolder060 { internal static string Invoke(string format, string arg) => string.Format(format, arg); }
    internal static class Holder0922 { internal static string Invoke(string format, object[] args) => string.Format(format, args); }
    internal static class ObjectArrayFactory { internal static object[] CreateArray(int length) => new object[length]; }
    internal static class SingletonHolder0238 { internal static bool Invoke(string a, string b) => string.Equals(a, b); }
    internal static class SingletonHolder0525 { internal static string Invoke(BaseController c) => c.UserID; }
    internal static class InstanceHolder0815 { internal static object Invoke(string teamId) => new { TeamID = teamId }; }
    internal static class StaticHolder1462 { internal static string Invoke(object value) => JsonConvert.SerializeObject(value); }
    internal static class InstanceHolder1325 { internal static object Invoke(int code) => new { code }; }
    internal static class Sentinel1373 { internal static object Invoke(int code, string data, string data2) => new { code, data, data2 }; }

    /// <summary>The reply envelope and errors.</summary>
    internal static class Sentinel125 { internal static WebResResult Invoke() => new WebResResult(); }
    internal static class SingletonHolder1316 { internal static void Call(WebResResult r, int code) => r.code = code; }
    internal static class SingletonHolder0379 { internal static void Call(WebResResult r, DataTable data) => r.data = data; }
    internal static class EmberBeacon { internal static void Call(WebResResult r, string msg) => r.msg = msg; }
    internal static class InstanceHolder0218
    {
        internal static string Call(Exception ex) => ex.Message;
        internal static string Invoke(Exception ex) => ex.Message;
    }
    internal static class Holder034 { internal static ActionResult Invoke(Controller c, string text) => new ContentResult { Content = text }; }
}
