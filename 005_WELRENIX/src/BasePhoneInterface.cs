using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using App;
using DBUtility;
using SqlSugar;

namespace WELRENIX
{
    /// <summary>
    /// The installer side of an ERP edition: the base of the edition installers (ERPA8Top_98_3,
    /// ElnoRix_12_8, SqlTableInstaller3, ...), which create and fill an account set's tables.
    /// </summary>
    public abstract class BasePhoneInterface
    {
        protected internal SqlSugarClient _sqlSugarClient = new SqlSugarClient(new ConnectionConfig { ConnectionString = DbHelperSQL.ConnectionString, DbType = SqlSugar.DbType.SqlServer, IsAutoCloseConnection = true });

        /// <summary>The install scripts of the edition, by module.</summary>
        public InstallScripts InstallDataScript { get; } = new InstallScripts();

        /// <summary>The installer class named by the edition.</summary>
        public static BasePhoneInterface Create(string editionName)
        {
            Type type = typeof(BasePhoneInterface).Assembly.GetType("WELRENIX." + editionName);
            if (type == null || !typeof(BasePhoneInterface).IsAssignableFrom(type))
            {
                throw new NotSupportedException("No installer for edition " + editionName);
            }
            return (BasePhoneInterface)Activator.CreateInstance(type, true);
        }

        public Initial_SQLTableInstallData GetNewInitial_SQLTableInstallData()
        {
            return new Initial_SQLTableInstallData();
        }

        public virtual bool Initial_SQLTableInstallData()
        {
            Initial_SQLTableInstallData data = GetNewInitial_SQLTableInstallData();
            return Initial_FillTable(data.Initial_SQLTableInstallData(), data);
        }

        /// <summary>Runs the table script; true when it changed rows.</summary>
        public bool Initial_FillTable(string sql, Initial_SQLTableInstallData data)
        {
            if (string.IsNullOrWhiteSpace(sql))
            {
                return false;
            }
            AddUpdataLogHistory(sql);
            return _sqlSugarClient.Ado.ExecuteCommand(sql) != 0;
        }

        /// <summary>Runs the script of one table (a file under Installation\Scripts).</summary>
        public bool 增量初始化表(string tableName)
        {
            return Initial_FillTable(InstallScripts.Read("", tableName), null);
        }

        public bool InitialLimit(string limitKey)
        {
            return 增量初始化表(limitKey);
        }

        public virtual bool Initial_Belrator_UserLimitNew()
        {
            return Initial_Belrator_UserLimitNew((string)null);
        }

        /// <summary>The user-permission script, run for the given user (@UserID, NULL for all).</summary>
        public bool Initial_Belrator_UserLimitNew(string userId)
        {
            return RunLimitScript(CommandType.Text, new SqlParameter("@UserID", (object)userId ?? DBNull.Value));
        }

        public bool Initial_Belrator_UserLimitNew(CommandType commandType)
        {
            return RunLimitScript(commandType, new SqlParameter("@UserID", DBNull.Value));
        }

        private bool RunLimitScript(CommandType commandType, params SqlParameter[] parameters)
        {
            string sql = InstallScripts.Read("", LimitConfig.UserLimitKey);
            if (string.IsNullOrWhiteSpace(sql))
            {
                return false;
            }
            AddUpdataLogHistory(sql);
            using (SqlConnection connection = new SqlConnection(_sqlSugarClient.CurrentConnectionConfig.ConnectionString))
            using (SqlCommand command = new SqlCommand(sql, connection) { CommandType = commandType })
            {
                command.Parameters.AddRange(parameters);
                connection.Open();
                return command.ExecuteNonQuery() != 0;
            }
        }

        public virtual bool Set_Belrator_UserLimit()
        {
            return Initial_Belrator_UserLimitNew();
        }

        public virtual bool Remove_Belrator_PriceType()
        {
            return _sqlSugarClient.Ado.ExecuteCommand("delete from Belrator_PriceType") >= 0;
        }

        /// <summary>Clears what an upgrade left behind (script "prunin").</summary>
        public virtual bool prunin()
        {
            return 增量初始化表("prunin");
        }

        /// <summary>Appends the text to the upgrade log (Log\UpdataLogHistory.txt).</summary>
        public void AddUpdataLogHistory(string text)
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
            Directory.CreateDirectory(folder);
            File.AppendAllText(Path.Combine(folder, "UpdataLogHistory.txt"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + text + Environment.NewLine);
        }
    }

    /// <summary>Base of the table-data installers: the install data script as one text.</summary>
    public abstract class SqlTableDataInstaller : BasePhoneInterface
    {
        public new string InstallDataScript
        {
            get { return base.InstallDataScript; }
        }
    }
}
