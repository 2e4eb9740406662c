using System;
using System.Data;
using System.Linq;
using System.Web;
using DBUtility;

namespace EVTAVIA
{
    /// <summary>
    /// Reads base records (goods, stores, customers, employees) of the request's account set by their IDs, with
    /// their deleted flag, so a page can tell which of the records it holds were deleted since.
    /// </summary>
    public class BaseHandler
    {
        private readonly DbHelperSQL db;

        public BaseHandler(DbHelperSQL db) { this.db = db; }

        public DataTable GetAllPtypeByPtypeIds(string ids, HttpRequestBase request) { return ByIds("ptype", ids); }
        public DataTable GetAllStockByKtypeIds(string ids, HttpRequestBase request) { return ByIds("Stock", ids); }
        public DataTable GetAllBtypeByBtypeIds(string ids, HttpRequestBase request) { return ByIds("btype", ids); }
        public DataTable GetAllEmployeeByEtypeIds(string ids, HttpRequestBase request) { return ByIds("employee", ids); }

        /// <summary>The table's rows whose typeId is one of the comma-separated IDs.</summary>
        private DataTable ByIds(string table, string ids)
        {
            string[] values = (ids ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim().Trim('\'')).ToArray();
            if (values.Length == 0)
            {
                return new DataTable();
            }
            string[] names = values.Select((v, i) => "@id" + i).ToArray();
            string sql = "select typeId, usercode, fullname, deleted from " + table + " where typeId in (" + string.Join(",", names) + ")";
            return db.Query(sql, names, values.Cast<object>().ToArray()).Tables[0];
        }
    }

    /// <summary>A table with its row count, as the lookups return it.</summary>
    public class DTOutPut
    {
        public DTOutPut(DataTable rows, int total)
        {
            this.rows = rows;
            this.total = total;
        }

        public DataTable rows { get; set; }
        public int total { get; set; }
    }

    public static partial class WebHelper
    {
        /// <summary>The helper on an account set's database; "*" is the one of the request's signed-in user.</summary>
        public static DbHelperSQL GetDB(string dbName, HttpRequestBase request)
        {
            if (dbName == "*")
            {
                Controllers.WebUser user = Controllers.BaseController.ReadUser(request.Cookies);
                dbName = user == null ? "" : user.DBName;
            }
            return PubConstant.hzsqlserversqlhelper(dbName);
        }
    }
}
