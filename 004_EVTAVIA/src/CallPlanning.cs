using System.Data;
using DBUtility;
using EVTAVIA.Controllers;

namespace EVTAVIA
{
    /// <summary>The web program's connection: the link name of its own database, where no account set is named.</summary>
    public static class c_App
    {
        public static string GetConn() { return DbContext.LINKNAME; }
    }

    /// <summary>The signed-in user's account set.</summary>
    public static class Businessdb
    {
        public static DbContext DbContext() { return DBUtility.DbContext.Create(WebDb.DbName); }
    }

    /// <summary>The call-planning lists of the user's web edition, read in the context's account set (the context is closed after).</summary>
    public static class Billservice
    {
        public static DataTable GetBtypeDataForCallPlanning(DbContext db, Model.Web_Query.GetBtypeDataForCallPlanningModel data, ref int total, WebUser user)
        {
            using (db) return WebDb.EditionOf(user).GetBtypeDataForCallPlanning(data, ref total, db.DbName);
        }

        public static DataTable GetCallPlanningByBillID(DbContext db, Model.Web_Query.GetCallPlanningByBillIDModel data, ref int total, WebUser user)
        {
            using (db) return WebDb.EditionOf(user).GetCallPlanningByBillID(data, ref total, db.DbName);
        }
    }
}
