/*
 * Builds one batch of SQL text from a JSON request and runs it on the database whose connection
 * string sits in app settings under the current user's ID. For each listed item, a per-user count
 * and the edition's month check pick one of two statement templates.
 */
using System;
using System.Linq;
using System.Configuration;
using System.Text;
using System.Web;
using System.Web.Mvc;
using BLL;
using Model;
using DBUtility;
using ICSharpCode.SharpZipLib.Zip;
using System.Data.SqlClient;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.POIFS.FileSystem;
using NPOI.SS.UserModel;
using System.Transactions;
using Newtonsoft.Json;
using Singletons;


namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        public ActionResult SetVisitOfMonth()
        {
            try
            {
                dynamic data = JsonConvert.DeserializeObject(Request[StringTable.Get(688030)]);
                // Single quotes are doubled so the code can sit inside SQL string literals in the
                // appended statements.
                string code = data[StringTable.Get(746090)].ToString().Replace("'", "''");
                StringBuilder sb = new StringBuilder();
                int count = 0;
                foreach (dynamic item in data[StringTable.Get(686392)])
                {
                    count = graspBaseData.Get职位Num(UserID, EditionID, DBUtility.GraspBaseDataEnum.VisitOfMonth, item[StringTable.Get(172294)].ToString());
                    DBUtility.WEBEditionName.BaseWEBEditionName edition = DBUtility.WEBEditionName.BaseWEBEditionName.GetModel(EditionID);

                    // A positive result picks the first template; zero or below picks the second,
                    // with count and time in a different order.
                    if (edition.CheckMonth(item[StringTable.Get(172294)].ToString(), UserID) > 0)
                    {
                        sb.Append(StringTable.Get(746115) + code + StringTable.Get(278331) + DateTime.Now.ToString(StringTable.Get(83444)) + StringTable.Get(686498) + count.ToString() + StringTable.Get(115871));
                    }
                    else
                    {
                        sb.Append(StringTable.Get(746216) + code + StringTable.Get(119141) + count.ToString() + StringTable.Get(119141) + DateTime.Now.ToString(StringTable.Get(83444)) + StringTable.Get(122108));
                    }
                }

                // All statements run as one batch; more than zero affected rows gives the first
                // reply.
                if (DBUtility.DbHelperSQL.ExecuteSql(ConfigurationManager.AppSettings[UserID], sb.ToString()) > 0)
                {
                    return Content(StringTable.Get(118636));
                }
                return Content(StringTable.Get(118647));
            }
            catch (Exception e)
            {
                // Any failure, such as a missing JSON field, returns the exception message.
                return Content(e.Message);
            }
        }
    }
}
