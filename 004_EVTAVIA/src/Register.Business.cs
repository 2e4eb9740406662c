using System.Data;
using System.Data.SqlClient;
using DBUtility;
using EVTAVIA.Controllers;

namespace EVTAVIA
{
    // The PC seat records of the registration pages (RegisterController): the seat list T_XT_LOGININFO,
    // the registered account T_XT_REGISTER and the seat users T_XT_EMPLOYEE of the registration database.

    public static class DataBaseConfig
    {
        /// <summary>The registration database's server: the program's own database.</summary>
        public static string DBRegister { get { return UserState.LicenseConnectionString(); } }

        public static DataTable GetNewDataTable() { return new DataTable(); }
    }

    internal static class RegisterDb
    {
        private static string Conn(string dbName)
        {
            return string.IsNullOrEmpty(dbName) ? DataBaseConfig.DBRegister : SqlHelper.BuildConnectionString(DataBaseConfig.DBRegister, dbName);
        }

        public static DataTable Query(string dbName, string sql, params SqlParameter[] parameters)
        {
            return SqlHelper.ExecuteDataTable(Conn(dbName), sql, parameters);
        }

        public static int Execute(string dbName, string sql, params SqlParameter[] parameters)
        {
            return SqlHelper.ExecuteNonQuery(Conn(dbName), sql, parameters);
        }
    }

    public static class Web_Query_BLL
    {
        /// <summary>Adds the seat (or renames its machine when the seat is known).</summary>
        public static bool InsertUpdateToRegister(string sysType, string guid, string machineName, string posturl, string dbName)
        {
            const string sql = "if exists(select 1 from T_XT_LOGININFO where LoginInfoGUID=@guid) "
                + "update T_XT_LOGININFO set DB_ReigisterMachineName=@machine, posturl=@posturl, loginstatus='1' where LoginInfoGUID=@guid "
                + "else insert into T_XT_LOGININFO(LoginInfoGUID, DB_ReigisterMachineName, posturl, loginstatus, DB_ReigisterMachineNameIsLeave) values(@guid, @machine, @posturl, '1', '0')";
            return RegisterDb.Execute(dbName, sql, new SqlParameter("@guid", guid ?? ""), new SqlParameter("@machine", machineName ?? ""), new SqlParameter("@posturl", posturl ?? "")) > 0;
        }

        /// <summary>Marks the seat of this phone/PC code as signed in again under this address.</summary>
        public static bool UpdateRegister(string sysType, string imei, string posturl, string dbName)
        {
            const string sql = "update T_XT_LOGININFO set posturl=@posturl, loginstatus='1' where DB_ReigisterIMEI=@imei";
            return RegisterDb.Execute(dbName, sql, new SqlParameter("@imei", imei ?? ""), new SqlParameter("@posturl", posturl ?? "")) > 0;
        }

        /// <summary>Sets the seat's leave flag ("1" left, "0" back).</summary>
        public static bool LeavingToRegister(string sysType, string guid, string leave, string posturl, string dbName)
        {
            const string sql = "update T_XT_LOGININFO set DB_ReigisterMachineNameIsLeave=@leave, loginstatus=case when @leave='1' then '0' else '1' end where LoginInfoGUID=@guid and isnull(posturl,'')=@posturl";
            return RegisterDb.Execute(dbName, sql, new SqlParameter("@guid", guid ?? ""), new SqlParameter("@leave", leave ?? "0"), new SqlParameter("@posturl", posturl ?? "")) > 0;
        }
    }

    public static class BaseData_BLL
    {
        /// <summary>The registered account of this server's hardware key.</summary>
        public static DataTable GetData(string sysType, string hwkey, string state)
        {
            return RegisterDb.Query(null, "select * from T_XT_REGISTER where hwkey=@hwkey and regstate=@state", new SqlParameter("@hwkey", hwkey ?? ""), new SqlParameter("@state", state ?? ""));
        }
    }

    public static class Sql_User_BLL
    {
        /// <summary>The seat user of this login name under this hardware key.</summary>
        public static DataTable GetData(string sysType, string loginName, string hwkey, string dbName)
        {
            return RegisterDb.Query(dbName, "select * from T_XT_EMPLOYEE where loginname=@loginname and hwkey=@hwkey", new SqlParameter("@loginname", loginName ?? ""), new SqlParameter("@hwkey", hwkey ?? ""));
        }

        public static int ExecuteSql(string sysType, string sql, string dbName)
        {
            return RegisterDb.Execute(dbName, sql);
        }
    }

    public static class New_Oper_BLL
    {
        /// <summary>The signed-in operator's name, for the log.</summary>
        public static string Rnt_Oper_GetCurLogon(BaseController controller) { return controller.UserName; }
    }
}
