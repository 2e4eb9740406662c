using System;
using System.Configuration;
using System.Data;
using Dapper;
using Model;
using Newtonsoft.Json;

// What BasePhoneInterface.ZENMEFENPTypeDetail.cs (the ordering platform's stock display, template messages and product
// detail page) calls and no file held: the account set's stock settings, the image address, the
// contexts on the configured server, the value readers and the error log.
namespace DBUtility.PhoneInterface
{
    public abstract partial class BasePhoneInterface
    {
        /// <summary>A stock setting of the account set (displaystockway, checkstock ...): GetSystemSetting.</summary>
        public string GetStockSystemValue(string DBName, string name) { return GetSystemSetting(DBName, name); }

        /// <summary>The address the account set's images are served under (GetUrlAddress).</summary>
        public string GetImageURL(string DBName) { return GetUrlAddress(DBName); }
    }

    /// <summary>The server the phone contexts open: the configured one.</summary>
    internal static class DataConfig
    {
        internal static IConnectionStringProvider DapperType { get { return ConnectionStringProvider.GetConnection(); } }
    }

    internal static class DbContextTableExtensions
    {
        /// <summary>A statement's first table, with Dapper parameters.</summary>
        internal static DataTable ExeDataTableBySql(this DbContext db, string sql, object param) { return db.ExecuteDataTable(sql, param); }
    }

    internal static class Tools
    {
        internal static class StringHelper
        {
            internal static string ObjectToStr(object value) { return value == null || value == DBNull.Value ? string.Empty : value.ToString(); }
            internal static int ObjectToInt(object value) { int result; return int.TryParse(ObjectToStr(value).Trim(), out result) ? result : 0; }
        }

        internal static class CommonHelper
        {
            /// <summary>
            /// The ordering platform's product-detail parameters: the product (@PdtID), the customer's
            /// user type (@UserTypeID, 0 when the request names none) and the image address (@Path).
            /// </summary>
            internal static DynamicParameters ZENMEFENPublicConditions(ZENMEFENGetPTypeDetailInfoByIDModel model, string path = null)
            {
                DynamicParameters parameters = new DynamicParameters();
                parameters.Add("@PdtID", model.pid);
                parameters.Add("@UserTypeID", string.IsNullOrEmpty(model.UserTypeID) ? "0" : model.UserTypeID);
                parameters.Add("@Path", path ?? string.Empty);
                return parameters;
            }
        }
    }
}

namespace DBUtility
{
    /// <summary>The program's error log (LogHelper).</summary>
    internal static class LogTextHelper
    {
        internal static void Error(string content) { LogHelper.Error(content); }
    }
}

namespace WLT_PAY
{
    public partial class GraspPayData
    {
        /// <summary>A field that holds a list or object: kept as its JSON.</summary>
        public void SetValue(string key, object value) { setValue(key, value as string ?? JsonConvert.SerializeObject(value)); }
    }

    public partial class ResultMsg
    {
        public static ResultMsg GetInstance() { return new ResultMsg(); }
    }
}
