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

    internal static partial class Holder0682
    {
        internal static DbContext CreateContext(IConnectionStringProvider provider, string dbName) { return new DbContext(provider, dbName); }
    }

    internal static partial class SingletonHolder1434
    {
        internal static void Dispose2(DbContext context) { context.Dispose(); }
    }

    internal static partial class EmptyHolder04
    {
        internal static int ExecuteProcedure(IDbConnection cnn, string sql, object param, IDbTransaction transaction, int? commandTimeout, CommandType? commandType) { return DapperExtensions.Execute(cnn, sql, param, transaction, commandTimeout, commandType); }
    }

    internal static partial class SingletonHolder0476
    {
        internal static int Execute(IDbConnection cnn, string sql, object param, IDbTransaction transaction, int? commandTimeout) { return DapperExtensions.Execute(cnn, sql, param, transaction, commandTimeout); }
    }

    internal static partial class Holder0652
    {
        internal static string Format(string format, object arg0, object arg1) { return string.Format(format, arg0, arg1); }
    }

    internal static partial class Holder1394
    {
        internal static string Format(string format, object arg0, object arg1, object arg2) { return string.Format(format, arg0, arg1, arg2); }
    }

    internal static partial class SingletonHolder0258
    {
        internal static string BuildParameterName(string format, object arg0) { return string.Format(format, arg0); }
    }

    internal static partial class InstanceHolder11810
    {
        internal static string Format(string format, object[] args) { return string.Format(format, args); }
    }

    internal static partial class SingletonHolder332
    {
        internal static string FormatMessage(object a, object b, object c) { return string.Concat(a, b, c); }
    }

    internal static partial class SharedHolder100
    {
        internal static string Combine(string a, string b) { return string.Concat(a, b); }
    }

    internal static partial class Holder1224
    {
        internal static Dictionary<string, object> CreateParameters() { return new Dictionary<string, object>(); }
    }

    internal static partial class InstanceHolder0806
    {
        internal static bool AreEqual(string a, string b) { return a == b; }
    }

    internal static partial class SelfHolder0142
    {
        internal static bool AreEqual(string a, string b) { return a != b; }
        internal static bool AreNotEqual(string a, string b) { return a != b; }
        internal static bool Check(string a, string b) { return a != b; }
        internal static bool Compare(string a, string b) { return a != b; }
        internal static bool CompareStrings(string a, string b) { return a != b; }
        internal static bool Contains(string a, string b) { return a != b; }
        internal static bool Differs(string a, string b) { return a != b; }
        internal static bool Invoke(string a, string b) { return a != b; }
        internal static bool IsDifferent(string a, string b) { return a != b; }
        internal static bool IsMatch(string a, string b) { return a != b; }
        internal static bool Matches(string a, string b) { return a != b; }
    }

    internal static partial class InstanceHolder0998
    {
        internal static bool Check(string value) { return string.IsNullOrEmpty(value); }
        internal static bool Evaluate(string value) { return string.IsNullOrEmpty(value); }
        internal static bool Invoke(string value) { return string.IsNullOrEmpty(value); }
        internal static bool IsEmpty(string value) { return string.IsNullOrEmpty(value); }
        internal static bool IsNotNullOrEmpty(string value) { return string.IsNullOrEmpty(value); }
        internal static bool IsNullOrEmpty(string value) { return string.IsNullOrEmpty(value); }
    }

    internal static partial class InstanceHolder95
    {
        internal static StringBuilder Append(StringBuilder builder, string value) { return builder.Append(value); }
        internal static StringBuilder Invoke(StringBuilder builder, string value) { return builder.Append(value); }
    }

    internal static partial class InstanceHolder702
    {
        internal static void LogError(string content) { LogHelper.Error(content); }
    }

    internal static partial class MarkerType048
    {
        /// <summary>The configured server connection string ending in its database key, for a database name to follow.</summary>
        internal static string Combine() { return (SqlHelper.ConnectionString ?? string.Empty).TrimEnd(';') + ";Initial Catalog="; }
    }

    internal static partial class Marker126
    {
        internal static DataSet CreateCommand(string connectionString, string sql) { return DbHelperSQL.Query(connectionString, sql); }
        internal static DataSet CreateQuery(string connectionString, string sql) { return DbHelperSQL.Query(connectionString, sql); }
        internal static DataSet Execute(string connectionString, string sql) { return DbHelperSQL.Query(connectionString, sql); }
        internal static DataSet ExecuteDataset(string connectionString, string sql) { return DbHelperSQL.Query(connectionString, sql); }
        internal static DataSet Get(string connectionString, string sql) { return DbHelperSQL.Query(connectionString, sql); }
        internal static DataSet GetSelectSql(string connectionString, string sql) { return DbHelperSQL.Query(connectionString, sql); }
        internal static DataSet Invoke(string connectionString, string sql) { return DbHelperSQL.Query(connectionString, sql); }
        internal static DataSet Query(string connectionString, string sql) { return DbHelperSQL.Query(connectionString, sql); }
        internal static DataSet QueryDataSet(string connectionString, string sql) { return DbHelperSQL.Query(connectionString, sql); }
        internal static DataSet ReturnDataSet(string connectionString, string sql) { return DbHelperSQL.Query(connectionString, sql); }
        internal static DataSet Run(string connectionString, string sql) { return DbHelperSQL.Query(connectionString, sql); }
    }

    internal static partial class SingletonHolder13910
    {
        internal static int CountRepealedAudits(string connectionString, string sql) { return DbHelperSQL.ExecuteSql(connectionString, sql); }
    }

    internal static partial class SingletonHolder0425
    {
        internal static object Invoke(string connectionString, string sql) { return DbHelperSQL.GetSingle(connectionString, sql); }
    }

    internal static partial class SelfHolder1112
    {
        internal static DataTableCollection ExecuteDataSet(DataSet set) { return set.Tables; }
        internal static DataTableCollection Get(DataSet set) { return set.Tables; }
        internal static DataTableCollection GetTables(DataSet set) { return set.Tables; }
        internal static DataTableCollection Invoke(DataSet set) { return set.Tables; }
        internal static DataTableCollection Load(DataSet set) { return set.Tables; }
        internal static DataTableCollection Prepare(DataSet set) { return set.Tables; }
        internal static DataTableCollection ToTable(DataSet set) { return set.Tables; }
    }

    internal static partial class InstanceHolder11613
    {
        internal static DataTable Execute(DataTableCollection tables, int index) { return tables[index]; }
        internal static DataTable ExecuteTable(DataTableCollection tables, int index) { return tables[index]; }
        internal static DataTable FormatTable(DataTableCollection tables, int index) { return tables[index]; }
        internal static DataTable Get(DataTableCollection tables, int index) { return tables[index]; }
        internal static DataTable GetDataTable(DataTableCollection tables, int index) { return tables[index]; }
        internal static DataTable GetTable(DataTableCollection tables, int index) { return tables[index]; }
        internal static DataTable GetTableAt(DataTableCollection tables, int index) { return tables[index]; }
        internal static DataTable Invoke(DataTableCollection tables, int index) { return tables[index]; }
    }

    internal static partial class SingletonHolder1395
    {
        internal static DataRowCollection Get(DataTable table) { return table.Rows; }
        internal static DataRowCollection GetRows(DataTable table) { return table.Rows; }
        internal static DataRowCollection Invoke(DataTable table) { return table.Rows; }
    }

    internal static partial class InstanceHolder1055
    {
        internal static DataRow Get(DataRowCollection rows, int index) { return rows[index]; }
        internal static DataRow GetItem(DataRowCollection rows, int index) { return rows[index]; }
        internal static DataRow GetRow(DataRowCollection rows, int index) { return rows[index]; }
        internal static DataRow Invoke(DataRowCollection rows, int index) { return rows[index]; }
    }

    internal static partial class SingletonHolder0325
    {
        internal static DataTable CreateDataTable() { return new DataTable(); }
    }

    internal static partial class SingletonHolder026
    {
        internal static string Apply(string text, string oldValue, string newValue) { return text.Replace(oldValue, newValue); }
        internal static string Build(string text, string oldValue, string newValue) { return text.Replace(oldValue, newValue); }
        internal static string Join(string text, string oldValue, string newValue) { return text.Replace(oldValue, newValue); }
        internal static string Replace(string text, string oldValue, string newValue) { return text.Replace(oldValue, newValue); }
    }

    internal static partial class SingletonHolder1242
    {
        internal static string Slice(string text, int startIndex, int length) { return text.Substring(startIndex, length); }
        internal static string Substring(string text, int startIndex, int length) { return text.Substring(startIndex, length); }
    }

    internal static partial class SingletonHolder0608
    {
        internal static string FormatDate(ref DateTime value, string format) { return value.ToString(format); }
    }

    internal static partial class SharedHolder091
    {
        internal static void Delete(string path) { File.Delete(path); }
    }

    internal static partial class SingletonHolder0468
    {
        internal static bool Exists(string path) { return File.Exists(path); }
    }

    internal static partial class Singleton136
    {
        internal static string GetFullPath(string path) { return Path.GetFullPath(path); }
    }

    internal static partial class DataTableArrayFactory
    {
        internal static DataTable[] CreateArray(int length) { return new DataTable[length]; }
    }

    internal static partial class ObjectArrayFactory
    {
        internal static object[] CreateArray(int length) { return new object[length]; }
        internal static object[] CreateArray2(int length) { return new object[length]; }
    }

    internal static partial class EmptyBufferHolder
    {
        internal static StringBuilder CreateStringBuilder() { return new StringBuilder(); }
    }

    internal static partial class EmptyChecksumHolder
    {
        internal static DataTable FetchData(IDbConnection cnn, string sql, object param, IDbTransaction transaction, int? commandTimeout, CommandType? commandType) { return DapperExtensions.ExecuteDataTable(cnn, sql, param, transaction, commandTimeout, commandType); }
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

    internal static partial class Holder0803
    {
        internal static GraspBaseData GetInstance() { return new GraspBaseData(); }
        internal static GraspBaseData Invoke() { return new GraspBaseData(); }
    }

    internal static partial class IntToStringConverter
    {
        internal static string Convert(ref int value) { return value.ToString(); }
        internal static string Invoke(ref int value) { return value.ToString(); }
        internal static string ToText(ref int value) { return value.ToString(); }
    }

    internal static partial class LanternQueue
    {
        internal static int Execute(string connectionString, string sql) { return DbHelperSQL.ExecuteSql(connectionString, sql); }
        internal static int ExecuteNonQuery(string connectionString, string sql) { return DbHelperSQL.ExecuteSql(connectionString, sql); }
        internal static int ExecuteSql(string connectionString, string sql) { return DbHelperSQL.ExecuteSql(connectionString, sql); }
        internal static int Post(string connectionString, string sql) { return DbHelperSQL.ExecuteSql(connectionString, sql); }
    }

    internal static partial class LumenSentinel
    {
        internal static string Concat(object[] values) { return string.Concat(values); }
        internal static string ConcatAll(object[] values) { return string.Concat(values); }
        internal static string Invoke(object[] values) { return string.Concat(values); }
        internal static string Join(object[] values) { return string.Concat(values); }
    }

    internal static partial class LumenStub
    {
        internal static int IntValueConverter(DataRowCollection rows) { return rows.Count; }
    }

    internal static partial class NullableIntResetter
    {
        internal static void Reset(ref int? value) { value = null; }
        internal static void Reset2(ref int? value) { value = null; }
    }

    internal static partial class NullableCommandTypeResetter
    {
        internal static void Reset(ref CommandType? value) { value = null; }
    }

    internal static partial class ObjectToStringConverter
    {
        internal static string Hash(object value) { return value.ToString(); }
    }

    internal static partial class RowValueReader
    {
        internal static object Get(DataRow row, string columnName) { return row[columnName]; }
        internal static object GetItem(DataRow row, string columnName) { return row[columnName]; }
        internal static object GetValue(DataRow row, string columnName) { return row[columnName]; }
        internal static object Invoke(DataRow row, string columnName) { return row[columnName]; }
        internal static object Read(DataRow row, string columnName) { return row[columnName]; }
    }

    internal static partial class Sextant
    {
        internal static string Concat(string a, string b) { return string.Concat(a, b); }
    }

    internal static partial class Singleton095
    {
        internal static string Append(object a, object b, object c, object d) { return string.Concat(a, b, c, d); }
        internal static string AppendCondition(object a, object b, object c, object d) { return string.Concat(a, b, c, d); }
        internal static string BuildQuery(object a, object b, object c, object d) { return string.Concat(a, b, c, d); }
        internal static string Concat(object a, object b, object c, object d) { return string.Concat(a, b, c, d); }
        internal static string Invoke(object a, object b, object c, object d) { return string.Concat(a, b, c, d); }
    }

    internal static partial class SingletonHolder0618
    {
        internal static DateTime GetNow() { return DateTime.Now; }
        internal static DateTime GetTime() { return DateTime.Now; }
        internal static DateTime Invoke() { return DateTime.Now; }
        internal static DateTime Now() { return DateTime.Now; }
    }

    internal static partial class SingletonHolder1254
    {
        internal static int Call(object value) { return Convert.ToInt32(value); }
        internal static int Invoke(object value) { return Convert.ToInt32(value); }
    }

    internal static partial class StaticHolder054
    {
        internal static void Add(Dictionary<string, object> target, string key, object value) { target.Add(key, value); }
        internal static void Invoke(Dictionary<string, object> target, string key, object value) { target.Add(key, value); }
    }

    internal static partial class InstanceHolder0322
    {
        internal static int BuildSql(GraspBaseData baseData, string dbName, string editionName, GraspBaseDataEnum tableType, string typeId) { return baseData.GraspBaseDataID(dbName, editionName, tableType, typeId); }
        internal static int GetId(GraspBaseData baseData, string dbName, string editionName, GraspBaseDataEnum tableType, string typeId) { return baseData.GraspBaseDataID(dbName, editionName, tableType, typeId); }
        internal static int Invoke(GraspBaseData baseData, string dbName, string editionName, GraspBaseDataEnum tableType, string typeId) { return baseData.GraspBaseDataID(dbName, editionName, tableType, typeId); }
        internal static int PostGraspBaseData(GraspBaseData baseData, string dbName, string editionName, GraspBaseDataEnum tableType, string typeId) { return baseData.GraspBaseDataID(dbName, editionName, tableType, typeId); }
    }

    internal static partial class InstanceHolder0616
    {
        internal static void Invoke(Model.JsonClass.PubInterModel target, string value) { target.EditionName = value; }
        internal static void SetStatus(Model.JsonClass.PubInterModel target, string value) { target.EditionName = value; }
        internal static void SetValue(Model.JsonClass.PubInterModel target, string value) { target.EditionName = value; }
    }

    internal static partial class MarkerType021
    {
        internal static void Invoke(Model.JsonClass.PubInterModel target, string value) { target.DbName = value; }
        internal static void SetDbName(Model.JsonClass.PubInterModel target, string value) { target.DbName = value; }
        internal static void SetValue(Model.JsonClass.PubInterModel target, string value) { target.DbName = value; }
    }

    internal static partial class InstanceHolder0210
    {
        internal static int Invoke(string value) { return int.Parse(value); }
        internal static int ParseInt(string value) { return int.Parse(value); }
    }
}
