/*
 * Looks up sort records for a comma-separated list of IDs in the named database and returns the
 * matching rows as a DataTable with Label, SortID and type columns.
 */
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using DBUtility;
namespace DBUtility.WEBEditionName
{
    partial class ElnoRix_12_8 : BaseWEBEditionName
    {

        public override DataTable SortBtypeList(string BTypeIDs, string DBName)
        {

            DataTable SortBtypeList = SortBtypeListZhengze() ;
            DbContext db = new DbContext(CreateOledbConnection(), DBName);
            try
            {
                string strSql = "select m.SortId as Label,m.SortID as SortID,m.SortType as type from TSort m where 1=1 ";
                strSql += "and ModuleType<> 0 ";
                // Each ID becomes a quoted text literal, so "001, '002'" becomes '001','002'.
                strSql += " and SortId in(" + QuoteIdList(BTypeIDs) + ")";
                strSql += " and SortId like '00%'";
                strSql += " and ShowFrontKeepGrade<=0";
                CommandType cmdType = CommandType.Text;
                int? Timeout = null;
                SortBtypeList = db.ExecuteDataTable(strSql, null, null, Timeout, cmdType);
            }
            finally
            {
                // The connection is closed even if the query throws, and the exception still
                // reaches the caller.
                if (db != null)
                {
                    db.CloseConnection();
                }

            }
            return SortBtypeList;
        }

        private static string QuoteIdList(string ids)
        {
            // Outer quotes are trimmed before inner quotes are doubled, so each ID stays one SQL
            // literal; an empty input yields '' and matches no row.
            return string.Join(",", ids.Split(',').Select(id => "'" + id.Trim().Trim('\'').Replace("'", "''") + "'"));
        }


    }
}
