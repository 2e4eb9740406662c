/*
 * Renders the shop's balance-type (withdrawal method) settings page by loading the current user's
 * shop basic info and passing it to the default view through ViewBag.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using BLL;
using System.Data.OleDb;
using System.Data.SqlClient;
using Model;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Web.SessionState;
using System.Web.Mvc;
using DBUtility;
using System.Web.Routing;

namespace EVTAVIA.Controllers
{
    public partial class ShopController : BaseController
    {
        #region 资金管理（余额、手续费）

        /// <summary>
        /// Descripion：修改余额类型(提现方式设置)
        /// </summary>
        /// <returns></returns>
        public ViewResult V_UpdateMoneyType()
        {
            //获取店铺Id及信息
            DataTable dt = cShop_Basic.GetBasicShopInfoByUserId(base.CurrentUser.ID);
            // The result is not checked here, so an empty or null table reaches the view
            // unchanged.
            ViewBag.ShopInfo = dt;
            // With no name given, MVC resolves the view matching this action, V_UpdateMoneyType.
            return View();
        }

        #endregion
    }
}
