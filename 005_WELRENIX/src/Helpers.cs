using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using DBUtility;

namespace WELRENIX
{
    /// <summary>The account set's copyright and edition data.</summary>
    public class AccountInfos_
    {
        public string Author { get; set; }
        public string EditionName { get; set; }
        public string LegalInfo { get; set; }
        public string Platform { get; set; }
        public string TelInfo { get; set; }
        public string pointE { get; set; }
    }

    /// <summary>Stand-in for the hidden version-script key: it reads as its own name and is not decoded.</summary>
    internal static class SecurityHelper
    {
        public const string versionScriptCode01 = "versionScriptCode01";

        public static string sqlScriptDecoding(string code)
        {
            return code;
        }
    }

    /// <summary>Text logs under Log\ of the program folder.</summary>
    internal static class RALMEVELLog
    {
        public static void WriteLogMsg(string logName, string[] message)
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
            Directory.CreateDirectory(folder);
            File.AppendAllText(Path.Combine(folder, logName + ".txt"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + string.Join(" ", message ?? new string[0]) + Environment.NewLine);
        }
    }

    internal static class SysLogManage
    {
        public static void WriteLog(string description, string[] para)
        {
            RALMEVELLog.WriteLogMsg("SysLog", new[] { description, string.Join(" ", para) });
        }
    }

    internal static class LogFile
    {
        public static LogWriter NewLogFile()
        {
            return new LogWriter();
        }

        public class LogWriter
        {
            public void writeFinishLoginfoLine(string info, string[] msgs)
            {
                RALMEVELLog.WriteLogMsg("FinishLog", new[] { info, string.Join(" ", msgs) });
            }
        }
    }

    internal static class Tools
    {
        public static void ShowMessageBoxWarring(string title, string[] msg)
        {
            MessageBox.Show(string.Join("\r\n", msg), title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }

    internal static class Str2
    {
        public static int StrCmp(string a, string b)
        {
            return string.CompareOrdinal(a, b);
        }
    }

    internal static class Global
    {
        public const string ED_CN = "ED_CN";
    }

    /// <summary>The version an edition's account set records (ralmevelVersionDB).</summary>
    internal static class WSetsVer
    {
        public static string RequestVersion(string editionName)
        {
            object value = DbHelperSQL.GetSingle("select top 1 SerVer from ralmevelVersionDB where VerName=@VerName", new SqlParameter("@VerName", editionName ?? ""));
            return Convert.ToString(value);
        }
    }

    internal class SqlClient
    {
        public static SqlClient NewSqlClient()
        {
            return new SqlClient();
        }

        /// <summary>Lets the inserts that follow write the table's key column.</summary>
        public string OpenLimitedPartition(string tableName)
        {
            return "if objectproperty(object_id('" + tableName + "'),'TableHasIdentity')=1 SET IDENTITY_INSERT " + tableName + " ON;";
        }
    }

    internal static class WOrigianlDataDefault
    {
        /// <summary>Adds the row when its key is missing; the affected-row count, -1 on failure.</summary>
        public static int TableData(Install ins, string tableName, string keyColumn, string keyValue, params string[] values)
        {
            StringBuilder sql = new StringBuilder("insert into " + tableName + " values('" + keyValue.Replace("'", "''") + "'");
            foreach (string value in values)
            {
                sql.Append(",'" + (value ?? "").Replace("'", "''") + "'");
            }
            sql.Append(");");
            try
            {
                return DbHelperSQL.ExecuteSql(ins.IsbaseExistSql(tableName, keyColumn, keyValue, sql.ToString()));
            }
            catch (SqlException)
            {
                return -1;
            }
        }
    }

    /// <summary>The plug-in settings (appSettings "PluginImplementMethod" and the named parameters).</summary>
    internal static class config
    {
        public static PluginConfigManager getPluginConfigManager()
        {
            return new PluginConfigManager();
        }

        public class PluginConfigManager
        {
            public string implementMethodName()
            {
                return ConfigurationManager.AppSettings["PluginImplementMethod"] ?? "";
            }

            public string getPluginParamByName(string name)
            {
                return ConfigurationManager.AppSettings[name];
            }
        }
    }

    internal static class ASSOCIATIONAPPEDIT
    {
        public static bool isOpenAutodeskInventor { get { return ConfigurationManager.AppSettings["isOpenAutodeskInventor"] == "true"; } }
        public static bool isOpenDingHome { get { return ConfigurationManager.AppSettings["isOpenDingHome"] == "true"; } }
    }

    internal static class Enviornment
    {
        public const string SerVerName = "SerVerName", SerVerName2 = "SerVerName2", SerVerName3 = "SerVerName3";
    }

    internal static class MotoConfigClass
    {
        public const string FWLTEditionName_Standard = "Standard";
        public const string FWLTEdition_TH_TDTHL = "TH_TDTHL";

        /// <summary>Whether the configured edition code (appSettings "AppVersionEdition") is the given one.</summary>
        public static bool GetAppVersionEdition(string code)
        {
            return ConfigurationManager.AppSettings["AppVersionEdition"] == code;
        }

        /// <summary>The edition button value recorded for a version (appSettings "EditionButton_[version]").</summary>
        public static string GetAppVersionEditionButton(this string version)
        {
            return ConfigurationManager.AppSettings["EditionButton_" + version] ?? "0";
        }
    }

    /// <summary>The local SQLite file of the program folder (Data\wlt.db), with its settings table.</summary>
    internal static class ConnDBClass
    {
        public static string GetConnOledbini(string startPath)
        {
            Directory.CreateDirectory(Path.Combine(startPath, "Data"));
            string connection = "Data Source=" + Path.Combine(startPath, "Data", "wlt.db") + ";Version=3;";
            DbHelperSQLite.Exec(connection, "create table if not exists Sys_Param(ParamCode varchar(50) primary key, ParamName varchar(200), FieldCode varchar(50), FieldName varchar(50), ParamValue varchar(500))");
            return connection;
        }
    }

    internal static class AllDALFactory
    {
        public static IDataParameter CreateDataParameter(string name, object value)
        {
            return new SqlParameter(name, value ?? DBNull.Value);
        }
    }

    internal static class PublicTools
    {
        /// <summary>The registration servers (appSettings "wltzcurl1", "wltzcurl2").</summary>
        public static string wltzcurl1 { get { return ConfigurationManager.AppSettings["wltzcurl1"]; } }
        public static string wltzcurl2 { get { return ConfigurationManager.AppSettings["wltzcurl2"]; } }

        /// <summary>The first of the two hosts that answers a ping, else "".</summary>
        public static string MyPing(string url1, string url2)
        {
            foreach (string url in new[] { url1, url2 })
            {
                try
                {
                    if (!string.IsNullOrEmpty(url) && new System.Net.NetworkInformation.Ping().Send(new Uri(url).Host, 3000).Status == System.Net.NetworkInformation.IPStatus.Success)
                    {
                        return url;
                    }
                }
                catch (Exception)
                {
                }
            }
            return "";
        }

        /// <summary>Calls a web method by HTTP POST with the form values and reads the XML it answers.</summary>
        public static XmlDocument CreateEncodeXML(string url, string method, Hashtable cols)
        {
            StringBuilder form = new StringBuilder();
            foreach (DictionaryEntry col in cols)
            {
                form.Append(form.Length == 0 ? "" : "&").Append(Uri.EscapeDataString(col.Key.ToString())).Append('=').Append(Uri.EscapeDataString(Convert.ToString(col.Value)));
            }
            using (WebClient client = new WebClient())
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                XmlDocument document = new XmlDocument();
                document.LoadXml(client.UploadString(url.TrimEnd('/') + "/" + method, form.ToString()));
                return document;
            }
        }

        public static bool SQLHelperRun2(string sql, IDataParameter[] pars)
        {
            SqlParameter[] parameters = Array.ConvertAll(pars, p => (SqlParameter)p);
            return DbHelperSQL.Query(sql, parameters).Tables[0].Rows.Count > 0;
        }

        /// <summary>Whether an old version was found (the upgrade then clears what it left).</summary>
        public static bool glkps_ext(string versionOld)
        {
            return !string.IsNullOrEmpty(versionOld);
        }

        public static void HandleException(string name, string[] message)
        {
            RALMEVELLog.WriteLogMsg(name, message);
        }
    }

    internal static class Pub_Class
    {
        public static class BasePhone
        {
            public static BasePhoneInterface CreatePhone(string editionName)
            {
                return BasePhoneInterface.Create(editionName);
            }
        }

        public static class Logger
        {
            public static class LocalFileLogger
            {
                public static void LogMessage(string message)
                {
                    RALMEVELLog.WriteLogMsg("LocalFileLogger", new[] { message });
                }
            }
        }
    }

    internal static class DAL
    {
        public static int ExecuteNonQuery(string sql)
        {
            return DbHelperSQL.ExecuteSql(sql);
        }
    }

    internal static class DbUtility
    {
        public static int ExecuteNonQuery(string sql)
        {
            return DbHelperSQL.ExecuteSql(sql);
        }

        public static DataSet Query(string sql)
        {
            return DbHelperSQL.Query(sql);
        }
    }

    internal static class HardwareInfo
    {
        /// <summary>The serial number of the main board (WMI), "" where it can't be read.</summary>
        public static string GetMotherBoardID()
        {
            try
            {
                using (System.Management.ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher("select SerialNumber from Win32_BaseBoard"))
                {
                    foreach (System.Management.ManagementObject board in searcher.Get())
                    {
                        return Convert.ToString(board["SerialNumber"]).Trim();
                    }
                }
            }
            catch (Exception)
            {
            }
            return "";
        }
    }

    internal static class CPublic
    {
        public static class Var
        {
            /// <summary>The user running the setup.</summary>
            public static string LocalUserID = Environment.UserName;
        }
    }

    internal static class Tb_SQLTableInstallDataItem
    {
        /// <summary>The record of an installed table (SQLTableInstallData); its values are bound by BuildInsert.</summary>
        public static string GetItem_Add(string tableNameGuid, string tableName, string tableNameEx, string workId)
        {
            return "insert into SQLTableInstallData(TableName_GUID,TableName,TableName_Ex,WorkID) values(@TableName_GUID,@TableName,@TableName_Ex,@WorkID);";
        }

        public static bool BuildInsert(BasePhoneInterface installer, string sql, Initial_SQLTableInstallData data)
        {
            installer.AddUpdataLogHistory(sql);
            return installer._sqlSugarClient.Ado.ExecuteCommand(sql,
                new SqlParameter("@TableName_GUID", (object)data.TableName_GUID ?? DBNull.Value), new SqlParameter("@TableName", (object)data.TableName ?? DBNull.Value),
                new SqlParameter("@TableName_Ex", (object)data.TableName_Ex ?? DBNull.Value), new SqlParameter("@WorkID", (object)data.WorkID ?? DBNull.Value)) != 0;
        }
    }

    /// <summary>The upgrade steps' error log: hands on to DBUtility's log.</summary>
    internal static class LogHelper
    {
        public static void WriteLineError(string message, Exception ex)
        {
            DBUtility.LogHelper.Error(message + " " + ex);
        }
    }
}
