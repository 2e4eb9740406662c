/*
 * Loads every t_sPrcChgNoteBll row whose BTypeID is in a comma-separated list, querying through a
 * connection built from the request's "P" value and the given database name, and disposes that
 * connection even if the query throws.
 */
using DBUtility.WEBEditionName;
using static Model.Web_Query;
using Newtonsoft.Json.Linq;
using System;
using System.Data;
using System.Linq;
using System.Web;

namespace DBUtility.WEBEditionName
{
    internal partial class ERPA8Top_98_3 : BaseWEBEditionName
    {
        #region ERP销售价格变更通知单
        public override DataTable SortBtypeList(string BTypeIDs, string DBName)
        {
            DataTable dt = new DataTable();
            string sql = string.Empty;
            
            DbContext conn = new DbContext(HttpContext.Current.Request["P"], DBName);
            try
            {
                // Quotes are doubled before commas are turned into quoted separators, so "A,B"
                // becomes in ('A','B'). Spaces next to commas stay part of each ID, and an empty
                // list gives in ('').
                sql = string.Format("select * from t_sPrcChgNoteBll where BTypeID in ('" + BTypeIDs.Replace("'", "''").Replace(",", "','") + "')");
                
                int? coltype = null;
                dt = SQLHelper.Query(conn, sql, null, null, coltype, CommandType.Text);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Dispose();
                }
            }
            return dt;
        }
        #endregion

        #region ERP销售退货货单

        #endregion
    }
}
