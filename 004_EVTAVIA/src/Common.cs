using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Security.Cryptography;
using System.Text;
using System.Web.Mvc;
using DBUtility;
using Newtonsoft.Json;

namespace EVTAVIA
{
    /// <summary>
    /// The web management actions' shared helpers and names (the files import it as EVTAVIA.Common).
    /// The constants that name hidden texts (SQL statements, keys) hold their own names: the texts
    /// are not in the first commit.
    /// </summary>
    public static partial class Common
    {
        /// <summary>Document-folder paths: levels are separated by '/'.</summary>
        public static class RoleCatalogPath
        {
            public const char Separator = '/';
            public const string One = "/";
            public const string Protect = "Protect";
            public const string CertificateAttachment = "CertificateAttachment";
        }

        public static class Enums
        {
            public enum Status { Success = 1, Failed = 0 }
        }

        public static class Entity
        {
            public class ResultStatus
            {
                public int Status { get; set; }
                public int PageCount { get; set; }
                public int TotalCount { get; set; }
                public string Message { get; set; }
                public object Data { get; set; }

                public ResultStatus(int status, int pageCount, decimal totalCount, object data)
                {
                    Status = status; PageCount = pageCount; TotalCount = (int)totalCount; Data = data;
                }

                public ResultStatus(int status, string message, object data)
                {
                    Status = status; Message = message; Data = data;
                }
            }
        }

        public static class SetParam
        {
            public const string Retrieval_P9 = "Retrieval_P9";
            public const string Retrieval_F37 = "Retrieval_F37";
            public const string Retrieval_R8 = "Retrieval_R8";
            public const string Retrieval_R9 = "Retrieval_R9";
            public const string Retrieval_R10 = "Retrieval_R10";
        }

        public static class CommonSQLStatement
        {
            /// <summary>The dispatch car's row (WLTCarDispatch.dbo.DispatchCarInfo).</summary>
            public static string SQL_CARDISPATCH_SELECTStr(string carId) => "SELECT * FROM " + CommonDBTableName.WltCarDispatchCarInfoDBTableName + " WHERE CarID=" + StringHandler.Quot(carId);
            /// <summary>Marks the dispatch car deleted.</summary>
            public static string SQL_CARDISPATCH_UPDATEDeleteStr(string carId, DateTime time) => "UPDATE " + CommonDBTableName.WltCarDispatchCarInfoDBTableName + " SET IsDelete=1, UpdateTime=" + StringHandler.Quot(time.ToString("yyyy-MM-dd HH:mm:ss")) + " WHERE CarID=" + StringHandler.Quot(carId);
            /// <summary>Stops (or starts again) the dispatch car.</summary>
            public static string SQL_CARDISPATCH_UPDATEIsStopStr(string isStop, string carId, DateTime time) => "UPDATE " + CommonDBTableName.WltCarDispatchCarInfoDBTableName + " SET IsStop=" + StringHandler.Quot(isStop) + ", UpdateTime=" + StringHandler.Quot(time.ToString("yyyy-MM-dd HH:mm:ss")) + " WHERE CarID=" + StringHandler.Quot(carId);

            /// <summary>UPDATE table SET name=value, ... WHERE condition; the values come quoted, as name, value, name, value ...</summary>
            public static string UpdateTableStatement(string table, object[] nameValues, string where) => "UPDATE " + table + " SET " + string.Join(",", Pairs(nameValues).Select(p => p[0] + "=" + p[1])) + " WHERE " + where;
            public static string InsertIntoTableStatement(string table, object[] nameValues) => "INSERT INTO " + table + " (" + string.Join(",", Pairs(nameValues).Select(p => p[0])) + ") VALUES (" + string.Join(",", Pairs(nameValues).Select(p => p[1])) + ")";
            public static string DeleteTableStatement(string table, string where) => "DELETE FROM " + table + " WHERE " + where;
            private static IEnumerable<object[]> Pairs(object[] nameValues) => Enumerable.Range(0, nameValues.Length / 2).Select(i => new[] { nameValues[2 * i], nameValues[2 * i + 1] });
        }

        public static class CommonDBTableName
        {
            public const string WLTCarDispatch = "WLTCarDispatch";
            public const string WltCarDispatchStartAddressDBTableName = WLTCarDispatch + ".dbo.DispatchStartAddress";
            public const string WltCarDispatchCarInfoDBTableName = WLTCarDispatch + ".dbo.DispatchCarInfo";
        }

        public enum StarFunctionEnum { 商品类目已经存在 = 1 }

        public static class strManager
        {
            /// <summary>The value as JSON; a text stays as it is (the API compares the method name it gives with its lists).</summary>
            public static string ToJson(object obj) => obj as string ?? JsonConvert.SerializeObject(obj);

            /// <summary>The Web API reply {"result", "msg", "content"} as JSON.</summary>
            public static System.Net.Http.HttpResponseMessage getContentJson(string result, string msg, object content)
            {
                return new System.Net.Http.HttpResponseMessage
                {
                    Content = new System.Net.Http.StringContent(ToJson(new { result, msg, content }), Encoding.UTF8, "application/json")
                };
            }

            /// <summary>The SHA-256 hash of the UTF-8 text.</summary>
            public static byte[] GetSha256(string text)
            {
                using (SHA256 sha = SHA256.Create())
                {
                    return sha.ComputeHash(Encoding.UTF8.GetBytes(text ?? ""));
                }
            }
        }

        public static class SqlExecute
        {
            public static int Execute(IDbConnection cnn, string sql, object param, IDbTransaction transaction, int? commandTimeout, CommandType? commandType)
                => DapperExtensions.Execute(cnn, sql, param, transaction, commandTimeout, commandType);

            public static DataTable ExecuteAsDataTable(IDbConnection cnn, string sql, object param, IDbTransaction transaction, int? commandTimeout, CommandType? commandType)
            {
                DataTable dt = new DataTable();
                using (IDataReader reader = Dapper.SqlMapper.ExecuteReader(cnn, sql, param, transaction, commandTimeout, commandType))
                {
                    dt.Load(reader);
                }
                return dt;
            }
        }

        public static class FrameException
        {
            /// <summary>The error as the reply object {"success": false, "msg"}.</summary>
            public static object Frame(Exception ex) => new { success = false, msg = ex.Message };
        }

        public static class LogHelper
        {
            public static void Error(string content) => DBUtility.LogHelper.Error(content);
            public static void Error(string name, string content) => DBUtility.LogHelper.Error(name, content);
            public static void LogMsg(string content) => DBUtility.LogHelper.Error(content);
            public static void WriteLog(string content) => DBUtility.LogHelper.Error(content);
            public static void WriteLogData(string name, string content) => DBUtility.LogHelper.Error(name, content);
            public static string GetErrorResult(Exception ex) => DBUtility.LogHelper.GetErrorResult(ex);
        }

        /// <summary>The name of a job's log: its title and number.</summary>
        public static string GetLogFileName(string name, int code) => name + code;

        /// <summary>A cell's value as a number text; empty or non-numeric values give "0".</summary>
        public static string CheckDouble(object value)
        {
            double d;
            return double.TryParse(Convert.ToString(value), out d) ? d.ToString() : "0";
        }

        public static string Contact(string a) => a;
        public static string Contact(string a, string b) => a + b;

        public static StringBuilder SBCommonVariable() => new StringBuilder();

        public static string GetClientIp(Controller controller) => controller.Request.UserHostAddress;

        public static string GetConnectionString() => Controllers.BaseController.GetConnectionString();

        public static string GetExceptionMsg(Exception ex) => ex.Message;

        /// <summary>A site-relative path as a URL under the given root.</summary>
        public static string GetUrlFromPath(string path, string root)
        {
            if (string.IsNullOrEmpty(path)) return "";
            return (root ?? "").TrimEnd('/') + "/" + path.Replace('\\', '/').TrimStart('~', '/');
        }
    }
}
