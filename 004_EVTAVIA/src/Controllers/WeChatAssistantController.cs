/*
 * Serves the WeChat assistant settings page with a paged JSON query over Belrator_UserWeChat and a
 * delete action. Deleting first sets IsDel = 1 on the row, then reads the row back and passes it
 * to setapiDel. setapiDel combines the row with the current user's login data into JSON and sends
 * it by HTTP GET to a remote service. The two BLLCommon calls run afterwards, and both must
 * succeed for the delete to count.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Mvc;
using DBUtility.WEBEditionName;
using static EVTAVIA.Common;
using Microsoft.CSharp;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using Quartz;
using System.Data.SqlClient;
using Newtonsoft.Json;
using BLL;
using Model;
using System.Text;
using System.Security.Cryptography;
using System.Web.Configuration;
namespace EVTAVIA.Controllers
{
    public class WeChatAssistantController : BaseController
    {
        public WeChatAssistantController()
        { }
        /// <summary>
        /// 打开微信助手设置
        /// </summary>
        public ActionResult InformationSetting()
        {
            return View();
        }
        /// <summary>
        /// 微信助手设置搜索
        /// </summary>
        /// <param name="page">分页参数</param>
        /// <returns></returns>
        public ActionResult InformationSettingQuery(int page, int pagesize)
        {
            BaseWEBEditionName WHND = GetUserDataBase(GetUserDataBase());   //获取一个数据库连接
            DataTable dt = GetTableList.excuteSQL(WHND, SessionLogo, "select * from Belrator_UserWeChat");
            DataTable result_dt = RALMEVELPubMethod.GetTableList(dt);

            AjaxTableResult<object> resullt = new AjaxTableResult<object>();
            // Copies only the requested page into result_dt. For example, page 2 with pagesize 10
            // takes rows 10 through 19, and the row-count check stops early on a short last page.
            for (int i = (page - 1) * pagesize; i < page * pagesize && i < dt.Rows.Count; i++)
            {
                DataRow dr = result_dt.Rows.Add(dt.Rows[i].ItemArray);
            }
            resullt.setLogo(result_dt);
            resullt.setIsSuccess(true);
            // Total is the row count of the whole unpaged query, so the client can work out the
            // number of pages.
            resullt.setTotal(dt.Rows.Count);
            return Json(resullt);
        }
        /// <summary>
        /// 删除微信助手设置搜索
        /// </summary>
        /// <returns></returns>
        public ActionResult DelInformationSetting()
        {
            string id = Request["id"];
            BaseWEBEditionName WHND = GetUserDataBase(GetUserDataBase());   //获取一个数据库连接
            // Single quotes in id are doubled so the value stays inside the SQL string literal,
            // and a missing id becomes an empty string.
            GetTableList.excuteSQL(WHND, SessionLogo, "update Belrator_UserWeChat set IsDel = 1 where ID = '" + (id ?? string.Empty).Replace("'", "''") + "' ");
            // The select runs after the IsDel update, so the row passed on already carries the
            // deleted flag.
            string status = setapiDel(GetTableList.excuteSQL(WHND, SessionLogo, "select * from Belrator_UserWeChat where ID = '" + (id ?? string.Empty).Replace("'", "''") + "' "));
            bool tr = BLLCommon.UpdateUserWeChat(WHND, SessionLogo, id);
            bool tr2 = BLLCommon.DeleteUserWeChat(WHND, SessionLogo, id);
            // The result reports success only when both BLLCommon calls return true.
            if (tr && tr2)
            {
                return Json("删除成功");
            }
            else
            {
                return Json("删除失败");
            }
        }
        /// <summary>
        /// Sends the deleted setting to the remote WeChat assistant service and returns its
        /// response text. Both dt and the user login table are read at row 0, so each must hold at
        /// least one row.
        /// </summary>
        private string setapiDel(System.Data.DataTable dt)
        {
            string WL_SessionLogo = GetUserDataBase();
            DBUtility.WEBEditionName.BaseWEBEditionName WL_conn = GetUserDataBase(WL_SessionLogo);

            BaseWEBEditionName BS = WL_conn;
            DataTable UserLogin_dt = BS.GetUserLogin(GetUserDataBase(), LoginName, SessionLogo);
            DataTable dt_Set = UserLogin_dt;
            string byname = LoginName;

            Model.Belrator_UserWeChatModel modelSave = new Model.Belrator_UserWeChatModel();
            modelSave.WeChatSetId = DBUtility.RALMEVELPubClass.PCHardWareInfo;
            modelSave.SessionLogo = SessionLogo;
            modelSave.JoinCodeURL = BLLCommon.GetString(dt_Set.Rows[0]["修改人"]);
            modelSave.LeaveCodeURL = BLLCommon.GetString(dt.Rows[0]["ID"]);
            modelSave.RealText = BLLCommon.GetString(dt.Rows[0]["欢迎语"]);
            modelSave.TranscriptText = BLLCommon.GetString(dt.Rows[0]["离开退群语"]);
            modelSave.CityAccessText = BLLCommon.GetString(dt.Rows[0]["修改人"]);
            modelSave.SellPriceText = BLLCommon.GetString(dt.Rows[0]["ID"]);
            modelSave.GroupName = BLLCommon.GetString(dt.Rows[0]["群名称"]);
            modelSave.GroupId = BLLCommon.GetString(dt.Rows[0]["群ID"]);
            modelSave.WeChatName = BLLCommon.GetString(dt.Rows[0]["微信号"]);

            // This fallback base address is used when the SysSetter lookup for the login name
            // finds no row or finds an empty WeChatAIP.
            string post_ip = "http://203.0.113.10/";

            string post_json = Newtonsoft.Json.JsonConvert.SerializeObject(modelSave, new JsonConverter[] { new Newtonsoft.Json.Converters.DataTableConverter() });

            string sql = "select * from SysSetter where byname = '" + (byname ?? string.Empty).Replace("'", "''") + "'";
            DataTable SysUISet = GetTableList.excuteSQL(WL_conn, sql);
            int len = 0;
            if (SysUISet != null)
            {
                len = SysUISet.Rows.Count;
            }
            if (len > 0)
            {
                string aip = BLLCommon.GetString(SysUISet.Rows[0]["WeChatAIP"]);
                if (!string.IsNullOrEmpty(aip))
                {
                    post_ip = BLLCommon.GetString(SysUISet.Rows[0]["WeChatAIP"]);
                }
            }

            // The serialized JSON is appended directly after the ApiWeChatAssistant/ path, so the
            // whole model travels in the URL itself.
            string url = string.Format("{0}{1}{2}", post_ip, "ApiWeChatAssistant/", post_json);
            return RequestHelper.HttpGet(url);
        }
    }
}
