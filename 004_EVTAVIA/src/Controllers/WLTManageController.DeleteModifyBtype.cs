/*
 * Deletes the records whose ids arrive as a JSON array in the request's data field. It joins the
 * ids into one comma-separated list of quoted strings, passes that with the current sub-account id
 * and user name to ModifyDTypeBll.DeleteDType, and answers with a JSON success or failure message.
 */
using ICSharpCode.SharpZipLib.Zip;
using Model;
using Newtonsoft.Json;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Web;
using System.Web.Mvc;
using BLL;
namespace EVTAVIA.Controllers
{
    /// <summary>
    /// 物流通国际件控制器
    /// </summary>
    public partial class WLTManageController : BaseController
    {
        /*********************************************物流通信息功能有关方法***************************************************************/


        #region 删除物流通化妆品类型

        public ActionResult DeleteModifyBtype()
        {
            try
            {
                dynamic list = JsonConvert.DeserializeObject(Request["data"]);
                string ids = "";
                for (int i = 0; i < list.Count; i++)
                {
                    object value = list[i]["id"];
                    // A missing id becomes an empty string, and each single quote inside an id is
                    // doubled, so O'K becomes O''K.
                    string id = value == null ? "" : value.ToString().Replace("'", "''");
                    // Only the last id gets no trailing comma, so ids a and b give 'a','b'.
                    if (i < list.Count - 1)
                    {
                        ids += "'" + id + "',";
                    }
                    else
                    {
                        ids += "'" + id + "'";
                    }
                }
                // Success is judged only by a positive count returned from DeleteDType.
                if (ModifyDTypeBll.DeleteDType(base.UserInfo.sonInfoID, ids, base.UserName) > 0)
                {
                    return Json("删除成功");
                }
                return Json("删除失败");
            }
            catch (Exception ex)
            {
                // Any exception, such as malformed JSON, returns its message as the response.
                return Json(ex.Message);
            }
        }
        #endregion
    }
}
