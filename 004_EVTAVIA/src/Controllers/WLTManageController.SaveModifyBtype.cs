/*
 * Reads eleven posted form fields, hands them with the current user to api.SaveModifyBtype, and
 * turns the returned count or any thrown exception into a message returned through Error.
 */
using System;
using System.Web;
using System.Web.Http;
using System.Web.Mvc;
using System.Text;
using System.Data;
using System.Net.Mail;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using EVTAVIA;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        /// <summary>
        /// 保存修改后的小类
        /// </summary>
        public ActionResult SaveModifyBtype()
        {
            // Any exception from reading the form or from the save call is caught below, so the
            // action always returns a message.
            try
            {
                // Each raw form value goes through FormHelper.GetString before use.
                string btypeName = FormHelper.GetString(Request.Form["btypeName"]);
                string btypeNo = FormHelper.GetString(Request.Form["btypeNo"]);
                string stypeName = FormHelper.GetString(Request.Form["stypeName"]);
                string stypeNo = FormHelper.GetString(Request.Form["stypeNo"]);
                string barcode = FormHelper.GetString(Request.Form["barcode"]);
                string scienceTime = FormHelper.GetString(Request.Form["scienceTime"]);
                string confirmTime = FormHelper.GetString(Request.Form["confirmTime"]);
                string scienceMethod = FormHelper.GetString(Request.Form["scienceMethod"]);
                string fingerType = FormHelper.GetString(Request.Form["fingerType"]);
                string isVipStype = FormHelper.GetString(Request.Form["isVipStype"]);
                string shapePicPath = FormHelper.GetString(Request.Form["shapePicPath"]);
                // The save counts as done only when the returned count is above zero: a result of
                // 1 gives the success message, while 0 or a negative number gives the failure
                // message.
                if (api.SaveModifyBtype(btypeName, btypeNo, stypeName, stypeNo, barcode, scienceTime, confirmTime, scienceMethod, fingerType, isVipStype, shapePicPath, CurrentUser) > 0)
                {
                    return Error("操作成功");
                }
                else
                {
                    return Error("操作失败");
                }
            }
            catch (Exception ex)
            {
                // The exception text itself becomes the returned message.
                return Error(ex.Message);
            }
        }
    }
}
