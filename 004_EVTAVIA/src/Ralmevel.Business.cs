using System;
using DBUtility;
using EVTAVIA.Controllers;

namespace EVTAVIA
{
    /// <summary>The base-data lookups the shop and product pages make for the signed-in user.</summary>
    public static class GraspBaseDataWebExtensions
    {
        /// <summary>The record ID of the base-data entry (GraspBaseDataID) in the user's account set and edition.</summary>
        public static int GetRight(this GraspBaseData data, string dbName, WebUser user, GraspBaseDataEnum kind, string typeId)
        {
            return data.GraspBaseDataID(dbName, user == null ? "" : user.EditionName, kind, typeId);
        }

        /// <summary>The GUID of the root entry of the tree table (the region tree: the region with the shortest full path).</summary>
        public static string GetGUID(this GraspBaseData data, DbContext db, GraspBaseDataEnum kind)
        {
            if (kind != GraspBaseDataEnum.TypeAreaEnum) return "";
            return Convert.ToString(db.ExecuteScalar("SELECT TOP 1 TypeAreaID FROM belrator_typearea_base ORDER BY LEN(ISNULL(FatherFullID,''))"));
        }

        /// <summary>Runs the procedure the kind names (total_SaveCustomersClass, total_SaveCustomersLevel) for the customer
        /// in the request's account set; answers the count of rows it changed.</summary>
        public static string ExcuteBySQLTableName(this GraspBaseData data, string companyId, string userId, GraspBaseDataEnum kind, string name)
        {
            using (DbContext db = DBUtility.WEBEditionName.WebRequestAccount.Open())
            {
                return db.Execute("exec " + kind + " @CompanyID, @UserID, @Name", new { CompanyID = companyId ?? "", UserID = userId ?? "", Name = name ?? "" }).ToString();
            }
        }
    }
}

namespace EVTAVIA
{
    /// <summary>The grid pages' reply: the query's parameters and its rows.</summary>
    public static class DataQuery
    {
        /// <summary>Notes a parameter of the grid's query in the reply (DicContent, name to value).</summary>
        public static void AddJqGridParam(WebResResult result, string name, System.Data.SqlDbType type, int size, object value)
        {
            var parameters = result.DicContent as System.Collections.Generic.Dictionary<string, object>;
            if (parameters == null) result.DicContent = parameters = new System.Collections.Generic.Dictionary<string, object>();
            parameters[name] = value;
        }

        /// <summary>The rows as the reply's data, with their count.</summary>
        public static void ReturnOneJson(WebResResult result, System.Data.DataTable rows)
        {
            result.Code = WebResResult._FLAG_SUCCESS;
            result.Data = rows;
            result.Count = rows == null ? 0 : rows.Rows.Count;
        }
    }
}

namespace EVTAVIA
{
    /// <summary>The fund-settlement database's connection (connection string "ralmevel_bgfund").</summary>
    public class Conn
    {
        public string ralmevel_bgfund
        {
            get
            {
                var setting = System.Configuration.ConfigurationManager.ConnectionStrings["ralmevel_bgfund"];
                return setting == null ? "" : setting.ConnectionString;
            }
        }
    }

    public static class DecimalTextExtensions
    {
        /// <summary>The amount the text holds; 0 when it holds none.</summary>
        public static decimal ConvertToDecimal(this string text)
        {
            decimal value;
            return decimal.TryParse(text, out value) ? value : 0m;
        }
    }
}
