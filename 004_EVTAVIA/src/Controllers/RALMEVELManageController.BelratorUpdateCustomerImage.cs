/*
 * Queries customer records for a request-supplied value and returns them as JSON, and splits a
 * long string into 6000-character pieces.
 */
using BLL;
using DBUtility;
using DBUtility.Common;
using Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Quartz;
using Quartz.Impl;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Imaging;
using System.Linq;
using System.Web;
using System.Web.Mvc;
namespace EVTAVIA.Controllers
{
    public partial class RALMEVELManageController : BaseController
    {
        //获取更新的客户资料
        public ActionResult GetBelratorUpdateCustomerImage()
        {
            try
            {
                // The request value passes through EscapeSql and sits between two fixed fragments,
                // and the connection string takes the base controller's DBName.
                DataTable dt = DbHelperSQL.Query(string.Format(PubConstant.ConnectionString, base.DBName), "703059" + EscapeSql(Request["134996"]) + "703397").Tables[0];
                return Content(DataToJson.ObjectToJson(dt));
            }
            catch (Exception ex)
            {
                // Failures return the bare message text, not JSON.
                return Content(ex.Message);
            }
        }
        public string[] GetParentsByTypeID(string DBName,string TypeT, string id)
        {
            int temp1 = id.Length / 6000; ;
            List<string> list = new List<string>();
            for (int i = 0; i < temp1; i++)
            {
                list.Add(id.Substring(i * 6000, 6000));
            }
            // The remainder is always added, so 13000 characters give 6000, 6000 and 1000, and
            // exactly 12000 ends with an empty string.
            list.Add(id.Substring(temp1 * 6000));
            return list.ToArray();
        }



    }




}
