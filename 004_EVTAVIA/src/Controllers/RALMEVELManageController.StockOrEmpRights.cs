/*
 * Renders a page that copies two request values into ViewData, looks up a record by the first
 * value with a SQL query, and puts six columns of the first matching row into ViewData. Any
 * exception returns its message as plain content instead of the view.
 */
using Singletons;
using System;
using System.Data;
using System.Web.Mvc;
using DBUtility.WEBEditionName;

namespace EVTAVIA.Controllers
{
    public partial class RALMEVELManageController : BaseController
    {
        /// <summary>
        /// 页面初始化
        /// </summary>
        /// <returns></returns>
        public ActionResult RALMEVELStockOrEmpRights()
        {
            ViewData[StringTable.Get(83911)] = Request[StringTable.Get(83911)];
            ViewData[StringTable.Get(94392)] = Request[StringTable.Get(94392)];
            try
            {
                // Single quotes are doubled because the value is concatenated into a SQL string
                // literal, so O'Neil becomes O''Neil.
                string keyValue = Convert.ToString(ViewData[StringTable.Get(83911)]).Replace("'", "''");
                string sql = StringTable.Get(603743) + keyValue + StringTable.Get(115871);
                DataTable dt = WEBEditionNameFactory.Create(EditionName).GetDataTable(sql, DbName);
                // Only the first row is read, and when nothing matches the six entries stay unset
                // while the view still renders.
                if (dt != null && dt.Rows.Count > 0)
                {
                    ViewData[StringTable.Get(603830)] = dt.Rows[0][StringTable.Get(603845)].ToString();
                    ViewData[StringTable.Get(603870)] = dt.Rows[0][StringTable.Get(603881)].ToString();
                    ViewData[StringTable.Get(603902)] = dt.Rows[0][StringTable.Get(603921)].ToString();
                    ViewData[StringTable.Get(603946)] = dt.Rows[0][StringTable.Get(603961)].ToString();
                    ViewData[StringTable.Get(603982)] = dt.Rows[0][StringTable.Get(604005)].ToString();
                    ViewData[StringTable.Get(604034)] = dt.Rows[0][StringTable.Get(604053)].ToString();
                }

                return View();
            }
            catch (Exception e)
            {
                // Failures such as a missing column surface here as raw message text.
                return Content(e.Message);
            }
        }
    }
}
