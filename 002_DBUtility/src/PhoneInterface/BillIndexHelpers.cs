using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using static Model.JsonClass;

// What Belrator_BillIndex calls: its statements on the account set's database, the insert
// statements of the bill and its lists, and the edition that answers the month-end checks.
namespace DBUtility.PhoneInterface
{
    internal static class Status
    {
        internal static void SetState(params string[] state) { LogHelper.Error(string.Join(" ", state)); }
    }

    /// <summary>TransactionFailed.Result is what DbHelperSQL.ExecuteSqlTran hands back when its transaction failed.</summary>
    internal static class TransactionFailed { internal static readonly object Result = new object(); }

    public partial class SubmitBill
    {
        /// <summary>The bill's processing after it is saved (the account set's procedure of that name).</summary>
        public void BillProc(string DbName, string EditionName, string BillNumberID, string BillProcType)
        {
            AccountSetProcedure.Run(DbName, "BillProc", new { EditionName, BillNumberID, BillProcType });
        }
    }

    public partial class Belrator_BillIndex
    {
        /// <summary>The edition of the account set.</summary>
        private static BasePhoneInterface GetAssemblyName(string EditionName) { return BasePhoneInterface.GetPhoneInterface(EditionName); }

        /// <summary>An insert of the object's simple values (texts, numbers, dates) into the table of the name.</summary>
        private static string InsertSql(string table, object item)
        {
            var values = item.GetType().GetProperties()
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0 && (p.PropertyType.IsValueType || p.PropertyType == typeof(string)))
                .Select(p => new { p.Name, Value = p.GetValue(item) }).Where(v => v.Value != null).ToList();
            return "insert into [" + table + "] ([" + string.Join("],[", values.Select(v => v.Name)) + "]) values ('"
                + string.Join("','", values.Select(v => Convert.ToString(v.Value).Replace("'", "''"))) + "');";
        }
        private static string InsertListSql(string table, IEnumerable items) { return string.Concat(items.Cast<object>().Select(i => InsertSql(table, i))); }

        private static string Billindex(BillIndex model) { return InsertSql("BillIndex", model); }
        private static string BillPayListSql(List<BillPayList> model) { return InsertListSql("BillPayList", model); }
        private static string BillMulBrandListSql(List<BillMulBrandList> model) { return InsertListSql("BillMulBrandList", model); }
        private static string BillIndexListSql(List<BillList> model) { return InsertListSql("BillList", model); }
    }

    public abstract partial class BasePhoneInterface
    {
        /// <summary>The bill falls in a month already closed (the account set's IsMonthProc answers a non-zero value).</summary>
        public virtual bool IsMonthProc1(string DbName, BillIndex Model, string EditionName)
        {
            string answer = AccountSetProcedure.FirstCell(AccountSetProcedure.Run(DbName, "IsMonthProc", new { Model.BillNumberID, Model.BillDate, EditionName }));
            return answer != "" && answer != "0";
        }

        /// <summary>Whether the bill is an opening-balance entry (the account set's IsOpeningAccounts answer).</summary>
        public virtual string IsOpeningAccounts1(string DbName, int STypeRecID, string EditionName, string BillType, string BillID)
        {
            return AccountSetProcedure.FirstCell(AccountSetProcedure.Run(DbName, "IsOpeningAccounts", new { STypeRecID, EditionName, BillType, BillID }));
        }
    }

    internal static class DbHelperSQLPhoneExtensions
    {
        internal static DataSet Query(this DbHelperSQL helper, string sql, SqlParameter[] parameters) { return DbHelperSQL.Query(helper.BoundConnectionString, sql, parameters); }
        internal static int ExecuteSql(this DbHelperSQL helper, string sql, SqlParameter[] parameters) { return DbHelperSQL.ExecuteSql(helper.BoundConnectionString, sql, parameters); }
    }
}

namespace DBUtility
{
    public partial class DbHelperSQL
    {
        internal string BoundConnectionString { get { return boundConnectionString; } }

        /// <summary>The statement with the image as its @fs parameter.</summary>
        public int ExecuteSqlInsertImg(string sql, byte[] image)
        {
            return ExecuteSql(boundConnectionString, sql, new SqlParameter("@fs", SqlDbType.Image) { Value = image });
        }

        /// <summary>The number the statement selects (0 when it selects none).</summary>
        public int ExecuteMaxId(string sql)
        {
            object value = GetSingle(boundConnectionString, sql);
            return value == null || value == DBNull.Value ? 0 : Convert.ToInt32(value);
        }

        /// <summary>Runs the statements in one transaction: the rows they changed, or PhoneInterface.TransactionFailed.Result when it failed.</summary>
        public object ExecuteSqlTran(List<string> sqls)
        {
            try { return SqlHelper.ExecuteSqlTran(boundConnectionString, sqls.Where(s => !string.IsNullOrWhiteSpace(s)).ToArray()); }
            catch (SqlException ex) { LogHelper.Error(ex.ToString()); return PhoneInterface.TransactionFailed.Result; }
        }
    }

    public partial class GraspBaseData
    {
        /// <summary>The configured server's connection string (the data classes bind it to an account set's database).</summary>
        public static string GetEditionName() { return SqlHelper.ConnectionString; }
        public static DbContext GetConn(string connectionString, string DbName) { return new DbContext(SqlHelper.BuildConnectionString(connectionString, DbName)); }
    }
}
