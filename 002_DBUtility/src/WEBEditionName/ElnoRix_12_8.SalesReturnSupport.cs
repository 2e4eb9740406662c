using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using System.Web.Security;

namespace DBUtility.WEBEditionName
{
    // What the sales-return analysis (ElnoRix_12_8.SalesReturnAnalysis.cs) runs on: the signed-in web user, the report period of
    // the request, statements on the configured server (they name their database themselves: "USE [db];" or
    // "[db].dbo.procedure"), the account set's list settings (TS_SysInfo) and the report's HTML table.
    internal partial class ElnoRix_12_8
    {
        /// <summary>The signed-in web user, from the login ticket the web login writes.</summary>
        private sealed class WebLoginUser
        {
            internal string UserCode = "";
            internal string UserRoleCode = "";
            internal string LocalCode = "";
            internal string DBName = "";
            internal string SysType = "";
        }

        /// <summary>
        /// The ticket's name is the user's id; its user data is
        /// "name$editionName$connectionKey$dBName$ztcode$pwd$systype$LimitGroupID$LimitAutoSync$guid":
        /// the rights group is the user's role, the account-set code its local code. Empty when nobody is signed in.
        /// </summary>
        private static WebLoginUser LoginUserInfo
        {
            get
            {
                var user = new WebLoginUser();
                FormsAuthenticationTicket ticket = WebRequestUser.Ticket;
                if (ticket == null) return user;
                string[] fields = (ticket.UserData ?? "").Split('$');
                Func<int, string> part = i => i < fields.Length ? fields[i] : "";
                user.UserCode = ticket.Name ?? "";
                user.DBName = part(3);
                user.LocalCode = part(4);
                user.SysType = part(6);
                user.UserRoleCode = part(7);
                return user;
            }
        }

        private static string blLoginUserCode { get { return LoginUserInfo.UserCode; } }

        private static string RequestValue(string name, string defaultValue)
        {
            string value = HttpContext.Current == null ? null : HttpContext.Current.Request[name];
            return string.IsNullOrEmpty(value) ? defaultValue : value;
        }

        /// <summary>The report period of the request (STime, ETime); this month up to today when not given.</summary>
        private static string blSTime { get { return RequestValue("STime", DateTime.Today.ToString("yyyy-MM-01")); } }
        private static string blETime { get { return RequestValue("ETime", DateTime.Today.ToString("yyyy-MM-dd")); } }
        /// <summary>Whether the period is counted by week (Weekly: 1), handed on to the statistics procedure.</summary>
        private static string blWeekly { get { return RequestValue("Weekly", "0"); } }

        /// <summary>The prefix that runs the statements after it in the account set's database.</summary>
        private static string btomainkc(string DBName) { return "USE " + SqlName(DBName) + ";\n"; }

        /// <summary>A procedure name as the database's procedure; a statement run in that database.</summary>
        private static string ConvertStr(string DBName, string text)
        {
            bool procedure = !string.IsNullOrEmpty(text) && !text.Any(char.IsWhiteSpace);
            return procedure ? SqlName(DBName) + ".dbo." + text : btomainkc(DBName) + text;
        }

        /// <summary>Runs the statement or procedure on the configured server and returns its first result.</summary>
        private static DataTable GetSalesSQLDataProcedure(string text, CommandType commandType, SqlParameter[] parameters, int timeout)
        {
            using (var connection = new SqlConnection(WebDb.ConnectionString(ConnectionStringProvider.MasterDb)))
            using (var command = new SqlCommand(text, connection) { CommandType = commandType, CommandTimeout = timeout })
            {
                if (parameters != null) command.Parameters.AddRange(parameters);
                var table = new DataTable();
                new SqlDataAdapter(command).Fill(table);
                return table;
            }
        }

        private static DataTable RunProcedure(string procedure, SqlParameter[] parameters) { return GetSalesSQLDataProcedure(procedure, CommandType.StoredProcedure, parameters, 30); }

        private static DataTable GetSQLDataSet(string sql) { return DBUtilityHelper.QueryDataBySql(sql, CommandType.Text); }

        /// <summary>The first column of the query's rows.</summary>
        private static List<string> GetSQLDataList(string sql) { return GetSQLDataSet(sql).Rows.Cast<DataRow>().Select(r => Convert.ToString(r[0])).ToList(); }

        /// <summary>Runs a working statement (temporary tables, the statistics run); null when it fails, as the drop of a table that is not there does.</summary>
        private static DataTable GetSalesSQLDataSet(string sql)
        {
            try { return GetSQLDataSet(sql); }
            catch (SqlException) { return null; }
        }

        /// <summary>The result of a user with no right to the report: no rows.</summary>
        private static DataTable GetDataTable() { return EmptyEntity.DataTable(); }

        /// <summary>Whether the user is one of a ';'-separated list.</summary>
        private static bool IsHasLeaderList(string list, string userCode) { return (list ?? "").Split(';').Contains(userCode); }

        /// <summary>The items of an account set's list setting (TS_SysInfo, ';'-separated).</summary>
        private static string[] SysInfoList(string DBName, string itemCode)
        {
            if (string.IsNullOrEmpty(DBName)) return new string[0];
            using (DbContext db = WebDb.Context(DBName))
            {
                string value = db.ExecuteSingle<string>("", "select top 1 ItemValue from TS_SysInfo where ItemCode=@ItemCode", new { ItemCode = itemCode });
                return (value ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            }
        }

        /// <summary>The department fields (DeptDM, ClientID, ...) of a user, narrowed to a department and a client when given.</summary>
        private static DataTable GetDeptList(string deptDM, string clientID, string userCode, string DBName)
        {
            using (DbContext db = WebDb.Context(DBName))
            {
                return db.ExecuteDataTable("select F.* from TB_DeptField as F inner join V_Users on V_DeptFieldDM=F.FieldDM where UserID=@UserCode"
                    + (string.IsNullOrEmpty(deptDM) ? "" : " and F.DeptDM=@DeptDM") + (string.IsNullOrEmpty(clientID) ? "" : " and F.ClientID=@ClientID"),
                    new { UserCode = userCode, DeptDM = deptDM, ClientID = clientID });
            }
        }

        /// <summary>Whether the request comes from this machine or a private network.</summary>
        private static bool IsIntraNet()
        {
            IPAddress address;
            if (HttpContext.Current == null || !IPAddress.TryParse(HttpContext.Current.Request.UserHostAddress, out address)) return false;
            if (IPAddress.IsLoopback(address)) return true;
            byte[] b = address.GetAddressBytes();
            return b.Length == 4 && (b[0] == 10 || (b[0] == 172 && b[1] >= 16 && b[1] <= 31) || (b[0] == 192 && b[1] == 168));
        }

        /// <summary>Whether the user signed in from the mobile client (the token login, system type 2).</summary>
        private static bool IsClient() { return LoginUserInfo.SysType == "2"; }

        /// <summary>Whether the account set's database holds the table.</summary>
        private static bool IsExistTable(string DBName, string tableName)
        {
            using (DbContext db = WebDb.Context(DBName))
            {
                return db.Exists("select count(1) from sys.objects where type='U' and name=@Name", new { Name = tableName });
            }
        }

        /// <summary>Whether the signed-in user's account set is on the server.</summary>
        private static bool CheckZT()
        {
            using (DbContext db = WebDb.Context(ConnectionStringProvider.MasterDb))
            {
                return db.Exists("select count(1) from sys.databases where name=@Name", new { Name = LoginUserInfo.DBName });
            }
        }

        /// <summary>The account sets the user signed in to (ZT): the ticket's one; none when nobody is signed in.</summary>
        private static DataTable GetHHLoginLest()
        {
            var table = new DataTable();
            table.Columns.Add("ZT");
            string dbName = LoginUserInfo.DBName;
            if (dbName != "") table.Rows.Add(dbName);
            return table;
        }

        /// <summary>The account sets (AssemblyCode) assembled with the user's account set: its "_HHAssemblyList" setting.</summary>
        private static DataTable GetHHLoginAssembly()
        {
            var table = new DataTable();
            table.Columns.Add("AssemblyCode");
            foreach (string code in SysInfoList(LoginUserInfo.DBName, "_HHAssemblyList")) table.Rows.Add(code);
            return table;
        }

        /// <summary>
        /// The account sets joined with this one (its "_ZTNNList" setting): their number, and in joinStr the union of
        /// their statistics tables (the table the report reads when there is no join).
        /// </summary>
        private static int GetZTNN(string DBName, out string joinStr)
        {
            string[] sets = SysInfoList(DBName, "_ZTNNList");
            joinStr = string.Join(" union all ", sets.Select(zt => "select * from " + SqlName(zt) + ".dbo.TB_KCKSDYSQLS"));
            return sets.Length;
        }

        /// <summary>Whether a user is signed in to keep the joined table under (TB_ZTNNSQ + user code).</summary>
        private static bool GetZTNNLogin() { return LoginUserInfo.UserCode != ""; }

        /// <summary>The company type the statistics run for: the business source the report's columns follow.</summary>
        private static string CheckCompanyType() { return DescribeThe._blBizSource; }

        /// <summary>
        /// The report's HTML table: a title row, a row of the text parts, the table's columns and rows, and the
        /// parts that are rows already ("&lt;tr...").
        /// </summary>
        private static string CreateListHtmlTable(DataTable table, string title, string subTitle, int columns, params string[] parts)
        {
            var html = new StringBuilder("<table border='1' cellspacing='0' cellpadding='2'>");
            html.Append("<tr><th colspan='").Append(columns).Append("'>").Append(HttpUtility.HtmlEncode(title)).Append("</th></tr>");
            string note = subTitle + string.Concat(parts.Where(p => !(p ?? "").StartsWith("<")));
            if (note != "") html.Append("<tr><td colspan='").Append(columns).Append("'>").Append(HttpUtility.HtmlEncode(note)).Append("</td></tr>");
            if (table != null && table.Columns.Count > 0)
            {
                html.Append("<tr>").Append(string.Concat(table.Columns.Cast<DataColumn>().Select(c => "<th>" + HttpUtility.HtmlEncode(c.ColumnName) + "</th>"))).Append("</tr>");
                foreach (DataRow row in table.Rows)
                {
                    html.Append("<tr>").Append(string.Concat(row.ItemArray.Select(v => "<td>" + HttpUtility.HtmlEncode(Convert.ToString(v)) + "</td>"))).Append("</tr>");
                }
            }
            html.Append(string.Concat(parts.Where(p => (p ?? "").StartsWith("<"))));
            return html.Append("</table>").ToString();
        }

        /// <summary>The report's detail rows, each carrying the report's HTML table and its data statement (one row when there are no details).</summary>
        private static DataTable CreateResult(DataTable details, string htmlTable, string dataSql)
        {
            DataTable result = details == null ? new DataTable() : details.Copy();
            result.Columns.Add("HtmlTable");
            result.Columns.Add("DataSql");
            if (result.Rows.Count == 0) result.Rows.Add(result.NewRow());
            foreach (DataRow row in result.Rows)
            {
                row["HtmlTable"] = htmlTable;
                row["DataSql"] = dataSql;
            }
            return result;
        }
    }
}
