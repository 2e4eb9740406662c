/*
 * Applies a customer delivery-days setting for each customer id in a posted JSON payload, then
 * writes one log entry for the current user that records every attempt. The reply is plain text,
 * and it comes from the log save.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;
using BLL;
using Model;
using DBUtility.WEBEditionName;
using System.IO;
using Newtonsoft.Json;
using DBUtility;
using LogHelper = DBUtility.LogHelper;


namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        #region 设置客户到货天数
        public ActionResult SetCustomerDeliverDays()
        {
            try
            {
                // The request field "data" must be JSON with a "name" string and a "list" array of
                // objects that each have an "id".
                dynamic data = JsonConvert.DeserializeObject(Request["data"]);
                string name = data["name"].ToString();

                var sb = new StringBuilder();
                int result = 0;

                foreach (var item in data["list"])
                {
                    result = graspBaseData.WLTManage_SetCustomerDeliverDays(this.CurrentUser_Id, this.EditionName,
                         GraspBaseDataEnum.Customer, item["id"].ToString());

                    BaseWEBEditionName edition = WEBEditionNameFactory.Create(this.EditionName);
                    // A positive count chooses the format that labels the time and result.
                    // Otherwise the result comes before the time.
                    if (edition.GetCustomerDeliverDaysCount(item["id"].ToString(), this.CurrentUser_Id) > 0)
                    {
                        sb.Append(string.Concat(new string[] { "-设置：", name, "，时间：", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "，结果：", result.ToString(), "\r\n" }));
                    }
                    else
                    {
                        sb.Append(string.Concat(new string[] { "-设置：", name, "，", result.ToString(), "，", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "\r\n" }));
                    }
                }

                // Success depends only on the log save returning a positive value, not on each set
                // call's result.
                if (LogHelper.Instance.ForUser(this.CurrentUser_Id).Save(sb.ToString()) > 0)
                {
                    return Content("成功");
                }

                return Content("失败");
            }
            catch (Exception ex)
            {
                // Any failure, including malformed JSON or missing keys, returns the exception
                // message as the response text.
                return Content(ex.Message);
            }
        }
        #endregion
    }
}
