using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using DBUtility;

namespace EVTAVIA
{
    // The WeChat settings pages of the customer-ordering platform (WltZenmefenWebController): their
    // databases and the PC login records of the registration database.

    public class WLTConfigBll
    {
        public static readonly WLTConfigBll Instance = new WLTConfigBll();

        /// <summary>A context on the database of that name (the program's own when none is named).</summary>
        public DbContext CreateSqlConnection(string dbName) { return DbContext.DbManager(DbContext.LINKNAME, dbName); }

        /// <summary>
        /// One page of the PC login records (T_XT_POSINFO of the registration database dbName, newest
        /// first) whose login name holds the text; total gets their count. Nothing says which column
        /// the region filters: it is not applied.
        /// </summary>
        public static DataTable GetPCLoginInfoPub(string region, string userName, int page, int pageSize, ref int total, string dbName)
        {
            const string where = " where (@name='' or loginname like '%'+@name+'%')";
            total = Convert.ToInt32(RegisterDb.Query(dbName, "select count(1) from T_XT_POSINFO" + where, new SqlParameter("@name", userName ?? "")).Rows[0][0]);
            return RegisterDb.Query(dbName, "select * from (select *, row_number() over(order by id desc) RowNo from T_XT_POSINFO" + where + ") t where RowNo between @first and @last",
                new SqlParameter("@name", userName ?? ""), new SqlParameter("@first", (page - 1) * pageSize + 1), new SqlParameter("@last", page * pageSize));
        }
    }

    public class ConfigDALWeChat
    {
        public static readonly ConfigDALWeChat Instance = new ConfigDALWeChat();

        /// <summary>A context on the WeChat robot's database (the program's own when none is named).</summary>
        public DbContext GetDbHelper(string dbName) { return DbContext.DbManager(DbContext.LINKNAME, dbName); }
    }

    public static class CommDAL
    {
        /// <summary>The text of the value in a drop-down list "value:text,value:text"; the value itself when the list lacks it.</summary>
        public static string ConverDrpData(string value, string list)
        {
            string item = (list ?? "").Split(',').FirstOrDefault(i => i.Split(':')[0] == value && i.Contains(":"));
            return item == null ? value : item.Substring(item.IndexOf(':') + 1);
        }
    }

    public static partial class WLTPubClassExten
    {
        /// <summary>The platform's region key as the records keep it: trimmed, upper case.</summary>
        public static string ConvertRegion(string config) { return (config ?? "").Trim().ToUpper(); }
    }
}
