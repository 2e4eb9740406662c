using System.Data;
using System.Linq;
using System.Web;
using EVTAVIA.Controllers;

namespace EVTAVIA
{
    /// <summary>The licence audit's request of a login (its machine key and audit code), kept in the session.</summary>
    public static class ZENMEFENWltBLL
    {
        /// <summary>The audit rows the session keeps under the name; a new empty table when it keeps none.</summary>
        public static DataTable GetAuditTable(HttpSessionStateBase session, WebUser user, string loginName, string name)
        {
            DataTable table = session == null ? null : session[name] as DataTable;
            if (table != null) return table;
            table = new DataTable(name);
            table.Columns.Add("Source");
            table.Columns.Add("LoginName");
            table.Columns.Add("Key");
            table.Columns.Add("AuditCode");
            return table;
        }

        /// <summary>Sets the login's key and audit code for the source in the table and keeps the table in the session.</summary>
        public static bool SaveAuditInfo(HttpSessionStateBase session, string key, string auditCode, DataTable table, HttpContextBase context, WebUser user, string source, string loginName)
        {
            DataRow row = table.Rows.Cast<DataRow>().FirstOrDefault(r => (string)r["Source"] == source && (string)r["LoginName"] == loginName);
            if (row == null) row = table.Rows.Add(source, loginName);
            row["Key"] = key;
            row["AuditCode"] = auditCode;
            if (session == null) return false;
            session[table.TableName] = table;
            return true;
        }
    }
}
