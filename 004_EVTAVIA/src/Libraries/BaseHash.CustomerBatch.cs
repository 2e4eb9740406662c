using System.Collections.Generic;
using System.Configuration;
using DBUtility;

namespace BaseHash
{
    // The customers' batch update of the web management (WLTManageController.BatchSave): the settings,
    // the account set's link and the procedure runner it uses.

    /// <summary>The settings of the web program (appSettings).</summary>
    public class ConfigBasic
    {
        public static readonly ConfigBasic Instance = new ConfigBasic();
        /// <summary>"1" when customer groups are enabled (setting IsEnabledCustomerGroup).</summary>
        public string IsEnabledCustomerGroup { get { return ConfigurationManager.AppSettings["IsEnabledCustomerGroup"]; } }
    }

    /// <summary>The link of the request's account set.</summary>
    public class ZenraRo
    {
        public static readonly ZenraRo Instance = new ZenraRo();
        public string GetLinkStr { get { return SqlHelper.BuildConnectionString(SqlHelper.ConnectionString, EVTAVIA.WebDb.DbName); } }
    }
}

namespace EVTAVIA
{
    public static class ConnectionFactory
    {
        public static ProcedureRunner CreateConnection(DataBaseKind kind, DbContext context) { return new ProcedureRunner(); }
    }

    /// <summary>Runs a stored procedure with its values in order (@p0, @p1, ...).</summary>
    public class ProcedureRunner
    {
        public int ExecProcNonQuery(DbContext db, string procedure, ref string message, params object[] values)
        {
            var param = new Dictionary<string, object>();
            var names = new List<string>();
            for (int i = 0; i < values.Length; i++) { names.Add("@p" + i); param["p" + i] = values[i]; }
            using (db) return db.ExecuteNonQuery("exec " + procedure + " " + string.Join(", ", names), param);
        }
    }
}
