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
