using System;
using System.Linq;

namespace DBUtility
{
    public partial class RalmevelProductVersion
    {
        /// <summary>The connection of the server's own database (account sets, registration records, bound WeChat users).</summary>
        public string SuperManageConnStr { get { return ConnectionStringProvider.GetConnection().GetConnectionString(ConnectionStringProvider.WltMasterDb); } }

        /// <summary>The name of that database, which its statements name their objects under.</summary>
        public string DatabasePrefix { get { return ConnectionStringProvider.WltMasterDb; } }

        /// <summary>The product version this server is registered for.</summary>
        public string ProductVersion { get { return GetRalmevelProductVersion(null); } }
    }

    public static partial class PubConstant
    {
        /// <summary>A helper on the database the connection string names (reads and writes go to the same server here).</summary>
        public static DbHelperSQL GetConnectionInterface(WLT_PAY.WLT_MobileMODEL node, string connectionString) { return new DbHelperSQL(connectionString); }

        /// <summary>The statement with its {n} places filled by the values, their quotes doubled.</summary>
        public static string FormatSql(string sql, params object[] args)
        {
            return string.Format(sql, args.Select(a => (object)Convert.ToString(a).Replace("'", "''")).ToArray());
        }
    }

    public static class DbLogHelperSQL
    {
        /// <summary>The error goes to the program's error log under its source.</summary>
        public static void LogError(string source, string message) { LogHelper.Error(source, message); }
    }
}

namespace WLT_PAY
{
    /// <summary>The database node a statement goes to.</summary>
    public enum WLT_MobileMODEL { DBNodeRead }

    /// <summary>A WeChat user bound to the company's official account, as the platform lists them.</summary>
    public class ResultGetGeneralBindingUserList
    {
        public string UserId { get; set; }
        public string NickName { get; set; }
        public string RealName { get; set; }
        public string HeadImgUrl { get; set; }
        public string CreateTime { get; set; }
    }

    /// <summary>
    /// Stand-in for the WeChat official-account platform's calls (the platform can't be had here): it lists no
    /// bound users (no result code 300, an empty list).
    /// </summary>
    public static class GjyAction
    {
        public static ResultMsg GetGeneralBindingUserList(GraspPayData data, DBUtility.PayAgent.WeChatGzhAction.WeChatGzhTypeEnum type)
        {
            return new ResultMsg { result = "unbound", message = "unbound", code = "", data = "[]" };
        }
    }
}

namespace DBUtility
{
    public static class DbObject
    {
        /// <summary>A context on the account set of the current web request.</summary>
        public static DbContext CreateDbContext() { return WEBEditionName.WebRequestAccount.Open(); }
    }
}
