using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web.Mvc;
using System.Web.Security;
using System.Data;
using System.Reflection.Emit;
using static EVTAVIA.Common;
using Quartz;
using Quartz.Impl;

namespace EVTAVIA.Controllers
{ 
    public partial class WLTManageController : BaseController
    {
        #region 授权

        /// <summary>
        /// 【控制面板-授权】
        /// </summary>
        /// <returns></returns>
        public ActionResult WLTMessageRightsSetting()
        {
            ViewData["isAdmin"] = IsAdmin;
            // Request[...] yields null when moduleId is absent, so the view must cope with a null
            // value.
            ViewData["moduleId"] = Request["moduleId"];

            //是否是服装版
            int isCloth = IsClothing(EditionName);

            //是否是发行版
            int isDistribut = IsDistribution();

            DataTable dt = new WLTLicenceDALNew(AgentSys).GetListByEdition(EditionName);


            ViewData["dataTable"] = dt;
            ViewData["isCloth"] = isCloth;
            ViewData["isDistribut"] = isDistribut;
            return View();
        }

        /// <summary>
        /// 判断是服装还是标准版
        /// </summary>
        /// <param name="EditionName"></param>
        /// <returns></returns>
        public int IsClothing(string EditionName)
        {
            //是否是服装版的标识 1:服装版，0:标准版
            return 0;
        }

        public int IsDistribution()
        {
            int isDistribut = 0;

            // The comparison is ordinal and case-sensitive: "fx" gives 1, while "FX", null or any
            // other value gives 0.
            if (AgentSys == "fx")
            {
                isDistribut = 1;
            }

            return isDistribut;
        }

        #endregion



        #region 版权信息

        /// <summary>
        /// 授权信息
        /// </summary>
        /// <returns></returns>
        public ActionResult WLTCopyRights()
        {
            ViewData["moduleId"] = Request["moduleId"];
            ViewData["tabId"] = Request["tabId"];
            return View();
        }

        /// <summary>
        /// 授权信息
        /// </summary>
        /// <returns></returns>
        public ActionResult GetWLTCopyRightsList()
        {
            try
            {
                StringBuilder searchSql = new StringBuilder();
                searchSql.Append(" where  ");
                // A row counts as live when isdelete is NULL, 0 or the text 'False', so both
                // bit-style and text-style flags pass the filter.
                searchSql.Append("(isnull(isdelete,0) = 0 or isdelete= 'False')");

                DataTable dt = WLTLicenceDALNew.GetList(searchSql.ToString()).Tables[0];

                AjaxTableResult<object> resultJson = new AjaxTableResult<object>();
                resultJson.isOk = true;
                resultJson.data = dt;
                // No paging is applied, so recordsTotal is simply the number of rows returned.
                resultJson.recordsTotal = Convert.ToInt32(dt.Rows.Count);

                return Json(resultJson, JsonRequestBehavior.AllowGet);
            }
            catch (Exception ex)
            {

                // Any failure, including a SQL error, is returned as error JSON rather than
                // thrown, and GET is still allowed.
                return Json(AjaxResult.Error(ex), JsonRequestBehavior.AllowGet);
            }
        }

        #endregion
    }
}
