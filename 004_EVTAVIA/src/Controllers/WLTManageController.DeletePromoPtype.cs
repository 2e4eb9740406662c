/*
 * Deletes promotion product-type rows for a bill, either with a direct SQL delete built from a
 * posted JSON list or by handing off to PromotionBLL. A non-empty "lsinfileUrl" request value
 * selects the SQL path, and each path reports its result as a content string.
 */
using BLL;
using Model;
using DBUtility;
using Newtonsoft.Json;
using System;
using System.Web;
using System.Web.Mvc;
using NPOI.HSSF.Util;
using NPOI.HPSF;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System.Data.SqlClient;
using Quartz;
using Microsoft.VisualBasic;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        //
        // GET: /WLTManage/

        public ActionResult DelPromoPtypeByID(string typeid, string billnumberid, string billType)
        {
            // Empty arguments fall back to request fields, so either source can supply the bill
            // number and bill type.
            if (string.IsNullOrEmpty(billnumberid)) billnumberid = Request["uploadUrl"];
            if (string.IsNullOrEmpty(billType)) billType = Request["lsrecurrentagenciesUrl"];
            if (!string.IsNullOrEmpty(Request["lsinfileUrl"]))
            {
                dynamic ptypes = JsonConvert.DeserializeObject(Request["ptypelist"]);
                typeid = "";
                // Builds a quoted, comma-separated list with doubled single quotes. For example,
                // typeids A and B'C give 'A','B''C'.
                for (int i = 0; i < ptypes.Count; i++)
                {
                    if (i == ptypes.Count - 1)
                    {
                        typeid = typeid + "'" + ptypes[i]["typeid"].ToString().Replace("'", "''") + "'";
                    }
                    else
                    {
                        typeid = typeid + "'" + ptypes[i]["typeid"].ToString().Replace("'", "''") + "'" + ",";
                    }
                }
                DbHelperSQL db = new DbHelperSQL(PubConstant.ConnectionString, DbName);
                string sql = "delete from PromoPtype where typeid in ({0}) and billnumberid='{1}' and billType='{2}' and operatorid='{3}'";
                // Rows are deleted only when operatorid matches the current UserId, and "1" means
                // at least one row was deleted.
                if (db.ExecuteSql(string.Format(sql, typeid, (billnumberid ?? "").Replace("'", "''"), (billType ?? "").Replace("'", "''"), UserId)) > 0)
                    return Content("1");
                else
                    return Content("0");
            }
            else
            {
                // The raw typeid goes to the business layer, and its boolean result chooses which
                // of the two strings is returned.
                if (new PromotionBLL(CompanyCode).DelPromoPtypeByID(typeid, billnumberid, DbName, billType, UserId))
                    return Content("bindAttrkindUrl");
                else
                    return Content("newsandgamesCrypt");
            }
        }
    }
}
