/*
 * Gathers the settings shown on the mobile configuration page and renders its default view. It
 * loads three setting tables unfiltered and hands the notice settings table to the view. It then
 * reads three key values from that table and builds a text block from the logging settings rows.
 * These values, plus an admin flag, go into view data.
 */
using System.Web.Mvc;
using System.Data;
using NPOI.HSSF.UserModel;
using Quartz;
using Quartz.Impl;
using Newtonsoft.Json.Linq;

using static EVTAVIA.Common;
using Singletons;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        #region MobileConfiguration
        public ActionResult MobileConfiguration()
        {

            DataTable dt = DtoWLTNoticeSettings.GetList(" where 1=1 ");
            DataTable dt2 = DtoWLTLog4NetSettings.GetList(" where 1=1 ");
            string json = DataToJson.DataToJson(dt2);
            string json2 = "";
            DataTable dt3 = DtoWLTOAAPIConfig.GetList(" where 1=1 ");
            if (dt3.Rows.Count > 0)
            {
                // Only the first configuration row is read; with no rows the value stays empty.
                json2 = dt3.Rows[0]["OAAPIConfig"].ToString();
            }
            string Key_App = "";
            string Key_ICqiy = "";
            string json_Monitoring = StringTable.Get(589493);
            string Key_Qiy = "";
            // The view data holds a reference to this table, so rows removed in the loop below are
            // also missing from what the view sees.
            ViewData[StringTable.Get(166251)] = dt;
            for (int k = 0; k < dt.Rows.Count; k++)
            {
                if (dt.Rows[k]["Pkid"].ToString() == StringTable.Get(589542))
                {
                    if (json2 == StringTable.Get(83787))
                    {
                        // Stepping the index back after removal makes the row that moved into this
                        // slot get checked instead of skipped.
                        dt.Rows.RemoveAt(k);
                        k--;
                        continue;
                    }
                }
                if (dt.Rows[k]["Pkid"].ToString() == "WLTNoticeSettings-Key_App")
                {
                    Key_App = dt.Rows[k]["F_Value"].ToString();
                }
                if (dt.Rows[k]["Pkid"].ToString() == "WLTNoticeSettings-Key_Qiy")
                {
                    Key_Qiy = dt.Rows[k]["F_Value"].ToString();
                }
                if (dt.Rows[k]["Pkid"].ToString() == "WLTNoticeSettings-Key_ICqiy")
                {
                    Key_ICqiy = dt.Rows[k]["F_Value"].ToString();
                }
            }
            for (int x = 0; x < dt2.Rows.Count; x++)
            {
                // The last row gets a different ending from the others; with three rows, rows 0
                // and 1 use the second entry and row 2 uses the first.
                string rowEnd = x == dt2.Rows.Count - 1 ? StringTable.Get(84273) : StringTable.Get(88958);
                json_Monitoring = string.Concat(new string[]
                {
                    json_Monitoring,
                    StringTable.Get(574991),
                    dt2.Rows[x][StringTable.Get(586256)]?.ToString(),
                    StringTable.Get(575012),
                    dt2.Rows[x][StringTable.Get(166173)]?.ToString(),
                    rowEnd
                });
            }
            json_Monitoring = json_Monitoring + StringTable.Get(62424);
            if (!string.IsNullOrEmpty(json_Monitoring))
            {
                ViewData[StringTable.Get(62200)] = json_Monitoring;
            }
            // Each key goes into view data only when a non-empty value was found, so otherwise the
            // view finds no entry.
            if (!string.IsNullOrEmpty(Key_App))
            {
                ViewData[StringTable.Get(182077)] = Key_App;
            }
            if (!string.IsNullOrEmpty(Key_Qiy))
            {
                ViewData[StringTable.Get(575066)] = Key_Qiy;
            }
            if (!string.IsNullOrEmpty(Key_ICqiy))
            {
                ViewData[StringTable.Get(589678)] = Key_ICqiy;
            }
            ViewData[StringTable.Get(214222)] = IsAdmin();
            return View();
        }

        #endregion
    }
}
