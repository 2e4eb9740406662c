/*
 * Reads and writes WEB_Editioninfo and sysUser rows for BaseWEBEditionName through the
 * DataComm.DbHelper connections. The three list methods pick a server address, either
 * DataDBInit.DBServerAddress as is or passed through DbHelper.Base64Decode. They then build a
 * query with a DataDBInit helper and return its first result table. The save and update methods
 * build SQL text by concatenation, quote every value through EscapeSqlLiteral, and report success
 * when ExecuteSql returns a count above zero. Newgetdatatable runs a statement built from string
 * resources before its select.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace DBUtility.WEBEditionName
{
   public abstract partial class BaseWEBEditionName
    {
        /// <summary>
        /// 专供虚拟机使用
        /// </summary>
        /// <param name="Virtual">0物理机 1虚拟机</param>
        public DataTable GetlistVirtual(string DBName, string Virtual)
        {
            string DBdata = string.Empty;
            // Only a Virtual value of 1 takes the decoded address here. The New overloads below
            // test for 2 instead, so an input of "1" decodes here but not in NewGetlistVirtual.
            if (Virtual.ToInt() == 1)
            {
                DBdata = DataComm.DbHelper.Base64Decode(DataComm.DataDBInit.DBServerAddress, "SQLServer2012");
            }
            else
                DBdata = DataComm.DataDBInit.DBServerAddress;

            DataTable dt = new DataTable();
            string strsql = DataComm.DataDBInit.Getselectunlockinit(DBName, DBdata);
            // Uses the SQLdbopenConnA connection, while both New overloads use NEWSQLdbopenConn.
            // Only the first table of the result set is returned.
            dt = DataComm.DbHelper.SQLdbopenConnA.Query(strsql, null).Tables[0];

            return dt;
        }
        public DataTable NewGetlistVirtual(string DBName, string Virtual)
        {
            string DBdata = string.Empty;
            // Unlike GetlistVirtual, the decoded address is chosen for a Virtual value of 2, and
            // any other value uses the address as stored.
            if (Virtual.ToInt() == 2)
            {
                DBdata = DataComm.DbHelper.Base64Decode(DataComm.DataDBInit.DBServerAddress, "SQLServer2012");
            }
            else
                DBdata = DataComm.DataDBInit.DBServerAddress;

            DataTable dt = new DataTable();
            string strsql = DataComm.DataDBInit.Getnewselectunlockinit(DBName, DBdata);
            dt = DataComm.DbHelper.NEWSQLdbopenConn.Query(strsql, null).Tables[0];

            return dt;
        }
        /// <summary>
        /// 第二张表
        /// </summary>
        public DataTable NewGetlistVirtual(string DBName, string Virtual, string dbname)
        {
            string DBdata = string.Empty;
            if (Virtual.ToInt() == 2)
            {
                DBdata = DataComm.DbHelper.Base64Decode(DataComm.DataDBInit.DBServerAddress, "SQLServer2012");
            }
            else
                DBdata = DataComm.DataDBInit.DBServerAddress;

            DataTable dt = new DataTable();
            // Passes both DBName and the extra dbname to Getnewselectunlocktwoinit. Apart from
            // that, it follows the two-argument overload step for step.
            string strsql = DataComm.DataDBInit.Getnewselectunlocktwoinit(DBName, dbname, DBdata);
            dt = DataComm.DbHelper.NEWSQLdbopenConn.Query(strsql, null).Tables[0];

            return dt;
        }



        /// <summary>
        /// Inserts one WEB_Editioninfo row. The Area argument fills the AreaInfo column, and the
        /// column list must stay in the same order as the values appended below.
        /// </summary>
        public bool Newsavedata(string DBName, string SysID, string Compary, string Industry, string Area, string Person, string Mobile, string PCUrl, string PCPort, string Comment, string WXSerUrl, string Virual)
        {
            StringBuilder strSql1 = new StringBuilder();
            strSql1.Append("insert into WEB_Editioninfo(");
            strSql1.Append("SysID,Compary,Industry,AreaInfo,Person,Mobile,PCUrl,PCPort,Virual,Comment,WXSerUrl)");
            strSql1.Append(" values (");
            // Each value is wrapped in single quotes after escaping, so every column, PCPort and
            // Virual included, is sent as a string literal.
            strSql1.Append("'" + EscapeSqlLiteral(SysID) + "',");
            strSql1.Append("'" + EscapeSqlLiteral(Compary) + "',");
            strSql1.Append("'" + EscapeSqlLiteral(Industry) + "',");
            strSql1.Append("'" + EscapeSqlLiteral(Area) + "',");
            strSql1.Append("'" + EscapeSqlLiteral(Person) + "',");
            strSql1.Append("'" + EscapeSqlLiteral(Mobile) + "',");
            strSql1.Append("'" + EscapeSqlLiteral(PCUrl) + "',");
            strSql1.Append("'" + EscapeSqlLiteral(PCPort) + "',");
            strSql1.Append("'" + EscapeSqlLiteral(Virual) + "',");
            strSql1.Append("'" + EscapeSqlLiteral(Comment) + "',");
            strSql1.Append("'" + EscapeSqlLiteral(WXSerUrl) + "')");
            // Returns true only when ExecuteSql reports a count above zero; any other count yields
            // false.
            if (DataComm.DbHelper.SQLdbopenConn.ExecuteSql(strSql1.ToString()) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public bool Newupdata(string DBName, string SysID, string Compary, string Industry, string Area, string Person, string Mobile, string PCUrl, string PCPort, string Comment, string WXSerUrl,string Virual)
        {
            StringBuilder strSql1 = new StringBuilder();
            strSql1.Append("update WEB_Editioninfo set ");
            strSql1.Append("Compary='" + EscapeSqlLiteral(Compary) + "',");
            strSql1.Append("Industry='" + EscapeSqlLiteral(Industry) + "',");
            strSql1.Append("AreaInfo='" + EscapeSqlLiteral(Area) + "',");
            strSql1.Append("Person='" + EscapeSqlLiteral(Person) + "',");
            strSql1.Append("Mobile='" + EscapeSqlLiteral(Mobile) + "',");
            strSql1.Append("PCUrl='" + EscapeSqlLiteral(PCUrl) + "',");
            strSql1.Append("PCPort='" + EscapeSqlLiteral(PCPort) + "',");
            strSql1.Append("Virual='" + EscapeSqlLiteral(Virual) + "',");
            strSql1.Append("Comment='" + EscapeSqlLiteral(Comment) + "',");
            strSql1.Append("WXSerUrl='" + EscapeSqlLiteral(WXSerUrl) + "'");
            // Rows are matched by SysID only, and SysID itself is never changed, so every listed
            // column is overwritten on each matching row.
            strSql1.Append(" where SysID='" + EscapeSqlLiteral(SysID) + "' ");
            if (DataComm.DbHelper.SQLdbopenConn.ExecuteSql(strSql1.ToString()) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public DataTable Newgetdatatable(string where)
        {
            StringBuilder strSql1 = new StringBuilder();
            // Runs a statement assembled from five resource strings, in this order, on the same
            // connection before the select. Its result is not checked.
            strSql1.Append(Singletons.StringResources.GetString(2091987));
            strSql1.Append(Singletons.StringResources.GetString(2092195));
            strSql1.Append(Singletons.StringResources.GetString(2092212));
            strSql1.Append(Singletons.StringResources.GetString(2092356));
            strSql1.Append(Singletons.StringResources.GetString(2092443));
            DataComm.DbHelper.SQLdbopenConn.ExecuteSql(strSql1.ToString());

            StringBuilder strSql = new StringBuilder();
            // The where text is appended verbatim after "where", so callers pass a complete
            // condition, for example SysID='a1'.
            strSql.Append("select * FROM WEB_Editioninfo where " + where);
            return DataComm.DbHelper.SQLdbopenConn.Query(strSql.ToString(), null).Tables[0];
        }

        public bool savedata(string DBName, string SysID,string WeChatID,string LoginID,string Mobile,string Person,string Comment)
        {
            StringBuilder strSql1 = new StringBuilder();
            // Inserts one sysUser row, with SysID filling the UserID column and Person filling
            // MobilePerson.
            strSql1.Append("insert into sysUser(");
            strSql1.Append("UserID,WECHATID,");
            strSql1.Append("LoginID,Mobile,MobilePerson,CreateDate,XType,Comment,Version)");
            strSql1.Append(" values (");
            strSql1.Append("'" + EscapeSqlLiteral(SysID) + "',");
            strSql1.Append("'" + EscapeSqlLiteral(WeChatID) + "',");
            strSql1.Append("'" + EscapeSqlLiteral(LoginID) + "',");
            strSql1.Append("'" + EscapeSqlLiteral(Mobile) + "',");
            strSql1.Append("'" + EscapeSqlLiteral(Person) + "',");
            // CreateDate stores the local date without a time part, as yyyy-MM-dd text.
            strSql1.Append("'" +DateTime.Now.ToString("yyyy-MM-dd")+ "',");
            // XType and Version are always written as the literal '1'.
            strSql1.Append("'" + 1 + "',");
            strSql1.Append("'" + EscapeSqlLiteral(Comment) + "',");
            strSql1.Append("'" + 1 + "')");
            if (DataComm.DbHelper.SQLdbopenConn.ExecuteSql(strSql1.ToString()) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its quoted literal; for example,
        /// O'Neil becomes O''Neil. Null stays null, and concatenating null into a string adds
        /// nothing, so the column receives an empty literal ''.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
