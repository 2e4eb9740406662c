using System;
using System.Data;
using System.Text;
using DBUtility;

namespace Singletons
{
    // Forwarding helpers of this part: each one does exactly the framework or project call its
    // name and call sites show.
    internal static class Holder055
    {
        internal static bool IsNullOrEmpty(string value) { return string.IsNullOrEmpty(value); }
        internal static bool Call(string value) { return string.IsNullOrEmpty(value); }
        internal static bool Invoke(string value) { return string.IsNullOrEmpty(value); }
    }
    internal static class DefaultValueHolder094
    {
        internal static bool IsNullOrEmpty(string value) { return string.IsNullOrEmpty(value); }
        internal static bool Invoke(string value) { return string.IsNullOrEmpty(value); }
    }
    internal static class Holder013
    {
        internal static string GetText(StringBuilder sb) { return sb.ToString(); }
        internal static string Invoke(object value) { return value.ToString(); }
    }
    internal static class Choice09
    {
        internal static bool Call(string a, string b) { return a == b; }
        internal static bool Invoke(string a, string b) { return a == b; }
    }
    internal static class DefaultValueHolder096 { internal static StringBuilder NewStringBuilder() { return new StringBuilder(); } }
    internal static class SqlTextAppender { internal static StringBuilder Append(StringBuilder sb, string text) { return sb.Append(text); } }
    internal static class InstanceHolder972 { internal static DataTable NewDataTable() { return new DataTable(); } }
    internal static class SingletonHolder0283
    {
        internal static string Concat(string a, string b, string c) { return string.Concat(a, b, c); }
        internal static string Call(string a, string b, string c) { return string.Concat(a, b, c); }
    }

    // The data-access chain: the connection provider, a context on one database, a query on it.
    internal static class DefaultHolder002 { internal static IConnectionStringProvider GetFactory() { return ConnectionStringProvider.GetConnection(); } internal static IConnectionStringProvider Invoke() { return GetFactory(); } }
    internal static class Marker102 { internal static IConnectionStringProvider GetFactory() { return ConnectionStringProvider.GetConnection(); } internal static IConnectionStringProvider Call() { return GetFactory(); } }
    internal static class DefaultHolder012
    {
        internal static DbContext CreateContext(IConnectionStringProvider provider, string dbName) { return new DbContext(provider, dbName); }
        internal static DbContext Invoke(IConnectionStringProvider provider, string dbName) { return new DbContext(provider, dbName); }
    }
    internal static class Choice22
    {
        internal static DbContext CreateContext(IConnectionStringProvider provider, string dbName) { return new DbContext(provider, dbName); }
        internal static DbContext Call(IConnectionStringProvider provider, string dbName) { return new DbContext(provider, dbName); }
    }
    internal static class Choice76
    {
        internal static void Dispose(DbContext context) { context.Dispose(); }
        internal static void Invoke(DbContext context) { context.Dispose(); }
    }
    internal static class SingletonHolder066
    {
        internal static DataSet ExecuteDataSet(DbContext context, string sql) { return context.ExecuteDataSet(sql); }
        internal static DataSet Invoke(DbContext context, string sql) { return context.ExecuteDataSet(sql); }
    }
    internal static class InstanceHolder144
    {
        internal static DataTableCollection GetTables(DataSet ds) { return ds.Tables; }
        internal static DataTableCollection Invoke(DataSet ds) { return ds.Tables; }
    }
    internal static class Marker026
    {
        internal static DataTable GetTable(DataTableCollection tables, int index) { return tables[index]; }
        internal static DataTable Invoke(DataTableCollection tables, int index) { return tables[index]; }
    }
    internal static class StoredProcedureRunner
    {
        internal static DataTable Execute(DbContext context, string sql, object param, IDbTransaction transaction, int? commandTimeout, CommandType commandType)
        {
            return context.ExecuteDataTable(sql, param, transaction, commandTimeout, commandType);
        }
        internal static DataTable Call(DbContext context, string sql, object param, IDbTransaction transaction, int? commandTimeout, CommandType commandType)
        {
            return context.ExecuteDataTable(sql, param, transaction, commandTimeout, commandType);
        }
    }
    // The procedures' parameter objects (Dapper takes the member name as the parameter name).
    internal static class AccountParameters { internal static object Create(string virtualname) { return new { virtualname }; } }
    internal static class DefaultInstanceHolder { internal static object Create(string ZTCode) { return new { ZTCode }; } }

    // The part's log and gzip helpers are the data layer's.
    internal static class SingletonHolder1103 { internal static void Error(string content) { DBUtility.LogHelper.Error(content); } }
    internal static class DefaultHolder124 { internal static void Error(string api, string content) { DBUtility.LogHelper.Error(api, content); } }
    internal static class EmptyHolder37 { internal static void Error(string edition, string api, string content) { DBUtility.LogHelper.Error(edition, api, content); } }
    internal static class Choice23 { internal static void Error(string edition, string api, string billId, string content) { DBUtility.LogHelper.Error(edition, api, billId, content); } }
    internal static class Marker34 { internal static DBUtility.Common.GZipHelper Create() { return new DBUtility.Common.GZipHelper(); } }
    internal static class InstanceHolder1363 { internal static string Compress(DBUtility.Common.GZipHelper helper, string text) { return helper.Compress(text); } }
    internal static class EmptyHolder63 { internal static string Decompress(DBUtility.Common.GZipHelper helper, string text) { return helper.Decompress(text); } }

    // Properties/Resources.cs: the resource set of this assembly.
    internal static class ResourcesHandle { internal static RuntimeTypeHandle GetTypeHandle() { return typeof(BLL.Properties.Resources).TypeHandle; } }
    internal static class DefaultHolder034 { internal static Type GetTypeFromHandle(RuntimeTypeHandle handle) { return Type.GetTypeFromHandle(handle); } }
    internal static class SharedHolder065 { internal static System.Reflection.Assembly GetAssembly(Type type) { return type.Assembly; } }
    internal static class ByteArrayCaster { internal static byte[] CastToByteArray(object value) { return (byte[])value; } }
}
