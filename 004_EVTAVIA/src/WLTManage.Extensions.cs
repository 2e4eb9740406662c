using System.Collections.Generic;
using System.Data;
using System.Linq;
using DBUtility;
using EVTAVIA.Controllers;

namespace EVTAVIA
{
    // Calls of the web management pages (WLTManageController) on library types under the forms they use.
    public static class WLTManageExtensions
    {
        /// <summary>Adds each row of the table to a grid's rows as a column-name/value record.</summary>
        public static void AddRange(this List<object> rows, DataTable table)
        {
            foreach (DataRow row in table.Rows)
                rows.Add(table.Columns.Cast<DataColumn>().ToDictionary(c => c.ColumnName, c => row[c]));
        }

        /// <summary>The record-number lookup in the user's account set and edition.</summary>
        public static int GraspBaseDatas(this GraspBaseData data, WebUser user, string companyId, GraspBaseDataEnum tableType, string typeid)
        {
            return data.GraspBaseDataID(user.DBName, user.EditionName, tableType, typeid);
        }

        /// <summary>The record-number lookup (DeliveryUser and the like) in the signed-in user's account set.</summary>
        public static int UpdateDeliveryTbale(this GraspBaseData data, string entCode, System.Web.HttpSessionStateBase session, GraspBaseDataEnum tableType, string typeid)
        {
            WebUser user = WebDb.User;
            return user == null ? 0 : data.GraspBaseDataID(user.DBName, user.EditionName, tableType, typeid);
        }

        /// <summary>The statement's rows; {0}, {1} ... in it stand for the arguments, bound as parameters.</summary>
        public static DataTable ExecuteDataTable(this DbContext db, string sql, params object[] args)
        {
            Dapper.DynamicParameters parameters = DBUtility.DapperExtensions.Positional(ref sql, args);
            return db.ExecuteDataTable(sql, (object)parameters);
        }
    }

    // The phone-number query database beside an account set (setting Web_QueryDb, else Web_Query).
    public static class WebQueryDbExtensions
    {
        extension(string dbName)
        {
            public string Web_QueryDb { get { return System.Configuration.ConfigurationManager.AppSettings["Web_QueryDb"] ?? "Web_Query"; } }
        }
    }

    /// <summary>The kinds of record a reply names in its BillTypeID.</summary>
    public enum BillType { SidebarStyleConfig }

    /// <summary>Value conversions of the web pages' request fields.</summary>
    public static class TypeChange
    {
        /// <summary>True for true/1 (any case, spaces ignored); false for anything else.</summary>
        public static bool ToBool(object value)
        {
            string text = System.Convert.ToString(value).Trim();
            return text == "1" || string.Equals(text, "true", System.StringComparison.OrdinalIgnoreCase);
        }
    }

    /// <summary>The signed-in user's dispatch teams and product tags in the account set (dbName).</summary>
    public static class base_UserBLL
    {
        public static DataTable GetDispatchTeamListForLoginID(string loginId, string dbName)
        {
            using (DbContext db = DbContext.CreateContext(BaseController.GetConnectionString(), dbName))
                return db.ExecuteDataTable("select DispatchTeam, DispatchTeamUser from ai_user where LoginID=@LoginID", new { LoginID = loginId });
        }

        /// <summary>Logical delete of all the product's tags (ValidStatus 0).</summary>
        public static bool DeletePtypeAllTag(string userId, string ptypeId, string dbName)
        {
            using (DbContext db = DbContext.CreateContext(BaseController.GetConnectionString(), dbName))
                return db.Execute("update Web_PtypeTag set ValidStatus=0 where PtypeID=@PtypeID and ValidStatus=1", new { PtypeID = ptypeId }) > 0;
        }
    }

    /// <summary>The images of a visual board bill (SidebarStyleConfig) that match the where clause.</summary>
    public static class SidebarStyleConfigExtensions
    {
        public static DataSet GetDataSet(this DbHelperSQL db, string strWhere) { return db.Query("select * from SidebarStyleConfig where 1=1" + strWhere); }
    }

    /// <summary>The signed-in user's account set as a context (stored-procedure reports).</summary>
    public static partial class DbFactory
    {
        public static DbContext Base() { return new DbContext(WebDb.ConnectionString); }
    }

    /// <summary>The signed-in operator: user id and digit setting (DigitCodes: places per DigitType, "2,4,2,2").</summary>
    public class OperatorProvider
    {
        public static readonly OperatorProvider Provider = new OperatorProvider();
        public class OperatorInfo
        {
            public string UserId { get; set; }
            public string DecimalLength { get; set; }
        }
        public OperatorInfo GetCurrent()
        {
            WebUser user = WebDb.User;
            return new OperatorInfo { UserId = user == null ? "" : user.ID, DecimalLength = System.Configuration.ConfigurationManager.AppSettings["DigitCodes"] };
        }
    }

    /// <summary>Numbers cut to the places of the operator's digit setting for their kind.</summary>
    public class Operator
    {
        public static readonly Operator Instance = new Operator();
        public decimal FormatDecimal(decimal value, string digitCodes, DBUtility.Common.DigitHelper.DigitType type) { return DBUtility.Common.DigitHelper.trunCountDecimal(value, digitCodes, type); }
        public double FormatDouble(double value, string digitCodes, DBUtility.Common.DigitHelper.DigitType type) { return (double)FormatDecimal((decimal)value, digitCodes, type); }
    }

    public static class LoggerHelper
    {
        public static void AutoWriteLog(string title, string message) { LogHelper.WriteStringLog(title + ": " + message); }
    }
}
