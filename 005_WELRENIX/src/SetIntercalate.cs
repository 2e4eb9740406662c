using System;
using System.Data;
using System.Data.SqlClient;
using DBUtility;

namespace WELRENIX
{
    /// <summary>
    /// The account sets of the setup tool (table SetIntercalate of its settings database,
    /// DbHelperSQL.connectionStringtextSqlNew) and the databases of the SQL Server (connectionStringtext).
    /// </summary>
    public class SetIntercalate
    {
        private const string Table = "if object_id('SetIntercalate','U') is null create table SetIntercalate(ZTCode nvarchar(100), ZTName nvarchar(100), EditionType nvarchar(100), 项目名称 nvarchar(100), ShowEditionName nvarchar(100), SqlDbs nvarchar(100), VirtualName nvarchar(100), 电脑名称 nvarchar(100), 用户名称 nvarchar(100), DatabaseName nvarchar(100), SqlServer nvarchar(100), 系统版本 nvarchar(100), txt nvarchar(500));\r\n";

        private static string Settings { get { return DbHelperSQL.connectionStringtextSqlNew ?? DbHelperSQL.ConnectionString; } }

        private static SqlParameter P(string name, string value)
        {
            return new SqlParameter(name, (object)value ?? DBNull.Value);
        }

        public DataTable SetTable(string sql)
        {
            return DbHelperSQL.Query(Settings, sql).Tables[0];
        }

        public DataTable Quary(string where)
        {
            return DbHelperSQL.Query(Settings, Table + "select * from SetIntercalate where " + where).Tables[0];
        }

        /// <summary>The account sets; those of the virtual directory only when byVirtualName is set.</summary>
        public DataTable Quary(string where, string virtualName, bool byVirtualName, string applicationType)
        {
            return DbHelperSQL.Query(Settings, Table + "select * from SetIntercalate where " + where + (byVirtualName ? " and VirtualName=@VirtualName" : ""), P("@VirtualName", virtualName)).Tables[0];
        }

        /// <summary>The user databases of the SQL Server.</summary>
        public DataTable GetGraspDbDt()
        {
            return DbHelperSQL.Query(DbHelperSQL.connectionStringtext ?? DbHelperSQL.ConnectionString, "select name as DbName from sys.databases where database_id > 4 order by name").Tables[0];
        }

        public bool InsertSetIntercalate(string ZTCode, string ZTName, string EditionType, string EditionName, string ShowEditionName, string dbs, string VirtualName)
        {
            return DbHelperSQL.ExecuteSql(Settings, Table + "insert into SetIntercalate(ZTCode,ZTName,EditionType,项目名称,ShowEditionName,SqlDbs,VirtualName,电脑名称,用户名称) values(@ZTCode,@ZTName,@EditionType,@EditionName,@ShowEditionName,@SqlDbs,@VirtualName,@Computer,@User)",
                P("@ZTCode", ZTCode), P("@ZTName", ZTName), P("@EditionType", EditionType), P("@EditionName", EditionName), P("@ShowEditionName", ShowEditionName), P("@SqlDbs", dbs), P("@VirtualName", VirtualName),
                P("@Computer", Environment.MachineName), P("@User", Environment.UserName)) > 0;
        }

        public bool UpdateSetIntercalate(string ZTCode, string ZTName, string EditionType, string EditionName, string ShowEditionName, string dbs, string VirtualName)
        {
            return DbHelperSQL.ExecuteSql(Settings, Table + "update SetIntercalate set ZTCode=@ZTCode,ZTName=@ZTName,EditionType=@EditionType,ShowEditionName=@ShowEditionName,SqlDbs=@SqlDbs,VirtualName=@VirtualName where 项目名称=@EditionName and 电脑名称=@Computer",
                P("@ZTCode", ZTCode), P("@ZTName", ZTName), P("@EditionType", EditionType), P("@EditionName", EditionName), P("@ShowEditionName", ShowEditionName), P("@SqlDbs", dbs), P("@VirtualName", VirtualName),
                P("@Computer", Environment.MachineName)) > 0;
        }

        public bool Update(string DatabaseName, string UserName, string ComputerName, string EditionName, string SqlServer, string SqlDbs, string Version)
        {
            return DbHelperSQL.ExecuteSql(Settings, Table + "update SetIntercalate set DatabaseName=@DatabaseName,用户名称=@UserName,SqlServer=@SqlServer,SqlDbs=@SqlDbs,系统版本=@Version where 电脑名称=@Computer and 项目名称=@EditionName",
                P("@DatabaseName", DatabaseName), P("@UserName", UserName), P("@SqlServer", SqlServer), P("@SqlDbs", SqlDbs), P("@Version", Version), P("@Computer", ComputerName), P("@EditionName", EditionName)) > 0;
        }

        public bool Delete(string ComputerName, string EditionName)
        {
            return DbHelperSQL.ExecuteSql(Settings, Table + "delete from SetIntercalate where 电脑名称=@Computer and 项目名称=@EditionName", P("@Computer", ComputerName), P("@EditionName", EditionName)) > 0;
        }

        public bool UpdateVirtualDirectory(string oldName, string newName)
        {
            return DbHelperSQL.ExecuteSql(Settings, Table + "update SetIntercalate set VirtualName=@New where VirtualName=@Old", P("@New", newName), P("@Old", oldName)) >= 0;
        }
    }
}
