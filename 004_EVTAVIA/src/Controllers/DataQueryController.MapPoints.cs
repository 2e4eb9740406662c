/*
 * Records a manually entered customer position: a plan id comes from the customer BLL, a row
 * holding the coordinates and that id is inserted into the GspBaseData database, the address is
 * then updated, and the result is returned as a text message.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.UI;
using System.Web.UI.WebControls;
using BLL;
using Model;
using DBUtility;
using static EVTAVIA.Common;
using Newtonsoft.Json;

namespace EVTAVIA.Controllers
{
    public partial class DataQueryController : BaseController
    {
        /// <summary>
        /// 手工录入客户位置
        /// </summary>
        /// <returns></returns>
        public ActionResult SetNewPointWithMap(string address, string btypeid, string lat, string lng)
        {
            try
            {
                DBUtility.GraspBaseData gb = new DBUtility.GraspBaseData();
                // The returned id becomes the @planid value of the inserted row.
                int planid = new Base_CustomerInfoBLL().AddCustomerGrab(gb, CurrentAccount, this, DBUtility.GraspBaseDataEnum.ClientTempory, btypeid);

                DbHelperSQL tempdh = new DbHelperSQL(new ComFunLibBLL().GetConnstr("GspBaseData"), DbHelperMySQL.DBType.MsSql);

                // Names and values alternate, so eight slots carry four parameters; lat and lng
                // are passed on as the received strings.
                string[] parm = new string[8];
                parm[0] = "@lng";
                parm[1] = lng;
                parm[2] = "@lat";
                parm[3] = lat;
                parm[4] = "@CreateDate";
                parm[5] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                parm[6] = "@planid";
                parm[7] = planid.ToString();

                bool success;
                // The address update runs only when the insert affects at least one row; otherwise
                // failure is reported.
                if (tempdh.ExecuteSql("INSERT INTO [dbo].[Base_CustomerInfo] ([lng],[lat],[CreateDate],[planid]) VALUES " +
                "(@lng,@lat,@CreateDate,@planid)", parm) > 0)
                {
                    success = new Base_CustomerInfoBLL().UpdateCustomerAddress(address, btypeid, CurrentAccount) > 0;
                }
                else
                {
                    success = false;
                }
                if (success)
                {
                    return Content("新客户录入成功");
                }
                return Content("新客户录入失败");
            }
            catch (Exception ex)
            {
                // Any exception from these steps is returned as error text.
                return Content(new ComFunLibBLL().ErrMsg(ex));
            }
        }
    }
}
