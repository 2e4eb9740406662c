/*
 * Serves JSON and plain-text endpoints backed by two tables: category rows of type 5 from
 * belrator_btypeclass, and named settings rows in T_SetTing. Every action goes through the shared
 * dbhelp instance, building SQL text with request values passed through EscapeSql. The settings
 * actions look up a row by ST_Parment and either read or rewrite one column, returning a short
 * text message. Exceptions in those actions are caught and their message is returned as the
 * response body.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using Microsoft.VisualBasic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.UI.HtmlControls;
using BLL;
using DBUtility;
using System.Data.SqlTypes;


namespace EVTAVIA.Controllers
{
    public partial class RALMEVELManageController : BaseController
    {
        DBUtility.Common.JsonHelper DataToJson = new DBUtility.Common.JsonHelper();
        DBUtility.WEBEditionName.Belrator_BTypeLeveal bl = new DBUtility.WEBEditionName.Belrator_BTypeLeveal();
        DBUtility.GraspBaseData graspBaseData = new DBUtility.GraspBaseData();
        DBUtility.WEBEditionName.Belrator_BTypeClass classBusiness = new DBUtility.WEBEditionName.Belrator_BTypeClass();
        DBUtility.WEBEditionName.Belrator_BTypeArea areaBusiness = new DBUtility.WEBEditionName.Belrator_BTypeArea();

        string CloudPrint = DBUtility.PubConstant.CloudPrint;
        DBUtility.RalmevelProductVersion wltver = new DBUtility.RalmevelProductVersion();
        string redistcode = DBUtility.RALMEVELPubClass.PCHardWareInfo;

        /// <summary>
        /// Shared by every action in this controller for both reads and updates.
        /// </summary>
        DBUtility.DbHelperSQL dbhelp = new DBUtility.DbHelperSQL();
        private static readonly object objs = new object();
        public JsonResult GetSysDataTypeClass()
        {
            // Returns every type-5 category row ordered by al_Leveal, so callers receive the
            // hierarchy level by level.
            DataTable dt = dbhelp.GetDataTable("select * from belrator_btypeclass  where al_type=5 order by al_Leveal");
            JsonResult result = Json("");
            // Json("") is only a carrier here: Data is replaced below, and AllowGet lets a plain
            // GET request receive the result.
            result.JsonRequestBehavior = JsonRequestBehavior.AllowGet;

            result.Data = DataToJson.DataToJson(dt);
            return result;
        }

        public JsonResult GetSysDataByTypeClass(string typeclass)
        {
            // Lists the type-5 rows whose al_fatherid equals the given value, i.e. the direct
            // children of that category.
            DataTable dt = dbhelp.GetDataTable("select * from belrator_btypeclass  where al_type=5 and al_fatherid='" + EscapeSql(typeclass) + "'");
            JsonResult result = Json("");
            result.JsonRequestBehavior = JsonRequestBehavior.AllowGet;

            result.Data = DataToJson.DataToJson(dt);
            return result;
        }

        public ActionResult V_Sysdata()
        {
            return View();
        }

        public ActionResult UpdateReportFormula()
        {
            try
            {
                string name = Request["name"];
                string value = Request["value"];
                string qianzhui = "";
                // ST_Calculation holds a '#'-separated list; isnull turns a NULL column into an
                // empty string, and no matching row leaves qianzhui empty.
                DataTable dt = dbhelp.GetDataTable("select isnull(ST_Calculation,'') from T_SetTing where ST_Parment='" + EscapeSql(name) + "'");
                if (dt.Rows.Count > 0)
                {
                    qianzhui = dt.Rows[0][0].ToString();
                }
                // Splitting an empty string yields one empty element, so Count is never zero; the
                // IsNullOrEmpty test is what sends an empty list to the plain overwrite at the
                // end.
                string[] zfays = qianzhui.Split('#');
                List<string> slist = zfays.ToList();
                if (slist.Count > 0 && !string.IsNullOrEmpty(qianzhui))
                {
                    bool b = false;
                    // Toggle behaviour: an entry equal to value is dropped from the list. Example:
                    // stored "A#B", value "B" gives "A".
                    for (int ii = 0; ii < slist.Count; ii++)
                    {
                        if (value == zfays[ii])
                        {
                            b = true;
                            slist.RemoveAt(ii);
                            qianzhui = string.Join("#", slist);
                        }
                    }
                    if (b)
                    {
                        if (dbhelp.ExecuteNonQuery("update T_SetTing set ST_Calculation='" + EscapeSql(qianzhui) + "' where ST_Parment='" + EscapeSql(name) + "'") > 0)
                        {
                            return Content("添加成功!");
                        }
                        return Content("添加失败!");
                    }
                    // Value not found, so it is appended. Example: stored "A#B", value "C" gives
                    // "A#B#C".
                    if (dbhelp.ExecuteNonQuery("update T_SetTing set ST_Calculation='" + EscapeSql(qianzhui) + "#" + EscapeSql(value) + "' where ST_Parment='" + EscapeSql(name) + "'") > 0)
                    {
                        return Content("添加成功!");
                    }
                    return Content("添加失败!");
                }
                // Nothing stored yet, so the list becomes just value; if no row has this
                // ST_Parment, zero rows change and the failure text is returned.
                if (dbhelp.ExecuteNonQuery("update T_SetTing set ST_Calculation='" + EscapeSql(value) + "' where ST_Parment='" + EscapeSql(name) + "'") > 0)
                {
                    return Content("添加成功!");
                }
                return Content("添加失败!");
            }
            catch (Exception ex)
            {
                return Content(ex.Message);
            }
        }

        //获取微信或者支付宝支付码
        public ActionResult GetPayImage()
        {
            try
            {
                string type = Request["type"];
                DataTable dt = dbhelp.GetDataTable("select isnull(ST_Be_AssociationDate,'') from T_SetTing where ST_Parment='" + EscapeSql(type) + "'");
                // If no settings row matches, Rows[0] throws and the catch returns the exception
                // message instead of the stored code.
                return Content(dt.Rows[0][0].ToString());
            }
            catch (Exception ex)
            {
                return Content(ex.Message);
            }
        }

        //删除支付宝微信支付码
        public ActionResult DelAliOrWeChat()
        {
            try
            {
                string type = Request["type"];
                // A null or empty type returns the failure message without touching the database.
                if (!string.IsNullOrEmpty(type))
                {
                    // Blanks the stored code rather than deleting the row; zero affected rows also
                    // reports failure.
                    if (dbhelp.ExecuteNonQuery("update T_SetTing set ST_Be_AssociationDate='' where ST_Parment='" + EscapeSql(type) + "'") > 0)
                    {
                        return Content("删除成功!");
                    }
                    return Content("删除失败!");
                }
                return Content("删除失败!");
            }
            catch (Exception ex)
            {
                return Content(ex.Message);
            }
        }

    }
}
