using System.Data;
using System.IO;

namespace DBUtility.WEBEditionName
{
    /// <summary>
    /// Names of the local version-record store (SQLite files under App_Data/VersionPathList, one per
    /// account set): its table, its fields and the values written to them.
    /// </summary>
    internal static class CMConstant
    {
        internal static readonly string DbFolder_VersionPathList_DBName = Path.Combine(SQLiteHelper.DataDirectory, "VersionPathList");
        internal const string Container_WystmS_Name = "WystmS";
        internal const string TableLabel_Mslinetemplate = "Mslinetemplate";
        internal const string TableField_Type = "Type";
        internal const string TableField_Name = "Name";
        internal const string TableField_Servername = "Servername";
        internal const string TableField_BeginTime = "BeginTime";
        internal const string TableField_EndTime = "EndTime";
        internal const string TableField_Weeks = "Weeks";
        internal const string TableField_CreateDate = "CreateDate";
        internal const string TableField_IssueRelease = "IssueRelease";
        internal const string TableField_BackgroundColor = "BackgroundColor";
        internal const string TableField_Font = "Font";
        internal const string VersionRecord_WEBEditionName = "WEB";
        internal const string VersionRecord_BackgroundColor = "BackgroundColor";
        internal const string VersionRecord_CN = "CN";
        internal const string VersionRecord_yesStr = "Y";
        internal const string VersionRecord_NoStr = "N";
        internal const string VersionRecord_canStr = "Y";
        internal const string VersionRecord_noStr = "N";
    }

    /// <summary>Statements on a local SQLite file given by its path.</summary>
    internal static class DBAccess
    {
        internal static int ExecCommandByDBName(string dbFile, string sql) { return SQLiteHelper.ExecuteNonQuery(dbFile, sql); }
        internal static DataSet GetDataSetByDBName(string dbFile, string sql) { return SQLiteHelper.ExecuteDataSet(dbFile, sql); }
    }
}
