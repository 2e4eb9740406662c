/*
 * Shows the channel settings page and pages its list through comdb, whose query is switched by the
 * Terminal05 config value read as a boolean.
 */
using System;
using System.Web.Mvc;
using System.Data;
using System.Web;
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
        public ActionResult V_LineSetting()
        {
            return View();
        }

        /// <summary>
        /// 获得通路设置
        /// </summary>
        /// <param name="pagesize"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        public ActionResult GetBtypeLodeList(int pagesize, int page)
        {
            try
            {
                int total = 0;

                // Here page is passed before pagesize, the reverse of this action's parameter
                // order, and the user info is supplied twice.
                DataTable dt = comdb.GetBtypeLodeList(GetUserInfo(), page,  pagesize, ref total, Utility.ToBool(this.GetAllConfig()["Terminal05"].ConfigValue), this.GetGraspBaseData(), this.GetUserInfo());
                var result = new AjaxTableResult<object>();
                result.SetData(dt);
                // Bar and phone-check flags are fixed to true here rather than derived from rights
                // as in GetHttpPtype.
                result.SetIsHaveBar(true);
                result.SetIsCommitPhoneCheck(true);
                result.SetTotal(total);
                return Json(result.ToTableResult());
            }
            catch (System.Exception ex)
            {
                // Errors return a three-part array of message, dictionary and action name instead
                // of a table result.
                return Json(new object[] { ex.Message, MvcHelper.Big5Dictionary, "GetBtypeLodeList"});
            }
            
        }





    }
}
