using DBUtility;
using DBUtility.WEBEditionName;
using Newtonsoft.Json;

namespace BLL.Login
{
    /// <summary>The signed-in operator of the web pages.</summary>
    public class LoginBLL
    {
        public static readonly LoginBLL V3_Instance = new LoginBLL();

        /// <summary>The operator's account set: the database of the running web request (the page asks).</summary>
        public string GetMCZY(object page) { return WebRequestAccount.DbName; }
    }
}

namespace BLL.Seting
{
    /// <summary>The users' settings of the account set.</summary>
    public static class Seting_UserInfoBLL
    {
        /// <summary>The number of employees of the account set with this code and name (0: no such designated person).</summary>
        public static int isDesignate(string dbName, string employeeId, string employeeName, string operatorId)
        {
            using (DbContext db = DbContext.Create(dbName))
            {
                return db.ExecuteSingle(0, "select count(1) from Etype where EtypeID=@employeeId and EtypeName=@employeeName", new { employeeId = employeeId ?? "", employeeName = employeeName ?? "" });
            }
        }
    }
}

namespace BLL
{
    /// <summary>The operators' log of the account set.</summary>
    public static class Login_CZYSBLL
    {
        /// <summary>Writes what the operator did (its data as JSON) to the account set's business log (BaseBusinessLog).</summary>
        public static int WriteLogToDB(string dbName, object content, string ip, string operatorId)
        {
            return BaseBusinessLogBLL.CreateLog(DbContext.Create(dbName), operatorId ?? "", operatorId ?? "", 0, ip ?? "", "", JsonConvert.SerializeObject(content));
        }
    }

    /// <summary>The business log of the account set (BaseBusinessLog).</summary>
    public static class BaseBusinessLogBLL
    {
        public static int CreateLog(DbContext db, string userId, string operatorName, int logType, string ip, string title, string content)
        {
            using (db) return db.ExecuteNonQuery("insert into BaseBusinessLog (UserID, OperatorName, LogType, IP, Title, Content, CreateTime) values (@userId, @operatorName, @logType, @ip, @title, @content, getdate())",
                new { userId, operatorName, logType, ip, title, content });
        }
    }
}
