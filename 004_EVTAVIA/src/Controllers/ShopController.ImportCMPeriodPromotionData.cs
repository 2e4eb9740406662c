/*
 * Runs the first manual import of period promotion data for a date range and a set of customer
 * ids, passing the user, base data and enumerations on to comdb.
 */
using System;
using System.Web;
using System.Web.Mvc;
using DBUtility;
using Model;
using Newtonsoft.Json;
using NPOI.SS.Formula;
using Newtonsoft.Json.Linq;
using Microsoft.VisualBasic;
using Newtonsoft.Json.Serialization;
using System.Data.SqlClient;
using SqlParameter = System.Data.SqlClient.SqlParameter;

namespace EVTAVIA.Controllers
{
    public partial class ShopController : BaseController
    {
        /// <summary>
        /// 首次手动导入
        /// </summary>
        /// <param name="staDate"></param>
        /// <param name="endDate"></param>
        /// <param name="btypeids"></param>
        /// <returns></returns>
        public ActionResult ImportCMPeriodPromotionData(string staDate, string endDate, string btypeids)
        {
            try
            {
                // Any exception is caught and its message returned as the JSON body, so the client
                // always gets one string: success text, failure text or the raw error text.
                if (comdb.ImportCMPeriodPromotionData(staDate, endDate, btypeids, GetGraspBaseData(), this.GetUserInfo(), GetBaseEnumerationList()))
                    return Json("保存成功");
                else

                    return Json("保存失败");
            }
            catch (System.Exception ex)
            {
                return Json(ex.Message);
            }
        }
    }
}
