/*
 * Deletes promotion stock records and answers with a success or failure message. When the request
 * carries a non-empty "WeChatSiteDecodeKey" value, that value is read as a JSON list of type ids
 * and a SQL command runs on the current site's connection. Otherwise the deletion goes through
 * PromoStock.Instance.Delete with the method's arguments.
 */
using BLL;
using DBUtility;
using Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using System;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Web;
using System.Web.Configuration;
using System.Web.Http;
using System.Web.Mvc;
using Newtonsoft.Json.Converters;
using System.Xml.Serialization;
using System.Web.Security;
using BaseHash;
using Microsoft.Win32;
using static EVTAVIA.Common;
using System.Security.Cryptography;
namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        public ActionResult DelPromoStockByID(string typeid,string billnumberid,string billType)
        {
            // A null or empty argument falls back to the same request value that also selects the
            // SQL path.
            if(billnumberid.IsNullOrEmpty())
                billnumberid = Request["WeChatSiteDecodeKey"];
            if (billType.IsNullOrEmpty())
                billType = Request["WeChatSiteDecodeKey"];
            if (Request["WeChatSiteDecodeKey"].IsNullOrEmpty() == false)
            {
               
                // Each item of the JSON array must carry a typeid; the typeid argument is thrown
                // away here.
                dynamic paramobj = JsonConvert.DeserializeObject(Request["WeChatSiteDecodeKey"]);
                typeid = "";
                for (int i = 0; i < paramobj.Count; i++)
                {
                    // Builds a quoted, comma-separated list with single quotes doubled: items A
                    // and B'x give 'A','B''x'. An empty array leaves typeid empty.
                    if (i == paramobj.Count - 1)
                        typeid = typeid + "'" + paramobj[i]["typeid"].ToString().Replace("'", "''") + "'";
                    else
                        typeid = typeid + "'" + paramobj[i]["typeid"].ToString().Replace("'", "''") + "'" + ",";
                }

                DBUtility.DbHelperSQL dbHelperSQL = new DBUtility.DbHelperSQL(EVTAVIA.Common.Constant.SqlMeta.WLTConnectionStringList[this.SiteCode]);
                string strExecWLTSql = "SP_ExecWLTSql";
                object[] pars = new object[]{
                    typeid,
                    (billnumberid ?? "").Replace("'", "''"),
                    (billType ?? "").Replace("'", "''"),
                    (this.EmployeeCode ?? "").Replace("'", "''")
                };

                // Success means at least one affected row; zero rows gives the failure message.
                if (dbHelperSQL.ExecuteSql(string.Format(strExecWLTSql, pars)) > 0)
                    return Message("成功", this);
                return Message("失败", this);
            }
            else
            {

                // The typeid passed to the method is used as given, with the company id taken from
                // the shared request parameters.
                if (PromoStock.Instance.Delete(Common.PreRequestParam.Instance.CompIDTrans, typeid, billnumberid, this.SiteCode, billType, this.EmployeeCode))
                {

                    return Message("成功", this);
                }
                else
                {
                    return Message("失败", this);
                }
            }

            
        }
	}
}
