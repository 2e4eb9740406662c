using System;
using System.Data;
using System.Linq;
using DBUtility;
using EVTAVIA.Controllers;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace EVTAVIA
{
    /// <summary>The account set's users and their teams (the user-team pages): runs their statements on the account set.</summary>
    public class Base_User
    {
        /// <summary>The account set the user works on.</summary>
        public string DBName { get; set; }

        private static string Conn(Base_User user)
        {
            return user == null ? BaseController.GetConnectionString() : ConnectionStringProvider.GetConnection().GetConnectionString(user.DBName);
        }

        /// <summary>The rows of the statement on the user's account set, under the given name.</summary>
        public DataTable GetPagedDT(Base_User user, string sql, string name)
        {
            DataTable dt = SqlHelper.ExecuteDataTable(Conn(user), sql);
            dt.TableName = name;
            return dt;
        }

        /// <summary>The rows of the statement on the signed-in user's account set.</summary>
        public DataTable GetDT(string sql) { return SqlHelper.ExecuteDataTable(Conn(null), sql); }

        /// <summary>Runs the insert on the user's account set (the signed-in user's when null); the rows it added.</summary>
        public int Insert(Base_User user, string sql) { return SqlHelper.ExecuteNonQuery(Conn(user), sql); }

        public int GetCount(DataTable dt) { return dt == null ? 0 : dt.Rows.Count; }

        /// <summary>The number in the given column of the first row.</summary>
        public int GetInt(DataTable dt, int column) { return Convert.ToInt32(dt.Rows[0][column]); }
    }

    public static class SessionHelper
    {
        /// <summary>The signed-in user of the request, as the session keeps it.</summary>
        public static T GetFromSession<T>() where T : Base_User, new()
        {
            return new T { DBName = WebDb.DbName };
        }
    }

    public static class SQLHelper
    {
        /// <summary>The statement with its places filled by the values.</summary>
        public static string Sql(string sql, params object[] args) { return string.Format(sql, args); }
    }

    public partial class JsonHelper
    {
        /// <summary>Puts the table (its times in the format) into the result's data and its row count into its total.</summary>
        public static void DataTableToJson(WebResResult result, DataTable dt, string dateFormat)
        {
            result.Data = Newtonsoft.Json.Linq.JToken.Parse(JsonConvert.SerializeObject(dt, new IsoDateTimeConverter { DateTimeFormat = dateFormat }));
            result.Total = dt.Rows.Count;
        }
    }
}

namespace EVTAVIA
{
    public static partial class StringHelper
    {
        /// <summary>The comma-separated numbers as quoted values, each followed by the suffix, joined by the separator.</summary>
        public static string SplitNumsToDBStr(string nums, string suffix, string separator)
        {
            return string.Join(separator, (nums ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(n => "'" + n.Trim() + "'" + suffix));
        }
    }
}
