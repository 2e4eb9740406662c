/*
 * Checks for and deletes the V_JALDAZA_FIHZCXHT rows of one BillNumberID in the database named by
 * DbName. Each method builds SQL text with quotes doubled by EscapeSql. It runs that text through
 * DbHelperSQL on a connection string made by SqlHelper.BuildConnectionString.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;

namespace DBUtility.PhoneInterface
{
    public partial class Belrator_BillIndex_List
    {
        /// <summary>
        /// 验证该收款单或输入单是否存在
        /// </summary>
        public bool Exists(string DbName, string BillNumberID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  ");
            strSql.Append("FName_2052 ");
            strSql.Append("from V_JALDAZA_FIHZCXHT ");
            strSql.Append("where  ");
            strSql.Append("FDocState='17' and ");
            // Exists matches only rows whose FDocState is '17', while Delete below removes every
            // row of the bill whatever its state.
            strSql.AppendFormat("BillNumberID='{0}'", EscapeSql(BillNumberID));

            return DbHelperSQL.Exists(SqlHelper.BuildConnectionString(DbHelperSQL.ConnectionString, DbName), strSql.ToString());
        }

        /// <summary>
        /// 删除正在操作的单据
        /// </summary>
        public bool Delete(string DbName, string BillNumberID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete ");
            strSql.Append("from V_JALDAZA_FIHZCXHT ");
            strSql.Append("where  ");
            strSql.AppendFormat("BillNumberID='{0}'", EscapeSql(BillNumberID));

            int OpRow = DbHelperSQL.ExecuteSql(SqlHelper.BuildConnectionString(DbHelperSQL.ConnectionString, DbName), strSql.ToString());
            // Any removed row gives true; zero rows, as for an unknown bill number, gives false.
            if (OpRow > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value stays inside its quoted literal, e.g. a'b
            // becomes a''b. Null passes through, and AppendFormat then writes nothing between the
            // quotes.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
