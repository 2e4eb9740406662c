/*
 * Renumbers the display sort column of every row in hqjp_LotteryStore for staff users. It reads
 * all SIDs, builds one newline-separated batch of UPDATE statements with consecutive numbers, runs
 * the batch in a single call, and reports success when the helper returns a positive count.
 */
using BLL;
using DBUtility;
using Model;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {

        /// <summary>
        /// 更新显示排序号
        /// </summary>
        /// <returns></returns>
        public ActionResult UpdatePtypeShowSortNum()
        {
            //检查权限
            if (IsStaff() == false)
            {
                return RedirectToAction("V_Login", "Login");
            }

            string strhtml = "";

            dynamic Datas = SqlHelper.ExecuteDataTable(DbConnString, "select SID from hqjp_LotteryStore").Rows;

            for (int icount = 0; icount < Datas.Count; icount++)
            {
                // The first SID read gets 16291 and the second 16292. The SELECT has no ORDER BY,
                // so numbering follows whatever row order the query returns.
                strhtml += "update hqjp_LotteryStore set PtypeShowSortNum=" + (icount + 16291) + ",UpdateTime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where SID=" + Datas[icount]["SID"] + "\n";
            }

            // The batch runs through a different helper than the one that read the SIDs.
            if (DbHelperFactory.Instance.GetHelper(DbName).ExecuteSql(strhtml) > 0)
            {
                return Content("操作成功");
            }
            else
            {
                return Content("操作失败");
            }
        }

    }

}
