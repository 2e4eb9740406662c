using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using Dapper;

// Data services the phone classes (LoginIF, SummaryIF's editions, LegacyPhoneExporter) call: statements
// and account-set procedures on the account set's database, the local SQLite export of base data,
// and the program settings they read.
namespace DBUtility.PhoneInterface
{
    internal sealed class HHDbOperate
    {
        internal DbContext GetDbContext(string dbName) { return new DbContext(ConnectionStringProvider.GetConnection(), dbName); }
    }

    internal interface IDbContextFactory { DbContext GetDbContext(string dbName); }

    internal sealed class DataDBService : IDbContextFactory
    {
        public DbContext GetDbContext(string dbName) { return new HHDbOperate().GetDbContext(dbName); }

        internal DataTable GetDataTableBySQLCommand(DbContext db, string sql, object param)
        {
            using (db) { return db.ExecuteDataTable(sql, param); }
        }

        /// <summary>A call given as "procedure;value1;value2;...": the account set's procedure with the values in order.</summary>
        private static int RunCall(string dbName, string call, Func<DbContext, string, DynamicParameters, int> run)
        {
            string[] parts = call.Split(';');
            DynamicParameters parameters = new DynamicParameters();
            List<string> names = new List<string>();
            for (int i = 1; i < parts.Length; i++) { names.Add("@p" + i); parameters.Add("@p" + i, parts[i]); }
            using (DbContext db = GetStatic(dbName))
            {
                return run(db, "exec " + parts[0] + " " + string.Join(",", names), parameters);
            }
        }
        private static DbContext GetStatic(string dbName) { return new HHDbOperate().GetDbContext(dbName); }

        internal DataTable GetDataTable(string dbName, string call)
        {
            DataTable result = null;
            RunCall(dbName, call, (db, sql, p) => { result = db.ExecuteDataTable(sql, p); return result.Rows.Count; });
            return result;
        }

        internal int CreateOrDelOrUpdateData(string dbName, string call) { return RunCall(dbName, call, (db, sql, p) => db.Execute(sql, p)); }

        /// <summary>The account set's product search groups.</summary>
        internal DataTable GetPTypeSearchGroup(string dbName, string where, object param, string editionName)
        {
            return GetDataTableBySQLCommand(GetDbContext(dbName), "select * from PTypeSearchGroup" + (string.IsNullOrEmpty(where) ? "" : " where " + where), param);
        }
    }

    /// <summary>The program's settings of the phone data export (appSettings, lists separated by commas).</summary>
    internal static class DataMainService
    {
        internal static string Setting(string name) { return ConfigurationManager.AppSettings[name] ?? string.Empty; }
        internal static ArrayList List(string name) { return new ArrayList(Setting(name).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)); }
        /// <summary>The price and template options of the bill-price export.</summary>
        internal static ArrayList GetIxverixForBillPrice() { return List("BillPriceOptions"); }
    }

    internal static class DT { internal const string BILLTYPE_VANSALE = "BILLTYPE_VANSALE"; }

    internal static class Utils
    {
        /// <summary>The text without what could end or extend an SQL condition (quotes, semicolons, comments).</summary>
        internal static string KillSqlWhere(string value) { return (value ?? string.Empty).Replace("'", "").Replace(";", "").Replace("--", "").Trim(); }
        internal static string ObjToString(object value) { return Convert.ToString(value); }
    }

    internal static class LicenseIF
    {
        /// <summary>The list of bill totals a save goes through (a new one when there is none yet).</summary>
        internal static List<object> BillSigningTotal(List<object> totals) { return totals ?? new List<object>(); }
    }

    public abstract partial class BasePhoneInterface
    {
        /// <summary>The account set's companion (same-goods) price data written to the SQLite file.</summary>
        protected virtual bool Belrator_PriceType_SWTXData_FillSqlite(string DbName, string typeid, string connectstr, string xiwamaxnumber)
        {
            DataTable dt = new DataDBService().GetDataTableBySQLCommand(new HHDbOperate().GetDbContext(DbName), "select * from PriceType where TypeID=@typeid", new { typeid });
            return SQLiteFill.SQLiteDataFill(dt, "PriceType", connectstr);
        }

        protected virtual bool Belrator_PriceType_InsertPtypeSearchGroup(DataTable dt, string tableName, string connectstr)
        {
            return SQLiteFill.SQLiteDataFill(dt, tableName, connectstr);
        }

        protected virtual bool Belrator_PriceType_BasicInfoDataTable_FillSqlite(string DbName, string connectstr, string typeid, string EditionName, string xiwamaxnumber, ArrayList TN)
        {
            DataTable dt = new DataDBService().GetDataTableBySQLCommand(new HHDbOperate().GetDbContext(DbName), "select * from PType where TypeID like @typeid + '%'", new { typeid });
            return SQLiteFill.SQLiteDataFill(dt, "PType", connectstr);
        }

        /// <summary>The bills of the type with the given conditions on the bill centre (alias BC).</summary>
        protected static string BillGet_GenerateSQL(string billType, string clientCondition, string extra, string deptCondition, string salesCondition)
        {
            return "SELECT BC.UID,BC.BDATE,BC.BEID,BC.DRID,BC.FSID,BC.ILNAME,BC.KVID FROM BillCenter BC WHERE BC.BillType='" + billType.Replace("'", "''") + "'"
                + clientCondition + extra + deptCondition + salesCondition;
        }
    }

    partial class ElnoRix_13_0 { protected new List<object> insertPtype; }
    partial class PhoneJobBase { protected new List<object> insertPtype; }

    partial class LegacyPhoneExporter
    {
        private static string GetSelectcCsetValue(string name) { return DataMainService.Setting(name); }
        private static ArrayList getTemplatenumInfo() { return DataMainService.List("PhoneTemplates"); }

        /// <summary>The account set has bills of the type beyond the number the phone last read.</summary>
        private static bool GetViceRequest_RequestESUpdate(string DbName, string typeid, string xiwamaxnumber)
        {
            using (DbContext db = new HHDbOperate().GetDbContext(DbName))
            {
                return db.ExecuteScalar<int>("select count(1) from BillIndex where BillType=@typeid and BillNumberID>@max", new { typeid, max = xiwamaxnumber }) > 0;
            }
        }

        /// <summary>Writes the account set's base data of the type to the SQLite file; the number of rows written.</summary>
        private int Belrator_PriceType_BasicInfoData(string DbName, string typeid, string EditionName, string xiwamaxnumber, ArrayList TN)
        {
            DataTable dt = new DataDBService().GetDataTableBySQLCommand(new HHDbOperate().GetDbContext(DbName), "select * from PType where TypeID like @typeid + '%'", new { typeid });
            return SQLiteFill.SQLiteDataFill(dt, "PType", DataMainService.Setting("PhoneSQLiteConnection")) ? dt.Rows.Count : 0;
        }

        private static DataTable getAllCarInServerSideTable()
        {
            return DbHelperSQL.getOracleServerDbHelperInstance().Query("select * from Car").Tables[0];
        }

        private bool FillSqlite_TecStand(string DbName, string connectstr, string typeid)
        {
            return SQLiteFill.SQLiteDataFill(GetWorkShopCYList(DbName, null), "WorkShopCYList", connectstr);
        }

        /// <summary>The inlay options already in the SQLite file.</summary>
        private static bool GetInlayInfoBySqlite(string DbName, string connectstr, string typeid)
        {
            return DbHelperSQLite.Query(connectstr, "select count(1) from sqlite_master where name='InlayOption'").Tables[0].Rows[0][0].ToString() != "0";
        }
    }
}

namespace DBUtility
{
    public partial class DbHelperSQL
    {
        /// <summary>A helper on the configured server's master database (statements name their databases in full).</summary>
        public static DbHelperSQL getOracleServerDbHelperInstance() { return new DbHelperSQL(SqlHelper.ConnectionString, ConnectionStringProvider.MasterDb); }
    }
}
