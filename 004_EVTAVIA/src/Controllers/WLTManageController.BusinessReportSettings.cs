/*
 * Serves settings pages by reading the current user's shipper, department and authority group from
 * cookie values, loading bill types and system parameters through BLL classes, and writing
 * SysParameter columns by composing an UPDATE statement.
 */
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web.Http;
using static EVTAVIA.Common;
using System.Web.Mvc;
using System.Web.Security;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Converters;



namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {

        /// <summary>
        /// 操作员角色是否可以修改“是否免税”
        /// </summary>
        /// <returns></returns>
        public bool BoolHHCanModifyTax()
        {
            // The comparison is case-sensitive, so only an exact "OP" group reads the first
            // parameter; every other group reads the second.
            if (string.Equals("OP", UserCookiesValue.AuthoritygroupSqec(this)))
            {
                // Any parameter value other than 1 yields false.
                return SysParameterBLL.GetSysParaBoolValue(1003000) == 1;
            }
            else
            {
                return SysParameterBLL.GetSysParaBoolValue(1003010) == 1;
            }
        }

        public ActionResult BillTypes()
        {
            // Bill types are filtered by both the cookie's shipper id and department id.
            DataTable types = BillTypeBLL.GetMyBillTypes(UserCookiesValue.Shipperid(this),
                UserCookiesValue.DeptID(this));
            ViewBag.type = types;
            ViewBag.deptName = UserCookiesValue.DeptName(this);
            ViewBag.shipperName = ShipperBLL.GetShipperName(UserCookiesValue.Shipperid(this));
            return View();
        }


        /// <summary>
        /// 获取商业发票数据
        /// </summary>
        /// <returns></returns>
        public string GetBusinessReportDataSource()
        {
            WebResResult result = new WebResResult();
            // These comma-separated names pick the SysParameter fields that are returned,
            // serialized as JSON.
            string strFields = "Disposition,Disposition_cn,InvoiceValueExcu,SalesInvoiceMinPrice1,IsMandatoryExport,CurrencySys,InvCodeDisplayNo,IsCheckContrary,BillValueToFreight";
            DataTable dtData = SysParameterBLL.GetSysParasTable(strFields);
            ResultHelperNPOI.SetResultDataSource(result, dtData);
            return JsonConvert.SerializeObject(dtData);
        }

        /// <summary>
        /// 修改SysParameter
        /// </summary>
        /// <returns></returns>
        public string UpdateReportData(string typename, string typevalues)
        {
            // typename must be one identifier: a letter or underscore, then letters, digits or
            // underscores.
            if (string.IsNullOrEmpty(typename) || !Regex.IsMatch(typename, "^[A-Za-z_][A-Za-z0-9_]*$"))
            {
                return "操作未成功，请稍后再试！";
            }
            // Accepts comma-separated Column = value pairs, where value is a quoted string
            // (optional N prefix, doubled quotes inside), a number or NULL, e.g. Disposition =
            // N'a', IsCheckContrary = 1.
            if (string.IsNullOrEmpty(typevalues) || !Regex.IsMatch(typevalues, @"^\s*[A-Za-z_][A-Za-z0-9_]*\s*=\s*(?:N?'(?:[^']|'')*'|-?\d+(?:\.\d+)?|NULL)\s*(?:,\s*[A-Za-z_][A-Za-z0-9_]*\s*=\s*(?:N?'(?:[^']|'')*'|-?\d+(?:\.\d+)?|NULL)\s*)*$", RegexOptions.IgnoreCase))
            {
                return "操作未成功，请稍后再试！";
            }
            // With typename IsMandatoryExport, that example produces UPDATE SysParameter SET
            // Disposition = N'a', IsCheckContrary = 1 WHERE IsMandatoryExport = 1.
            string[] sql = new string[5];
            sql[0] = " UPDATE SysParameter SET ";
            sql[1] = typevalues;
            sql[2] = " WHERE ";
            sql[3] = typename;
            sql[4] = " = 1 ";
            string strSQL = string.Concat(sql);
            // Zero affected rows returns the same failure message as invalid input.
            if (SysParameterDAL.UpdateSysPara(strSQL) > 0)
            {
                return "操作成功";
            }
            else
            {
                return "操作未成功，请稍后再试！";
            }
        }

        public ActionResult Price()
        {
            return View();
        }

    }
}
