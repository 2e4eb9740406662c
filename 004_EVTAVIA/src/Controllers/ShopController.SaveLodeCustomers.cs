/*
 * Replaces the stored customer list for one LodeID. A JSON array from the request becomes one SQL
 * batch that deletes the old CusLode rows, then inserts one row per element in array order.
 */
using BLL;
using DBUtility;
using Model;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Configuration;
using System.Web.Mvc;

namespace EVTAVIA.Controllers
{
    public partial class ShopController : BaseController
    {
        public ActionResult SaveCusByLode()
        {
            try
            {
                dynamic list = JsonConvert.DeserializeObject(Request["data"]);
                var luodeid = Request["luodeid"];
                // Quotes are doubled so values stay inside SQL string literals. The delete comes
                // first so that saving twice leaves no duplicates.
                var sql = new StringBuilder("delete from CusLode where LodeID='" + (luodeid ?? "").Replace("'", "''") + "';");
                for (int i = 0; i < list.Count; i++)
                {
                    var grasp = new GraspBaseData();
                    string cusId = grasp.Get(DBName, CommUserID, GraspBaseDataEnum.Url, list[i]["code"]);
                    // Sort is the element's 1-based position, so the third element gets 3.
                    sql.Append("insert into CusLode(CusName,CusID,LodeID,Sort) values('" + Convert.ToString((object)list[i]["name"]).Replace("'", "''") + "','" + (cusId ?? "").Replace("'", "''") + "','" + (luodeid ?? "").Replace("'", "''") + "'," + (i + 1) + ");");
                }
                // With an empty array the batch holds only the delete.
                if (DBHelper.Instance.GetDB(DBName).ExecuteSql(sql.ToString()) > 0)
                {
                    return Content("保存成功");
                }
                return Content("保存失败");
            }
            catch (Exception ex)
            {
                // Errors reach the caller as plain text, not as an HTTP error status.
                return Content(ex.Message);
            }
        }
    }
}
