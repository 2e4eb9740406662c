using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Configuration;
using DBUtility;

namespace WELRENIX
{
    /// <summary>The script builders and helpers of Install that the upgrade steps call.</summary>
    public partial class Install
    {
        /// <summary>Folders (one character names) that the external script install skips.</summary>
        private const int excludeFolder1 = '#', excludeFolder2 = '~';

        public string FileGroupData { get { return "[PRIMARY]"; } }
        public string FileGroupIndex { get { return "[PRIMARY]"; } }

        private static string Q(string value)
        {
            return (value ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Upgrade steps 77 and 80 run these builders' statements on the setup tool's SQLite file (SqliteHelper /
        /// DbHelperSQLite.connectionString), which has no conditional DDL: a builder reads that file's schema and gives
        /// the statement only where it is still needed (or "").
        /// </summary>
        private static bool HasColumn(string TableName, string ColumnName)
        {
            return Convert.ToInt32(DbHelperSQLite.GetSingle("select count(*) from pragma_table_info(@t) where name = @c collate nocase",
                new SQLiteParameter("@t", TableName), new SQLiteParameter("@c", ColumnName))) > 0;
        }

        private static bool HasTable(string TableName)
        {
            return Convert.ToInt32(DbHelperSQLite.GetSingle("select count(*) from sqlite_master where type = 'table' and name = @t collate nocase",
                new SQLiteParameter("@t", TableName))) > 0;
        }

        /// <summary>Adds the column (nullable, with the default) when the table lacks it.</summary>
        public string AlterTableForIfNull(string TableName, string ColumnName, string DefaultValue)
        {
            return HasColumn(TableName, ColumnName) ? "" : "alter table " + TableName + " add column " + ColumnName + " int null default '" + Q(DefaultValue) + "';\r\n";
        }

        /// <summary>Adds the column (not null, with the default) when the table lacks it.</summary>
        public string AlterTableForIf(string TableName, string ColumnName, string DefaultValue)
        {
            return HasColumn(TableName, ColumnName) ? "" : "alter table " + TableName + " add column " + ColumnName + " int not null default '" + Q(DefaultValue) + "';\r\n";
        }

        /// <summary>Adds the column with the default and, where a maximum is given, a check that keeps it at or under it.</summary>
        public string AlterTableForIA(string TableName, string ColumnName, string DefaultValue, string MaxValue = null)
        {
            return HasColumn(TableName, ColumnName) ? "" : "alter table " + TableName + " add column " + ColumnName + " int null default '" + Q(DefaultValue) + "'"
                + (MaxValue == null ? "" : " check(" + ColumnName + " <= " + Convert.ToDecimal(MaxValue) + ")") + ";\r\n";
        }

        /// <summary>The licence id of the account set: its platform and edition.</summary>
        public string decodeOrNot(AccountInfos_ info)
        {
            return string.Concat(info.Platform, info.EditionName);
        }

        public string CreateTradersTable()
        {
            return CreateTableIfNotExists(InstallScripts.Read("Script", "t_Traders"), "t_Traders", "TraderId");
        }

        /// <summary>Runs the create script only when the table is missing (and no earlier call of this Install scripted it).</summary>
        public string CreateTableIfNotExists(string CreateScript, string TableName, string KeyColumn)
        {
            return HasTable(TableName) || !createdTables.Add(TableName.ToLowerInvariant()) ? "" : CreateScript + ";\r\n";
        }

        private readonly System.Collections.Generic.HashSet<string> createdTables = new System.Collections.Generic.HashSet<string>();

        /// <summary>Creates the table if missing, then renames the column where it still has its old name.</summary>
        public string AlterColumnName(string CreateScript, string TableName, string OldName, string NewName)
        {
            return CreateTableIfNotExists(CreateScript, TableName, OldName)
                + (HasColumn(TableName, OldName) ? "alter table " + TableName + " rename column " + OldName + " to " + NewName + ";\r\n" : "");
        }

        public string getOldVersion()
        {
            return OldVerion();
        }

        public string ChangeCloumns(string TableName, string ColumnName, string DataType)
        {
            return "alter table " + TableName + " modify " + ColumnName + " " + DataType + ";\r\n";
        }

        /// <summary>Adds the value to the column of a base-data table when no row holds it.</summary>
        public string InitBaseCommonSql(string TableName, string ColumnName, string Value)
        {
            return "if not exists(select 1 from " + TableName + " where " + ColumnName + "='" + Q(Value) + "') insert into " + TableName + "(" + ColumnName + ") values('" + Q(Value) + "');\r\n";
        }

        public string InitGroundbase(string Id, string Code, string Name, string Thickness, string Width, string Length)
        {
            return "insert into GROUNDBASE values('" + Q(Id) + "','" + Q(Code) + "','" + Q(Name) + "'," + Convert.ToDecimal(Thickness) + "," + Convert.ToDecimal(Width) + "," + Convert.ToDecimal(Length) + ");\r\n";
        }

        public string InitQuotationTemplate1(string TableName, string Id, string Name, string Fields, string FileName, string State)
        {
            return "insert into " + TableName + " values('" + Q(Id) + "','" + Q(Name) + "','" + Q(Fields) + "','" + Q(FileName) + "','" + Q(State) + "');\r\n";
        }

        /// <summary>Runs the insert only when no row of the table has that key.</summary>
        public string IsbaseExistSql(string TableName, string KeyColumn, string KeyValue, string InsertSql)
        {
            return "if not exists(select 1 from " + TableName + " where " + KeyColumn + "='" + Q(KeyValue) + "')\r\nbegin\r\n" + InsertSql + "end\r\n";
        }

        /// <summary>Runs an upgrade script followed by its version record (@VersionCode: the version being installed).</summary>
        public static int ExecuteVersionScript(string sql, string versionScript)
        {
            return DbHelperSQL.ExecuteSql(sql + "\r\n" + versionScript, new SqlParameter("@VersionCode", VersionValidation ?? ""));
        }

        public string GetVirtualMacAddress()
        {
            NetworkInterface nic = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback && n.GetPhysicalAddress().GetAddressBytes().Length > 0);
            return nic == null ? "" : nic.GetPhysicalAddress().ToString();
        }

        /// <summary>The MAC address of this machine for the virtual directory.</summary>
        public string GetVirtualMacAddress(string virtualname)
        {
            return GetVirtualMacAddress() + virtualname;
        }

        /// <summary>The registration server (appSettings "ZhuceUrl").</summary>
        public string GetZhuceurl()
        {
            return ConfigurationManager.AppSettings["ZhuceUrl"];
        }

        public string GetAppStartPath()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }

        public string GetHttpRunPath_B()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }

        public int invoke(string sql, string SerVer)
        {
            return DbHelperSQL.ExecuteSql(sql);
        }

        /// <summary>Runs the account set's own upgrade script (Installation\Scripts\NC\[name].sql), if it has one.</summary>
        public int NC_VersionUpdata(string name)
        {
            string sql = InstallScripts.Read("NC", name);
            return string.IsNullOrWhiteSpace(sql) ? 0 : DbHelperSQL.ExecuteSql(sql);
        }

        /// <summary>Runs the .sql files of the folders in name order, folder by folder.</summary>
        public bool sqlexpress(FileSystemInfo[] entries, int level, string EditionName)
        {
            foreach (FileSystemInfo entry in entries.OrderBy(e => e.Name, StringComparer.Ordinal))
            {
                if (entry is DirectoryInfo)
                {
                    sqlexpress(((DirectoryInfo)entry).GetFileSystemInfos(), level + 1, EditionName);
                }
                else if (entry.Extension.Equals(".sql", StringComparison.OrdinalIgnoreCase))
                {
                    DbHelperSQL.ExecuteSql(File.ReadAllText(entry.FullName));
                }
            }
            return true;
        }

        public DataTable GetList(string sql, SqlParameter[] parameters)
        {
            return DbHelperSQL.Query(sql, parameters).Tables[0];
        }

        public string GetHostIP(Install install)
        {
            IPAddress address = Dns.GetHostAddresses(Dns.GetHostName()).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork);
            return address == null ? "127.0.0.1" : address.ToString();
        }
    }
}
