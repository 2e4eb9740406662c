using System;
using System.Data;
using System.Data.SQLite;
using System.Data.SqlClient;
using System.Linq;

// The statement templates and helpers of the phone-user binding (NEWBelrator_VirtualData's
// InsertUser, ifbang, ifbangding, GetIfISSTOP) and of the SQLite export of UpdateWltCYDatabase.
// A template is split at '|' into parts; the callers fill the parts whose index the template
// table names and join them again.
namespace DBUtility.PhoneInterface
{
    /// <summary>Column and table names of the phone users (each the name itself).</summary>
    internal static class BelratorAPI_Field
    {
        internal const string virtual_user = "virtual_user", HD_PHONEID = "HD_PHONEID", VIRTUALNAME = "VIRTUALNAME", CLIENTDATE = "CLIENTDATE",
            LOGINID = "LOGINID", CUSTOMER_ID = "CUSTOMER_ID", GUID = "GUID", customer_id = "customer_id", VALIDPERIOD = "VALIDPERIOD", ISSTOP = "ISSTOP";
    }

    internal static class BelratorAPI_Str
    {
        // select <column> from <table> where <column>='<value>' and <column>='<value>'
        internal const string InserSql = "select |CLIENTDATE| from |virtual_user| where |HD_PHONEID|='||' and |VIRTUALNAME|='||'";
        internal const int InserColumn2 = 1, InserT = 3, InserColumn = 5, InserColumnVal = 7, InserColumn1 = 9, InserColumn1Val = 11;

        internal const string updateSql = "update |virtual_user| set |LOGINID|='||',|CUSTOMER_ID|='||',|CLIENTDATE|='||' where |HD_PHONEID|='||' and |VIRTUALNAME|='||'/*|GUID|*/";
        internal const int updateT = 1, updateColumn = 3, updateColumnVal = 5, updateWhere = 7, updateWhereVal = 9, updateColumn1 = 11, updateColumn1Val = 13,
            updateColumn2 = 15, updateColumn2Val = 17, updateColumn3 = 19, updateColumn3Val = 21, updateColumn4 = 23;

        internal const string UserSql = "insert into |virtual_user| (VIRTUALNAME,|GUID|,|LOGINID|,|CUSTOMER_ID|,|HD_PHONEID|,CLIENTDATE) values ('||','||','||','||','||',getdate())/*|CLIENTDATE|*/";
        internal const int UserT = 1, GUIDT = 3, GUIDT1 = 5, GUIDT2 = 7, GUIDT3 = 9, UserVirtualName = 11, GUIDV = 13, GUIDV1 = 15, GUIDV2 = 17, GUIDV3 = 19, GUIDT4 = 21;

        internal const string Select0 = "select |CLIENTDATE| from virtual_user where |HD_PHONEID|='||' and |customer_id|='||'";
        internal const int Select0Column = 1, Select0Where = 3, Select0WhereVal = 5, Select0Where1 = 7, Select0WhereVal1 = 9;
        internal const string Select2 = Select0;
        internal const int Select2Column = 1, Select2Where = 3, Select2WhereVal = 5, Select2Where1 = 7, Select2WhereVal1 = 9;

        internal const string Select1 = "select CLIENTDATE from virtual_user where HD_PHONEID='";
        internal const int Select1Where = 0;
        internal const string LiteralSign = "'";

        /// <summary>The stored validity of the users a selection of their dates finds.</summary>
        internal const string YanZhSql2 = "select VALIDPERIOD from virtual_user where CLIENTDATE in (", YanZhSql1 = ")";

        internal const string NoteCodeKey = "NoteCode";
        internal static string StopDbName { get { return ConnectionStringProvider.WltMasterDb; } }
    }

    internal static class BelratorAPIStr { internal static string GUID { get { return Guid.NewGuid().ToString(); } } }

    internal static class BELRATORCLDB
    {
        internal static string[] strFgSplit(string template) { return template.Split('|'); }
        internal static string strFgFKSplit(string[] parts) { return string.Concat(parts); }
        internal static string strLiteral(string sign) { return sign; }
    }

    internal static class WLTMCConfig { internal static string GetDbConnStr() { return SqlHelper.ConnectionString; } }

    /// <summary>This machine's device code: its hardware identity, hashed and enciphered under the key.</summary>
    internal static class VerificationSN
    {
        internal static string GetNoteCode(RalmevelProductVersion version, string hardWareInfo, string key) { return version.RalmevelGetVerText(BaseHash.HashHelper.ComputeHash(hardWareInfo), key); }
    }

    /// <summary>The SQL Server tables the SQLite export copies (each table named by its member without the prefix).</summary>
    internal static class StructInfo
    {
        internal enum structs
        {
            alphax_attribute_management, alphax_collect_device_equipment, alphax_criminal_unit, alphax_desktop_equipment, alphax_device_mapping,
            alphax_driver_management, alphax_driver_script, alphax_equipment_challenger, alphax_equipment_type, alphax_folk_native,
            alphax_folk_native_nation, alphax_hobby_interest, alphax_interrupt_problem, alphax_nation_img, alphax_operation_set,
            alphax_operator_account, alphax_operator_limit, alphax_platform_config, alphax_prison_directory, alphax_prison_plan,
            alphax_prison_plan_history, alphax_spec_hobby_interest, alphax_staff_breathing, alphax_staff_help, alphax_staff_info,
            alphax_staff_interface_button, alphax_staff_quick, alphax_staff_status_config, alphax_staff_status_tip, alphax_unit_info,
            alphax_wizard_question, alphax_wlt_fingerprint_1, alphax_wlt_fingerprint_1_1, alphax_wlt_gather_data, alphax_wlt_text
        }

        private static DataTable Fill(string dbName, string sql, bool withKey)
        {
            DataTable dt = new DataTable();
            using (SqlDataAdapter adapter = new SqlDataAdapter(sql, SqlHelper.BuildConnectionString(SqlHelper.ConnectionString, dbName)))
            {
                adapter.MissingSchemaAction = withKey ? MissingSchemaAction.AddWithKey : MissingSchemaAction.Add;
                adapter.Fill(dt);
            }
            return dt;
        }

        /// <summary>The rows of the structure's table in the database (with its key when asked).</summary>
        internal static DataTable DirveInfoQueryByDBName(string dbName, structs table, bool withKey = false)
        {
            return Fill(dbName, "select * from [" + table.ToString().Substring("alphax_".Length) + "]", withKey);
        }

        /// <summary>The database's files (its drive information).</summary>
        internal static DataTable DirveInfoQueryByDBName(string dbName) { return Fill(dbName, "select * from sys.database_files", false); }
    }

    /// <summary>Source table names of the export.</summary>
    internal static class StaticClass
    {
        internal static string baseFingerScore_TableName() { return "wlt_fingerprint_1"; }
        internal static string baseFingerScore11_TableName() { return "wlt_fingerprint_1_1"; }
        internal static string baseCertInfo_TableName() { return "wlt_citizen_info"; }
    }

    public partial class UpdateWltCYDatabase
    {
        /// <summary>Writes the rows into the SQLite table of the name, creating it (all columns as text) when it is missing.</summary>
        private static bool SQLServerReadXL(DataTable dt, string tableName, string connectstr)
        {
            using (SQLiteConnection connection = new SQLiteConnection(connectstr))
            {
                connection.Open();
                string columns = string.Join(",", dt.Columns.Cast<DataColumn>().Select(c => "[" + c.ColumnName + "] TEXT"));
                using (SQLiteCommand command = new SQLiteCommand("create table if not exists [" + tableName + "] (" + columns + ")", connection)) { command.ExecuteNonQuery(); }
            }
            return SQLiteFill.SQLiteDataFill(dt, tableName, connectstr);
        }
    }
}

namespace DBUtility
{
    public partial class DbHelperSQL
    {
        public DataSet GetDataSetSql(string sql) { return Query(boundConnectionString, sql); }
        public int ExecuteNonQuery(string connectionString, string dbName, string sql) { return ExecuteSql(SqlHelper.BuildConnectionString(connectionString, dbName), sql); }
    }
}
