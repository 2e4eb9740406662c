/*
 * Provides MVC actions that manage per-login rights records: deleting a sub-account's rights,
 * rendering the rights settings page, and saving edited rights statuses. Each action gets the
 * edition-specific data layer from WEBEditionNameFactory using EditionName and works against
 * DbName. The two write actions reply with a JSON message string and turn any exception into a
 * JSON reply holding its message.
 */
using BLL;
using DBUtility;
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;
using Singletons;
using static EVTAVIA.Common;
using DBUtility.WEBEditionName;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        // GET: /WLTManage/
        private DBUtility.Common.JsonHelper DataToJson = new DBUtility.Common.JsonHelper();

        /// <summary>
        /// 删除子账户
        /// </summary>
        /// <returns></returns>
        public ActionResult DeleteUser()
        {
            try
            {
                // If this form field is absent, ToString throws, and the catch below sends that
                // exception's message back as JSON.
                string userid = Request.Form[StringTable.Get(595815)].ToString();
                int loginid = ConvertHelper.CInt(Request.Form[StringTable.Get(164830)]);

                // Whether userid is empty becomes 1 or 0, and that flag is compared with a
                // configured constant to choose between deleting and the refusal message.
                if ((string.IsNullOrEmpty(userid) ? 1 : 0) == IntConstants.Get(111492))
                {
                    int result = WEBEditionNameFactory.Create(EditionName).DeleteUserRights(userid, loginid, DbName);
                    return Json(StringTable.Get(119370));
                }
                else
                {
                    return Json(StringTable.Get(116410));
                }
            }
            catch (Exception ex)
            {
                return Json(ex.Message);
            }
        }

        public ActionResult WLTRightsSetting()
        {
            ViewData[StringTable.Get(83911)] = Request[StringTable.Get(83911)];

            // Both queries use the same helper for DbName, and each takes one table from its
            // DataSet by a constant index.
            DataTable dtPj = DbHelperFactory.Instance.GetHelper(DbName).Query(StringTable.Get(595830)).Tables[IntConstants.Get(111520)];
            DataTable dtYj = DbHelperFactory.Instance.GetHelper(DbName).Query(StringTable.Get(596278)).Tables[IntConstants.Get(111524)];

            ViewData[StringTable.Get(596678)] = DataToJson.BulidRows(dtPj);
            ViewData[StringTable.Get(596699)] = DataToJson.BulidRows(dtYj);
            ViewData[StringTable.Get(214954)] = StringTable.Get(224424);

            // Rows are sorted by LoginID and then RightsID, so each login's rights stay grouped
            // for the view.
            DataTable dtQJ = WEBEditionNameFactory.Create(EditionName).GetDataTable("select * from WLTRights order by LoginID, RightsID", DbName);
            ViewData[StringTable.Get(596720)] = dtQJ;
            return View();
        }

        public ActionResult UpdateWLTRightsSetting()
        {
            try
            {
                if ((string.IsNullOrEmpty(Request[StringTable.Get(598937)]) ? 1 : 0) == IntConstants.Get(111676))
                {
                    StringBuilder sbRights = new StringBuilder();
                    string rq = Request[StringTable.Get(598937)];
                    char[] separator = new char[IntConstants.Get(111680)];
                    separator[IntConstants.Get(111684)] = (char)IntConstants.Get(111688);
                    // The request value is split into pieces on a separator character taken from a
                    // constant, and each piece is split again into fields.
                    string[] arr0 = rq.Split(separator);
                    for (int i = IntConstants.Get(111692); i < arr0.Length; i += IntConstants.Get(111720))
                    {
                        char[] itemSeparator = new char[IntConstants.Get(111696)];
                        itemSeparator[IntConstants.Get(111700)] = (char)IntConstants.Get(111704);
                        string[] arr1 = arr0[i].Split(itemSeparator);
                        // UpdateStatus output for every piece is collected in sbRights, so all the
                        // updates go to a single Save call.
                        sbRights.Append(WLTRightsSql.UpdateStatus(WEBEditionNameFactory.Create(EditionName), arr1[IntConstants.Get(111708)], arr1[IntConstants.Get(111712)], arr1[IntConstants.Get(111716)]));
                    }
                    int yj = WLTRightsSql.Save(WEBEditionNameFactory.Create(EditionName), sbRights.ToString(), DbName);
                    // The count returned by Save is compared with a constant to pick the success
                    // or failure message.
                    return yj > IntConstants.Get(111724) ? Json(StringTable.Get(118636)) : Json(StringTable.Get(118647));
                }
                else
                {
                    return Json(StringTable.Get(241712));
                }
            }
            catch (Exception ex)
            {
                return Json(ex.Message);
            }
        }
    }
}
