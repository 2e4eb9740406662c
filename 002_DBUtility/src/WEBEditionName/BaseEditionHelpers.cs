using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using DBUtility;
using DBUtility.WEBEditionName;

// Helpers the base edition (BaseWEBEditionName*.cs) calls and no file held, written from their callers.
namespace DBUtility.WEBEditionName
{
    internal static partial class ConfigHelper
    {
        /// <summary>The name of the configured server's connection settings.</summary>
        internal static string getConnName() { return DbContext.LINKNAME; }
    }

    internal static partial class Util
    {
        /// <summary>Posts the body (JSON) to the address with the signed fields in the "sign" header; the reply text, "" when no address is set.</summary>
        internal static string HttpsPost(string url, WLT_PAY.GraspPayData data, string body)
        {
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri)) return "";
            using (WebClient client = new WebClient { Encoding = Encoding.UTF8 })
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                client.Headers["sign"] = data.sign ?? "";
                return client.UploadString(uri, body);
            }
        }
    }

    /// <summary>The account set's connection string for the web pages' statements.</summary>
    internal static class DbBLL
    {
        internal const string strconDBWEBEditionName = "WEBEditionName";
        internal static string DALconnString(string dbName, string unused) { return WebDb.ConnectionString(dbName); }
    }

    /// <summary>Automatic barcodes: the next code of the table kind, recorded in the barcode table.</summary>
    internal static class BCA
    {
        internal static string GetNextBarCode(string dbName, string tableType)
        {
            using (DbContext db = WebDb.Context(dbName))
            {
                long last = db.ExecuteSingle<long>(0L, "select isnull(max(cast(BarCode as bigint)),7000000000000) from BaseBarCode where TableType=@tableType and isnumeric(BarCode)=1", new { tableType });
                string code = (last + 1).ToString();
                db.Execute("insert into BaseBarCode(TableType,BarCode,CreateTime) values(@tableType,@code,getdate())", new { tableType, code });
                return code;
            }
        }
    }

    /// <summary>
    /// AES (ECB, PKCS7) of hex text under a text key; "" when either is missing. A setting that is not hex is
    /// not encrypted: it is the address in two parts (as this machine's Web.config gives it), joined.
    /// </summary>
    internal static class tool1
    {
        internal static string aesDecryptHex(string hex, string key)
        {
            if (string.IsNullOrEmpty(hex) || string.IsNullOrEmpty(key)) return "";
            if (hex.Length % 2 != 0 || !Regex.IsMatch(hex, "^[0-9A-Fa-f]+$")) return hex + key;
            byte[] data = Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
            using (Aes aes = Aes.Create())
            {
                byte[] keyBytes = Encoding.UTF8.GetBytes(key), aesKey = new byte[keyBytes.Length > 16 ? 32 : 16];
                Array.Copy(keyBytes, aesKey, Math.Min(keyBytes.Length, aesKey.Length));
                aes.Key = aesKey;
                aes.Mode = CipherMode.ECB;
                aes.Padding = PaddingMode.PKCS7;
                using (ICryptoTransform t = aes.CreateDecryptor()) { return Encoding.UTF8.GetString(t.TransformFinalBlock(data, 0, data.Length)); }
            }
        }
    }

    /// <summary>The statements of the map and stock pages.</summary>
    internal static class SQLStrings
    {
        internal const string BoosCount = "BillCount";
        internal static string GetStockSelect(bool withStop) { return "select STypeID, FullName, UserCode from Stock where deleted=0" + (withStop ? "" : " and IsStop=0"); }
        internal static string GetTodayBillTotalWithMap(string btypeid) { return "select BTypeID, count(1) as BillCount, sum(Total) as Total from BillIndex where BTypeID='" + (btypeid ?? "").Replace("'", "''") + "' and datediff(day,BillDate,getdate())=0 group by BTypeID"; }
        internal static string GetCustomerInfoWithMap(string btypeid, string orderBy) { return "select b.BTypeID, b.FullName, b.Address, b.Tel, (select count(1) from BillIndex i where i.BTypeID=b.BTypeID) as BillCount from Btype b where b.BTypeID='" + (btypeid ?? "").Replace("'", "''") + "'" + orderBy; }
    }

    /// <summary>A query's rows on a connection string, and the check that none matched.</summary>
    internal static class Base
    {
        internal static DataTable Get_List(string connectionString, string sql) { return DbHelperSQL.Query(connectionString, sql).Tables[0]; }
        internal static bool Get_AdjResult(DataTable table) { return table.Rows.Count == 0; }
    }

    /// <summary>The customer archive's save through the ERP's archive interface (appSettings "ArchiveInterfaceUrl"): the interface's JSON reply.</summary>
    internal static class databaseClass
    {
        internal static string AddOrEdit(string archiveKind, string xml, Dictionary<string, object> content, string dbName, string editionName)
        {
            string url = ConfigurationManager.AppSettings["ArchiveInterfaceUrl"];
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri)) return Newtonsoft.Json.JsonConvert.SerializeObject(new { errCode = 0, errMsg = "ArchiveInterfaceUrl" });
            content["Kind"] = archiveKind;
            content["Data"] = xml;
            using (WebClient client = new WebClient { Encoding = Encoding.UTF8 })
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                return client.UploadString(uri, Newtonsoft.Json.JsonConvert.SerializeObject(content));
            }
        }
    }

    internal static class ReadClass
    {
        internal static class Log { internal static void WriteLogAdd(string name, string text) { LogHelper.Error(name, text); } }
        internal sealed class JsonHandle<T> { internal T SerializeObject(string json) { return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json); } }
        /// <summary>The archive interface's reply: errCode 0 is a failure.</summary>
        internal sealed class Common_ResultMsg { public int errCode { get; set; } public string errMsg { get; set; } }
    }

    /// <summary>Interface error records of the account set.</summary>
    internal static class IQuerys
    {
        internal const string Interface_ERROR_LOG = "Interface_ERROR_LOG";
        internal static int InsertTable(string table, string dbName, string billId, string kind, string message)
        {
            using (DbContext db = WebDb.Context(dbName))
            {
                return db.Execute("insert into " + table + "(BillID,Kind,Message,CreateTime) values(@billId,@kind,@message,getdate())", new { billId, kind, message });
            }
        }
    }

    internal static class GRASP_IHEGID_Enum { internal enum DepartEnum { curCus = 1, hisCus = 2 } }

    internal static class CmCallPlanDetailAPI
    {
        /// <summary>The customers of the call plan page; {0} takes the conditions.</summary>
        internal const string getBtype = "SELECT t_BD_Btype.FItemID, t_BD_Btype.FNumber, t_BD_Btype.FName, t_BD_Btype.FMnemonyCode FROM t_BD_Btype WHERE 1=1 {0}";
    }

    /// <summary>The promotion ordering-unit page of one bill (rows {0}..{1} of the bill {2}/{3}/{4}) and its row count.</summary>
    internal static class GraspSqlHelper
    {
        private const string From = " FROM T_PromoBtype WHERE BillNid='{0}' AND BillType='{1}' AND uuid='{2}'";
        internal static string Grasp_fns_050(string order, object[] p)
        {
            return "SELECT * FROM (SELECT ROW_NUMBER() OVER(ORDER BY " + order + ") AS RowNum, *" + string.Format(From, Esc(p[2]), Esc(p[3]), Esc(p[4])) + ") t WHERE t.RowNum BETWEEN " + WebDb.ToInt(p[0]) + " AND " + WebDb.ToInt(p[1]);
        }
        internal static string Grasp_fns_056(string order, string billNid, string billType, string uuid) { return "SELECT COUNT(1)" + string.Format(From, Esc(billNid), Esc(billType), Esc(uuid)); }
        private static string Esc(object value) { return Convert.ToString(value).Replace("'", "''"); }
    }

    /// <summary>A statement given as "@SqlString=...@Name=value..." text on a connection string, and its rows.</summary>
    internal static class QueryCommandCollection
    {
        internal static SqlCommand QueryStrinigToCommand(string connectionString, string text)
        {
            SqlCommand command = new SqlCommand { Connection = new SqlConnection(connectionString) };
            string[] parts = Regex.Split(text, @"@(\w+)=");
            for (int i = 1; i + 1 < parts.Length; i += 2)
            {
                if (parts[i] == "SqlString") command.CommandText = parts[i + 1];
                else command.Parameters.AddWithValue("@" + parts[i], parts[i + 1]);
            }
            return command;
        }

        internal static SqlCommand GetCommonCall(SqlCommand command) { return command; }
    }

    internal static class DataOperate
    {
        internal static DataTable GetTable(SqlCommand command, int timeoutSeconds)
        {
            using (command.Connection)
            {
                command.CommandTimeout = timeoutSeconds;
                DataTable table = new DataTable();
                new SqlDataAdapter(command).Fill(table);
                return table;
            }
        }
    }

    /// <summary>The first value of the query's rows as T.</summary>
    internal static class StrHelper
    {
        internal static T ConvertTo<T>(DataSet set) { return set.Tables.Count == 0 || set.Tables[0].Rows.Count == 0 || set.Tables[0].Rows[0][0] is DBNull ? default(T) : (T)Convert.ChangeType(set.Tables[0].Rows[0][0], typeof(T)); }
    }

    /// <summary>The account set's kind settings: the edition running the page and its database server kind.</summary>
    internal static class GlobalValue
    {
        internal static string WEBEditionName { get { return ConfigurationManager.AppSettings["WEBEditionName"]; } }
        internal static string DBServerType { get { return ConfigurationManager.AppSettings["DBServerType"] ?? "SQLServer"; } }
    }

    /// <summary>The delivery-staff page's base query per edition (the default for any edition), by setting and data state.</summary>
    internal static class CarConfigData
    {
        private const string DeliveryStaff = "SELECT Code, DeliveryStaffCode, DeliveryStaffName, Tel, DataState FROM DeliveryStaff WHERE DataState=";
        internal static readonly Dictionary<string, Dictionary<string, Dictionary<string, string>>> WEBEditionName = new DefaultDictionary();

        private sealed class DefaultDictionary : Dictionary<string, Dictionary<string, Dictionary<string, string>>>
        {
            public new Dictionary<string, Dictionary<string, string>> this[string edition]
            {
                get { return new Dictionary<string, Dictionary<string, string>> { { "DataStateSql_WhereEnd", new Dictionary<string, string> { { "0", DeliveryStaff + "0" }, { "1", DeliveryStaff + "1" } } } }; }
            }
        }
    }

    /// <summary>The statement helpers of the account set's database server kind.</summary>
    internal static class DBConfig
    {
        internal static DBServer GetDBServer(string serverType) { return new DBServer(); }

        internal sealed class DBServer
        {
            /// <summary>The loading bill's source bills: merged ones (flag 1) from the first function, the others from the second, by @CarLoadBillID.</summary>
            internal string FuncBoolInt(string mergedFunction, string prefix, int flag, string allFunction)
            {
                return "SELECT * FROM dbo." + mergedFunction + "(@CarLoadBillID," + flag + ") UNION ALL SELECT * FROM dbo." + allFunction + "(@CarLoadBillID,0)";
            }
        }
    }

    /// <summary>The display-plan pages' names: the edition kind whose plans are keyed by plan object, columns and the view.</summary>
    internal static class DefineCom
    {
        internal enum EdiType { Hntg = 12 }
        internal const string ColPobjCode = "PobjCode";
        internal const string ColDisplayPlanID = "DisplayPlanID";
        internal const string ColPlaObjCode = "PlaObjCode";
        internal const string ViewDisplayBill = "View_DisplayBill";
        internal static bool StrIsNullOrEmpty(string value) { return string.IsNullOrEmpty(value); }
    }

    /// <summary>The UI kind of the web pages (appSettings "UIType").</summary>
    internal static class BaseService { internal static string Getuitype() { return ConfigurationManager.AppSettings["UIType"] ?? ""; } }

    /// <summary>The signature of the pay-service request fields: MD5 of "mch_id=..&amp;appid=..&amp;key=...", upper case.</summary>
    internal sealed class SignUtil
    {
        internal string Sign(WLT_PAY.GraspPayData data, string key)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes("mch_id=" + data.mch_id + "&appid=" + data.appid + "&key=" + key));
                return string.Concat(hash.Select(b => b.ToString("X2")));
            }
        }
    }
}

namespace WLT_PAY
{
    public partial class GraspPayData
    {
        public string mch_id { get { return getValue("mch_id"); } set { setValue("mch_id", value); } }
        public string appid { get { return getValue("appid"); } set { setValue("appid", value); } }
        public string sign { get { return getValue("sign"); } set { setValue("sign", value); } }
    }
}

namespace DBUtility
{
    public partial class DbHelperFactory
    {
        /// <summary>A context on the account set's database (the kind and device name the same configured server).</summary>
        public static DbContext DbHelper(string mainType, string device, string dbName) { return Instance.GetHelper(dbName); }

        /// <summary>The reminder procedure's date parameter: the day given, today when it is not a date.</summary>
        public static object GetDateTimes1(string billdate) { DateTime date; return new { BillDate = DateTime.TryParse(billdate, out date) ? date.Date : DateTime.Today }; }
    }
}

namespace Singletons
{
    internal static partial class DisplayAgreementPeriod
    {
        /// <summary>
        /// Checks that the customer's signed display agreements don't already cover the period; the message says why not.
        /// </summary>
        internal static bool IsFree(DispatchBillPubClass dbp, string dbName, string editionName, string beginDate, string endDate, string btypeRecId, string displayBillId, ref string message)
        {
            using (DbContext db = new DbContext(dbp.GetSQLParamEntity(), dbName))
            {
                int count = db.ExecuteSingle<int>(0, "select count(1) from DisplayAgreement where BTypeRecID=@btypeRecId and DisplayBillID<>@displayBillId and BeginDate<=@endDate and EndDate>=@beginDate", new { btypeRecId, displayBillId, beginDate, endDate });
                if (count > 0) message = "DisplayAgreementPeriodSigned";
                return count == 0;
            }
        }
    }

    internal static partial class DataTablePivot
    {
        /// <summary>The rows turned into one row per key value with a column per column-field value holding the value field.</summary>
        internal static DataTable Pivot(BaseWEBEditionName edition, DataTable source, string keyField, string columnField, string valueField)
        {
            DataTable result = new DataTable();
            result.Columns.Add(keyField, source.Columns.Contains(keyField) ? source.Columns[keyField].DataType : typeof(string));
            Dictionary<string, DataRow> rows = new Dictionary<string, DataRow>();
            foreach (DataRow row in source.Rows)
            {
                string column = Convert.ToString(row[columnField]);
                if (!result.Columns.Contains(column)) result.Columns.Add(column);
                string key = Convert.ToString(row[keyField]);
                DataRow target;
                if (!rows.TryGetValue(key, out target)) { target = result.NewRow(); target[keyField] = row[keyField]; result.Rows.Add(target); rows[key] = target; }
                target[column] = row[valueField];
            }
            return result;
        }
    }

    internal static partial class SummaryPaging
    {
        /// <summary>The summary page's row offset setting of the account set (SC_ProgramOptions "PagingValue"), 0 when unset.</summary>
        internal static int GetPagingValue(BaseWEBEditionName edition, string dbName) { return WebDb.ToInt(edition.ifdatecount("PagingValue", dbName)); }
    }
}
