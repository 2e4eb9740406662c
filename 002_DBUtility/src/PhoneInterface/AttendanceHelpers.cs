using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using RALMEVEL.HashObject;

// The names under which the attendance classes (Belrator_UserKaoQin) reach their data and constants.
namespace DBUtility.PhoneInterface
{
    internal static class M_BaseConst { internal const int CONSTVALUE0 = 0; internal const int CONSTVALUE1 = 1; }
    internal static class M_PublicClass { internal const bool CONSTBOOLTRUE = true; internal const bool CONSTBOOLFALSE = false; }
    internal static class M_Const
    {
        /// <summary>What DBHelperPub.ExecuteTranListSql hands back when its transaction committed.</summary>
        internal static readonly object CONST_SEGTXRETURN = new object();
    }

    /// <summary>
    /// Stand-in for the table of hidden (base64) SQL texts: its data is not in the first commit. Each
    /// member holds its own name, base64-encoded like the table's texts, so the code's own decode
    /// yields the key unchanged.
    /// </summary>
    internal static class M_ParamTableObject
    {
        private static string Key(string name) { return Convert.ToBase64String(Encoding.UTF8.GetBytes(name)); }
        internal static readonly string D7 = Key("D7"), D8 = Key("D8"), D9 = Key("D9"), D10 = Key("D10"), DES = Key("DES"), D12 = Key("D12"),
            D13 = Key("D13"), D15 = Key("D15"), D16 = Key("D16"), D16a = Key("D16a"), CF6 = Key("CF6"), CF8 = Key("CF8"), X34 = Key("X34"),
            CT0 = Key("CT0"), A1452e = Key("A1452e");
    }

    internal static class M_BaseString
    {
        internal static string Base64UTF8Decode(string value) { return Encoding.UTF8.GetString(Convert.FromBase64String(value)); }
    }

    internal static class M_ConstKey
    {
        internal static string NorthwindConnectionString(string dbName) { return PublicHelper.sConn(dbName); }
    }

    internal static class DBHelperPub
    {
        internal static DataTable ExecuteTable(string connectionString, string sql) { return SqlHelper.ExecuteDataTable(connectionString, sql); }

        /// <summary>Runs the statements in one transaction: M_Const.CONST_SEGTXRETURN once committed, else the failure's message.</summary>
        internal static object ExecuteTranListSql(string connectionString, List<string> sqls)
        {
            try
            {
                SqlHelper.ExecuteSqlTran(connectionString, sqls.ToArray());
                return M_Const.CONST_SEGTXRETURN;
            }
            catch (SqlException ex)
            {
                return ex.Message;
            }
        }
    }

    /// <summary>Contexts on an account set's database.</summary>
    internal sealed class DataBaseHelper
    {
        internal DbContext GetDataBase(string dbName) { return new DbContext(ConnectionStringProvider.GetConnection(), dbName); }
    }

    internal static class StringExtend
    {
        internal static decimal ToDecimal(string value) { decimal result; return decimal.TryParse(value, out result) ? result : 0m; }
        internal static string Append(string text, params string[] parts) { return text + string.Concat(parts); }
    }

    internal static class PhoneHelperExtensions
    {
        internal static void SaveHashtable(this HashObject hash, string key, object value) { hash[key] = value; }

        /// <summary>The user is the administrator (user code admin), as on the web side.</summary>
        internal static bool IsAdmin(this PublicHelper helper, string dbName, string userCode) { return string.Equals(userCode, "admin", StringComparison.OrdinalIgnoreCase); }
        internal static bool CheckIsManager(this PublicHelper helper, string dbName, string userCode) { return helper.IsAdmin(dbName, userCode); }
    }

    internal static class GraspConvertHelper
    {
        internal static string ToString(object value) { return Convert.ToString(value); }
        internal static int ToInt(object value) { int result; return int.TryParse(Convert.ToString(value), out result) ? result : 0; }
    }

    public partial class SendMessageXG
    {
        /// <summary>Pushes the dispatch message to each receiver of the table (its first column).</summary>
        public void SendInformation(DataTable receivers, SendMessageDispatchModel model)
        {
            foreach (DataRow row in receivers.Rows)
            {
                Model.Belrator_XGPushModel message = XGPush.CreateMessage();
                message.DBName = model.DBName;
                message.Receiver = Convert.ToString(row[0]);
                message.Title = model.LoginName;
                message.Content = model.DispatchStopContent;
                new XGPush().PushSingleAccount(message);
            }
        }

        /// <summary>Push is configured for the type (and receiver and name) in the account set.</summary>
        public bool Belrator_MessagePushConfigMain(string DBName, string PushType, string Module, string Receiver, string PushName)
        {
            using (DbContext db = new DbContext(ConnectionStringProvider.GetConnection(), DBName))
            {
                return db.Exists("select count(1) from Belrator_MessagePushConfig where PushType=@PushType and (@Module='' or Module=@Module) and Receiver=@Receiver and PushName=@PushName and IsPush=1",
                    new { PushType, Module = Module ?? "", Receiver, PushName });
            }
        }

        /// <summary>Tells the approvers that an attendance audit bill was revoked.</summary>
        internal static void Initialize_UserKaoQinExamineAppRevokedBills(SendMessageXG sender, string billID, string teamID, string submitUserID, string state, string allAudit, string dbName, string editionName, string ztCode)
        {
            sender.SendApprovalMessage(billID, teamID, submitUserID, state, allAudit, dbName, editionName, ztCode);
        }
    }
}

namespace DBUtility
{
    public partial class DataTableHelper
    {
        /// <summary>The table's rows as name/value objects.</summary>
        public List<HashObject> DataTableToList(DataTable dt)
        {
            return dt.Rows.Cast<DataRow>().Select(row =>
            {
                HashObject item = new HashObject();
                foreach (DataColumn column in dt.Columns) item.Add(column.ColumnName, row[column]);
                return item;
            }).ToList();
        }
    }

    public static partial class SqlHelper
    {
        /// <summary>Runs the text or procedure on the configured server.</summary>
        public static DataSet ExecuteDataSet(CommandType commandType, string sql) { return ExecuteDataset(ConnectionString, commandType, sql); }
    }

    public partial class GraspBaseData
    {
        /// <summary>The id of the base-data row this object stands for (none for a new one).</summary>
        public string GraspBase_ID { get; set; }

        /// <summary>The text (GraspBase_Value) of a base-data row of the category.</summary>
        public string GetBaseDataName(string DbName, string Status, GraspBaseDataEnum TableType, int ID)
        {
            return Convert.ToString(SqlHelper.ExecuteScalar(PublicHelper.sConn(DbName), "select GraspBase_Value from Grasp_Base_Data where GraspBase_ID=@ID and GraspBase_Code=@Code",
                new SqlParameter("@ID", ID), new SqlParameter("@Code", ((int)TableType).ToString())));
        }
    }

    public partial class SQLiteHelper
    {
        /// <summary>The account set's local SQLite file (App_Data/&lt;database&gt;), given the attendance tables where it lacks them.</summary>
        public static string GetLocalSchema(string dbName)
        {
            string file = System.IO.Path.Combine(DataDirectory, dbName);
            ExecuteNonQuery(file, AttendanceSchema);
            return file;
        }

        /// <summary>The attendance tables (Belrator_UserKaoQin) with the columns it reads.</summary>
        private const string AttendanceSchema =
            "create table if not exists Attendance_Group (TeamID integer, ParentTeamID integer);" +
            "create table if not exists Attendance_User (IDNumber text, UserMobile text, TeamID integer, Soft integer, BelongToSoft integer, UserStatus integer, CreateTime text);" +
            "create table if not exists Attendance_CheckInOut (UserID integer, TeamID integer, TimeID integer, CheckType integer, UserStatus integer, CreateTime text);" +
            "create table if not exists Attendance_RulesSet (TeamID integer, OnHoliday bit, WeekList text);" +
            "create table if not exists Attendance_Holiday (Year text, Holiday text, Type text);";
        public static DataTable ExecuteDataTable(string dbFile, string sql) { return ExecuteDataSet(dbFile, sql).Tables[0]; }
    }
}
