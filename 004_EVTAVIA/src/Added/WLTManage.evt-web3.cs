using System.Collections.Generic;
using System.Data;
using System.Linq;
using DBUtility;
using EVTAVIA.Controllers;

namespace EVTAVIA
{
    // Calls of the web management pages (WLTManageController) on library types under the forms they use.
    public static class WLTManageWeb3Extensions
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
            Dapper.DynamicParameters parameters = new Dapper.DynamicParameters();
            for (int i = 0; i < args.Length; i++)
            {
                sql = sql.Replace("{" + i + "}", "@p" + i);
                parameters.Add("p" + i, args[i]);
            }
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
}
