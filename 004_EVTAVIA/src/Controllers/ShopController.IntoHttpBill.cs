/*
 * Imports in bulk all matching data for a date range and customer into one bill through comdb,
 * replying with a success message when it returns true and a failure message otherwise.
 */
using System.Data.Common;
using System.Web;
using System.Web.Mvc;
using DBUtility;
using Newtonsoft.Json;

namespace EVTAVIA.Controllers
{
    public partial class ShopController : BaseController
    {
        /// <summary>
        /// 批量导入
        /// </summary>
        /// <returns></returns>
        public ActionResult IntoHttpBill(string staDate, string endDate, string btypeid, string billNid)
        {
            return comdb.CommonPage_LinkAll(staDate, endDate, btypeid, billNid, GetUserInfo(), GetBaseDataEnumCategory()) ?
                Json( "保存成功" ) : Json( "保存失败" );
        }



    }
}
