/*
 * Builds one page of gathering-confirmation board rows, using a database context opened per call.
 * A first query supplies GatheringID values; these are joined by commas to filter the main query.
 * A configuration lookup chooses whether operators match by loginid or sysnumber, and optional
 * BillCode and SysID text filters are appended. A count query fills Total, then a second query
 * with the same filter returns the page rows.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using Model;
using System.Data.SqlTypes;
using Dapper;
using System.Data.Common;
using System.Data.SQLite;
using Singletons;
namespace DBUtility.WEBEditionName
{
    partial class ElnoRix_12_8 : BaseWEBEditionName
    {
        public override DataTable GetDataBoardByGatheringConfirmData(string BillCode, String SysID, int Page, int PageSize, ref int Total, string DBName)
        {
            int? commandTimeout = null;
            DataTable res = new DataTable();
            DbContext db = Base_DBFactorys.GetOperateDBAccess(Base_DBFactorys.getOperateDBConnName(), DBName);
            try
            {
                DataTable dt;
                var sq = string.Format(StringResources.GetString(1761767));
                dt = db.ExecuteDataTable(sq, null, null, commandTimeout, CommandType.Text);
                // A result with no columns ends early with an empty table, leaving Total as the
                // caller passed it.
                if (dt.Columns.Count <= 0)
                {
                    return res;
                }
                var where = "";
                var sql = string.Format(StringResources.GetString(1762219));
                var con = db.ExecuteSingle<string>(StringResources.GetString(1762501), sql, null, null, commandTimeout, CommandType.Text);
                var OPConfig = "loginid";
                // Any other value, including null, keeps loginid as the operator match.
                if (con == "sysnumber")
                {
                    OPConfig = "sysnumber";
                }
                var OPField = StringResources.GetString(3567887);
                // With columns but no rows, the joined list is an empty string.
                var Gatherings = string.Join(",", dt.Select().Select(T => T.Field<string>("GatheringID")).ToArray());
                where = where + string.Format(StringResources.GetString(1762608), Gatherings);
                if (Gatherings != StringResources.GetString(46100))
                {
                    OPField = StringResources.GetString(3567833);
                }
                if (!string.IsNullOrWhiteSpace(BillCode))
                {
                    where = where + string.Format(" and b.BillCode like '%{0}%'", BillCode.Replace("'", "''"));
                }
                if (!string.IsNullOrWhiteSpace(SysID))
                {
                    where = where + string.Format(" and c.SysID like '%{0}%'", SysID.Replace("'", "''"));
                }

                var count = string.Format(StringResources.GetString(5234970), OPField, OPConfig, where);
                Total = db.ExecuteSingle<int>(0, count, null, null, commandTimeout, CommandType.Text);
                // Rows are numbered from 1, so Page 2 with PageSize 20 asks for rows 21 through
                // 40.
                var restsql = string.Format(StringResources.GetString(5236722), OPField, OPConfig, where, (Page - 1) * PageSize + 1, Page * PageSize);
                res = db.ExecuteDataTable(restsql, null, null, commandTimeout, CommandType.Text);
            }
            finally
            {
                // Disposing in finally releases the context even when a query throws.
                if (db != null) { db.Dispose(); }
            }
            return res;
        }
    }
}
