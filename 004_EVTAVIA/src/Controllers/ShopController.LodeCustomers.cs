/*
 * Serves shop records as JSON to three actions: a lookup by customer code and optional search key,
 * a lookup over a posted list of codes, and an action that reads a posted body. Both lookups pass
 * the caller's accounts from UserAccounts() to a cached ShopTableDal query. The list lookup first
 * joins the posted codes into one quote-escaped string.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using System.Web.Script.Serialization;
using System.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DBUtility;
using BLL;
using static EVTAVIA.Common;
using DBUtility.Common;
using Model;
using System.Data.Common;
using System.Web.Services;
using System.IO;
using NPOI.SS.Formula.Functions;
using Microsoft.VisualBasic;
using EVTAVIA;
using System.Security.Cryptography.X509Certificates;
using NPOI.HSSF.Util;
using System.Web.Configuration;

namespace EVTAVIA.Controllers
{
    public partial class ShopController: BaseController
    {
        /// <summary>
        /// 获取店铺资料（精简版）
        /// </summary>
           public ActionResult GetCusByLode()
        {
            // A missing or empty CusCode ends the request with an empty response body, not JSON.
            if (string.IsNullOrEmpty(Request["CusCode"]))
            {
                return new EmptyResult();
            }
            else
            {
                DataTable dt = BaseDals.ShopTableDal.GetAllDataTableCache(Request["CusCode"], Request["SearchKey"], UserAccounts());
                 AjaxTableResult<Object> ajax = new AjaxTableResult<Object>();
                ajax.AjaxToJson(dt);
                ajax.IsHavaLastTime = true;
                // totalrecords is the row count of the returned table, so it matches the rows
                // sent.
                ajax.totalrecords = dt.Rows.Count;
                return Json(ajax);
            }
        }




        public ActionResult AddCusByLode()
        {


            try
            {
                StreamReader sr = new StreamReader(Request.InputStream);
                string str = sr.ReadToEnd();
                JObject data_json = (JObject)JsonConvert.DeserializeObject(str);

                string cus = data_json["CusCode"].ToString();



                return Json("");
            }
            catch (Exception ex)
            {

                return Json(ex.Message);
            }

        }







        /// <summary>
        /// 根据编码获取店铺
        /// </summary>
        public ActionResult GetCusBySelect()
        {

            try
            {

                StreamReader sr = new StreamReader(Request.InputStream);
                string str = sr.ReadToEnd();
                // The body is URL-decoded before parsing, so percent-encoded JSON is accepted.
                str = HttpUtility.UrlDecode(str);//进行UrlDecode转换
                JObject data_json = (JObject)JsonConvert.DeserializeObject(str);
                string models = "";
                // Codes are joined with ',' between entries and nothing after the last. For
                // example, codes A and B'C give A','B''C, and an empty array gives an empty
                // string. A missing CusCode property makes Count() throw, and the catch returns
                // that message.
                for (int i = 0; i < data_json["CusCode"].Count(); i++)
                {
                    if (i != data_json["CusCode"].Count() - 1)
                    {
                        models = models + EscapeCodeLiteral(data_json["CusCode"][i]["Code"]) + "','";
                    }
                    else
                    {
                        models = models + EscapeCodeLiteral(data_json["CusCode"][i]["Code"]) + "";
                    }
                }


                DataTable dt = BaseDals.ShopTableDal.GetModelsByCache(models, UserAccounts());
                return Json(DataToJson.DataToJson(dt));
            }
            catch (Exception ex)
            {
                // Any failure in parsing or querying returns the exception message as a JSON
                // string.
                return Json(ex.Message);
            }
        }

        /// <summary>
        /// A missing Code property yields an empty entry. Otherwise each single quote is doubled,
        /// the usual escaping for a quote inside a '...'-delimited literal.
        /// </summary>
        private static string EscapeCodeLiteral(JToken code)
        {
            if (code == null)
            {
                return "";
            }
            return code.ToString().Replace("'", "''");
        }

    }
}
