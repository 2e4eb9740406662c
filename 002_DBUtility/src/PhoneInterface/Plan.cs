/*
 * Reads period rows (times, teams, results, flags) from anadata.dbo.WltPeriod through the helper
 * cached for the given database name, with an optional filter from the caller.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;

namespace DBUtility.PhoneInterface
{
    public partial class Plan
    {
        public Plan() { }

        public DataSet GetList(string DbName, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select bindid ,title,matchTime,begintime,vsType,anawininfo,leagueColor,flag,fullResult,lunCi,leaguePara,homeTeamId,awayTeamId  FROM anadata.dbo.WltPeriod");
            // strWhere is appended as given. A blank or whitespace-only value returns every row,
            // and null throws on Trim.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return PhoneInterfaceManger.getPhoneInterfaceVersion(DbName).PhoneDbHelper.Query(strSql.ToString());
        }
    }
}
