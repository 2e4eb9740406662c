/*
 * Shows the bill view page and clears every promotion type for the current user in one call,
 * replying with a success or failure message that depends on the boolean comdb returns.
 */
using System.Web;
using System.Web.Mvc;
using DBUtility;
using Model;
using Newtonsoft.Json;
using System.Web.Script.Serialization;
using Newtonsoft.Json.Linq;
using System.Text;
using System.Security.Cryptography;
using Microsoft.VisualBasic;
using Encoding = System.Text.Encoding;

namespace EVTAVIA.Controllers
{
    public partial class ShopController : BaseController
    {
        public ActionResult HttpBillSee()
        {
            return View();
        }

        /// <summary>
        /// 一键清除单据明细
        /// </summary>
        /// <returns></returns>
        public ActionResult ClearHttpPromoPtype()
        {
            return comdb.ClshHttpPromoPtype(GetUserInfo(), GetBaseDataEnumCategory()) ? Json("保存成功") : Json("保存失败");
        }




    }
}
