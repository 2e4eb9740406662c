using System;
using System.Collections;
using System.Data;
using System.Data.SQLite;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using DBUtility;

namespace WELRENIX
{
    /// <summary>The first upgrade step: the schema, then the step's script (Installation\Scripts\Upgrade\076.sql).</summary>
    public class HistoricalVersion76
    {
        private Install ins = new Install();

        public bool Vertion76(string SqlDbs, string EditionName, string SerVer, string SerEdition, bool CopyRightShow, double modifyNum)
        {
            return ins.CreateTableStructure(EditionName, SerVer) & TableStructure();
        }

        public bool TableStructure()
        {
            string sql = InstallScripts.Read("Upgrade", "076");
            return sql.Trim().Length == 0 || DbHelperSQL.ExecuteSql(sql) >= 0;
        }
    }

    /// <summary>
    /// The account sets of the setup tool (table SetIntercalate of its settings database,
    /// DbHelperSQL.connectionStringtextSqlNew) and the databases of the SQL Server (connectionStringtext).
    /// </summary>
    public class SetIntercalate
    {
        private const string Table = "if object_id('SetIntercalate','U') is null create table SetIntercalate(ZTCode nvarchar(100), ZTName nvarchar(100), EditionType nvarchar(100), 项目名称 nvarchar(100), ShowEditionName nvarchar(100), SqlDbs nvarchar(100), VirtualName nvarchar(100), 电脑名称 nvarchar(100), 用户名称 nvarchar(100), DatabaseName nvarchar(100), SqlServer nvarchar(100), 系统版本 nvarchar(100), txt nvarchar(500));\r\n";

        private static string Settings { get { return DbHelperSQL.connectionStringtextSqlNew ?? DbHelperSQL.ConnectionString; } }

        private static SqlParameter P(string name, string value)
        {
            return new SqlParameter(name, (object)value ?? DBNull.Value);
        }

        public DataTable SetTable(string sql)
        {
            return DbHelperSQL.Query(Settings, sql).Tables[0];
        }

        public DataTable Quary(string where)
        {
            return DbHelperSQL.Query(Settings, Table + "select * from SetIntercalate where " + where).Tables[0];
        }

        /// <summary>The account sets; those of the virtual directory only when byVirtualName is set.</summary>
        public DataTable Quary(string where, string virtualName, bool byVirtualName, string applicationType)
        {
            return DbHelperSQL.Query(Settings, Table + "select * from SetIntercalate where " + where + (byVirtualName ? " and VirtualName=@VirtualName" : ""), P("@VirtualName", virtualName)).Tables[0];
        }

        /// <summary>The user databases of the SQL Server.</summary>
        public DataTable GetGraspDbDt()
        {
            return DbHelperSQL.Query(DbHelperSQL.connectionStringtext ?? DbHelperSQL.ConnectionString, "select name as DbName from sys.databases where database_id > 4 order by name").Tables[0];
        }

        public bool InsertSetIntercalate(string ZTCode, string ZTName, string EditionType, string EditionName, string ShowEditionName, string dbs, string VirtualName)
        {
            return DbHelperSQL.ExecuteSql(Settings, Table + "insert into SetIntercalate(ZTCode,ZTName,EditionType,项目名称,ShowEditionName,SqlDbs,VirtualName,电脑名称,用户名称) values(@ZTCode,@ZTName,@EditionType,@EditionName,@ShowEditionName,@SqlDbs,@VirtualName,@Computer,@User)",
                P("@ZTCode", ZTCode), P("@ZTName", ZTName), P("@EditionType", EditionType), P("@EditionName", EditionName), P("@ShowEditionName", ShowEditionName), P("@SqlDbs", dbs), P("@VirtualName", VirtualName),
                P("@Computer", Environment.MachineName), P("@User", Environment.UserName)) > 0;
        }

        public bool UpdateSetIntercalate(string ZTCode, string ZTName, string EditionType, string EditionName, string ShowEditionName, string dbs, string VirtualName)
        {
            return DbHelperSQL.ExecuteSql(Settings, Table + "update SetIntercalate set ZTCode=@ZTCode,ZTName=@ZTName,EditionType=@EditionType,ShowEditionName=@ShowEditionName,SqlDbs=@SqlDbs,VirtualName=@VirtualName where 项目名称=@EditionName and 电脑名称=@Computer",
                P("@ZTCode", ZTCode), P("@ZTName", ZTName), P("@EditionType", EditionType), P("@EditionName", EditionName), P("@ShowEditionName", ShowEditionName), P("@SqlDbs", dbs), P("@VirtualName", VirtualName),
                P("@Computer", Environment.MachineName)) > 0;
        }

        public bool Update(string DatabaseName, string UserName, string ComputerName, string EditionName, string SqlServer, string SqlDbs, string Version)
        {
            return DbHelperSQL.ExecuteSql(Settings, Table + "update SetIntercalate set DatabaseName=@DatabaseName,用户名称=@UserName,SqlServer=@SqlServer,SqlDbs=@SqlDbs,系统版本=@Version where 电脑名称=@Computer and 项目名称=@EditionName",
                P("@DatabaseName", DatabaseName), P("@UserName", UserName), P("@SqlServer", SqlServer), P("@SqlDbs", SqlDbs), P("@Version", Version), P("@Computer", ComputerName), P("@EditionName", EditionName)) > 0;
        }

        public bool Delete(string ComputerName, string EditionName)
        {
            return DbHelperSQL.ExecuteSql(Settings, Table + "delete from SetIntercalate where 电脑名称=@Computer and 项目名称=@EditionName", P("@Computer", ComputerName), P("@EditionName", EditionName)) > 0;
        }

        public bool UpdateVirtualDirectory(string oldName, string newName)
        {
            return DbHelperSQL.ExecuteSql(Settings, Table + "update SetIntercalate set VirtualName=@New where VirtualName=@Old", P("@New", newName), P("@Old", oldName)) >= 0;
        }
    }
}

namespace WELRENIX.Common
{
    internal static class ConvertHelper
    {
        public static DateTime? ToDateTime2(string text)
        {
            DateTime value;
            return DateTime.TryParse(text, out value) ? value : (DateTime?)null;
        }
    }

    internal static class MD5Encrypt
    {
        public static string ToMD5Encrypt(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? "")).Select(b => b.ToString("x2")));
            }
        }
    }

    internal static class DES
    {
        public static string EncryptDES(string text)
        {
            return DESEncrypt.Encrypt(text);
        }

        public static string DecryptDES(string text, string key)
        {
            return DESEncrypt.Decrypt(text, key);
        }
    }

    internal static class Request
    {
        public static string HttpPost(string url, string data)
        {
            using (WebClient client = new WebClient())
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                return client.UploadString(url, data);
            }
        }
    }

    internal static class CommonDefines
    {
        public const string ED_HA_CN = "ED_HA_CN";
        public const string QUOTATIONTEMPLATE = "QUOTATIONTEMPLATE";
    }

    internal class CommonPara
    {
        private static readonly CommonPara instance = new CommonPara();
        public bool isHistoricalVersion;
        public bool IsAutoGenerationPartsBOM;

        public static CommonPara GetInstance()
        {
            return instance;
        }
    }

    namespace BLL
    {
        internal static class PluginSet
        {
            /// <summary>Keeps the text under the name in the program folder.</summary>
            public static void SetValue(string name, string value)
            {
                File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name), value);
            }
        }

        internal class QuotationTemplate
        {
            /// <summary>Gives each template row without one its parameter code (RID).</summary>
            public int UpdateParamCode(string tableName)
            {
                return DbHelperSQL.ExecuteSql("update " + tableName + " set RID=QUOTATIONTEMPLATEID where RID is null");
            }
        }
    }

    namespace Log.manager
    {
        /// <summary>Stand-in for the language keywords (not in the first commit): a key reads as itself.</summary>
        internal static class LanguageHelper
        {
            public static string GetKeyWord(string key)
            {
                return key;
            }
        }
    }
}

namespace WELRENIX.DB
{
    internal class AD
    {
        public static AD GetInstance(int index)
        {
            return new AD();
        }

        public int ExecuteSqlNonQuery(string sql)
        {
            return DbHelperSQL.ExecuteSql(sql);
        }
    }

    /// <summary>The login record of a virtual directory (wltlogin).</summary>
    internal class UserDAL
    {
        private readonly string virtualName;

        public UserDAL(string virtualName)
        {
            this.virtualName = virtualName;
        }

        /// <summary>The record's fields joined by (char)253, "" when there is none.</summary>
        public string GetTreeData_OnLogin()
        {
            DataTable table = DbHelperSQL.Query("select top 1 * from wltlogin where VirtualName=@VirtualName", new SqlParameter("@VirtualName", virtualName ?? "")).Tables[0];
            return table.Rows.Count == 0 ? "" : string.Join(((char)253).ToString(), table.Rows[0].ItemArray.Select(Convert.ToString));
        }
    }

    internal static class WLTServiceLogIDDAL
    {
        public static long getServiceLogID(string virtualName)
        {
            return long.Parse(DateTime.Now.ToString("yyyyMMddHHmmssfff"));
        }
    }

    internal static class MacDAL
    {
        public static string getCurrDate()
        {
            return Convert.ToString(DbHelperSQL.GetSingle("select convert(varchar(19),getdate(),120)"));
        }
    }
}

namespace WELRENIX.BaseTool
{
    /// <summary>The key=value lines of config.ini in the program folder.</summary>
    internal static class IniOperationClass
    {
        public static Hashtable GetIniFileValue()
        {
            Hashtable values = new Hashtable();
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config.ini");
            foreach (string line in File.Exists(file) ? File.ReadAllLines(file) : new string[0])
            {
                int i = line.IndexOf('=');
                if (i > 0)
                {
                    values[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
                }
            }
            return values;
        }
    }

    internal static class XmlHelper
    {
        /// <summary>Loads the file with each $key$ replaced by its value.</summary>
        public static XmlDocument LoadFromFile(string file, Hashtable values)
        {
            string text = File.ReadAllText(file);
            foreach (DictionaryEntry value in values)
            {
                text = text.Replace("$" + value.Key + "$", Convert.ToString(value.Value));
            }
            XmlDocument document = new XmlDocument();
            document.LoadXml(text);
            return document;
        }
    }

    internal static class WLTEncrypDecry
    {
        public static string DESKeyString { get { return System.Configuration.ConfigurationManager.AppSettings["DESKey"]; } }

        public static string DESEncrypt(string text, string key)
        {
            return DBUtility.DESEncrypt.Encrypt(text, key);
        }

        public static string DESDecrypt(string text, string key)
        {
            return DBUtility.DESEncrypt.Decrypt(text, key);
        }
    }
}

namespace DBAccess
{
    /// <summary>The local SQLite file (Data\local.db in the program folder).</summary>
    internal static class clsLocallyStorageDAL
    {
        public static string GetDataBasePathFile()
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data");
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, "local.db");
        }

        public static int ExecData(string file, string sql)
        {
            return SQLiteUtils.editData(file, sql, null);
        }
    }

    internal static class SQLiteUtils
    {
        public static int editData(string file, string sql, SQLiteParameter[] parameters)
        {
            using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + file + ";Version=3;"))
            using (SQLiteCommand command = new SQLiteCommand(sql, connection))
            {
                if (parameters != null)
                {
                    command.Parameters.AddRange(parameters);
                }
                connection.Open();
                return command.ExecuteNonQuery();
            }
        }
    }
}

namespace ClassLibrary
{
    internal static class clsPubCon
    {
        /// <summary>The table's stored create script (Installation\Scripts\SQLite\[table].sql), "" when there is none.</summary>
        public static string GetTableCreateScript(string tableName, string keyField)
        {
            return WELRENIX.InstallScripts.Read("SQLite", tableName);
        }
    }
}
