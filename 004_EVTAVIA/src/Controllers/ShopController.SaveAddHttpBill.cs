/*
 * Saves a new or edited bill. It rejects a name already used by another bill of the same company,
 * then runs a stored procedure that syncs the date range into the data center. Only after that
 * does it write the bill through UpdateHttpBill or InsertHttpBill, chosen by pagetype. The
 * procedure's RESULT decides the path: 1 also triggers UpdateOrAdd, -1 aborts with an error, and
 * other values still save. User text is spliced into SQL after EscapeSqlLiteral doubles its
 * quotes.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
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
        /// <summary>
        /// 新增修改单据
        /// </summary>
        /// <param name="billnumberId">单据编号</param>
        /// <param name="httpBillName">单据名称</param>
        /// <param name="staDate">开始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <param name="pagetype">页面类型</param>
        /// <param name="btypeid">客户</param>
        /// <returns></returns>
        public ActionResult SaveAddHttpBill(string billnumberId,string httpBillName,string btypeid ,string staDate,string endDate,string pagetype)
        {
            // BillID<> excludes the bill being edited, so keeping its own name passes;
            // httpBillName must not be null because Trim is called on it.
            if(comdb.Exists($"select 1 from T_HttpBill where BillID<>'{EscapeSqlLiteral(billnumberId)}' and BillName ='{EscapeSqlLiteral(httpBillName.Trim())}' and Company ='{GetUserInfo().CompanyId}'"))
            {
                return Json(new object[] { "单据名称重名,请修改!", MvcHelper.Big5Dictionary, "Error" });
            }
            var basedata = GetGraspBaseData();
            var hour = basedata.GetWholeNumOfHoursBetweenDate(GetUserInfo().CompanyId, GetUserInfo().Year, GetBaseDataEnumCategoryDisplay().SupplierInfo, btypeid);
            string DateToHour="";
            // pagetype must be non-null; for Edit, the bill id and company are appended after the
            // hour argument of the exec text.
            if (pagetype.Equals("Edit"))
            {
                DateToHour += $" ,PTypeID ='{EscapeSqlLiteral(billnumberId)}' and Company ='{GetUserInfo().CompanyId}' ";  
            }
            var DateStr = "exec P_CMCenterAllotData @visitType=11,@copyDate='{0}',@pasteDate='{1}',@hour={2}{3}";
            // Example: dates A and B with hour 5 give exec ...
            // @copyDate='A',@pasteDate='B',@hour=5, followed by any Edit suffix.
            DateToHour = string.Format(DateStr, EscapeSqlLiteral(staDate), EscapeSqlLiteral(endDate), hour , DateToHour);
            double result = 0;
            #region 执行存储过程 操作数据中心
            var input_dbc = new DbContext(ConfigurationManager.ConnectionStrings["erpConnectionString"].ConnectionString, GetUserInfo().CompanyId);
            try
            {
                //同步数据到数据中心
                var list = input_dbc.GetTable(DateToHour, null,null, CommandType.Text);
                // Keeps the first non-zero RESULT: rows 0, 1, -1 yield 1, and later rows are
                // ignored once it is set.
                foreach (DataRow dr in list.Rows)
                {
                    if (result==0)
                    {
                        result = Convert.ToDouble(dr["RESULT"]);
                    }
                }
                if (result == 1)
                {
                    UpdateOrAdd(billnumberId);
                }
            }
            finally
            {
                // Runs even when the query throws, so the context is released before the exception
                // leaves the action.
                input_dbc.DisposeContext();
            }
            #endregion
            if (result == -1)
            {
                return Json(new object[] { "保存失败,联动数据中心失败!", MvcHelper.Big5Dictionary, "Error" });

            }
            else
            {
                if (pagetype.Equals("Edit"))//如果单据类型为修改
                {
                    return UpdateHttpBill(billnumberId, httpBillName, btypeid, staDate, endDate, GetUserInfo(), this.GetBaseEnumerationList(), this.GetBaseDataEnumCategory(),this.GetGraspBaseData(), this.GetBaseEnumerationList())?
                       Json(new object[] { "保存成功" }): Json(new object[] { "保存失败" });
                }
                else if (pagetype.Equals("Add"))//如果单据类型为新增
                {
                    return InsertHttpBill(billnumberId, httpBillName, btypeid, staDate, endDate, GetUserInfo(), this.GetBaseEnumerationList(), this.GetBaseDataEnumCategory(), this.GetGraspBaseData(), this.GetBaseEnumerationList()) ?
                            Json(new object[] { "保存成功" }) : Json(new object[] { "保存失败" });
                }
                else
                {
                    return Json(new object[] { "保存失败", MvcHelper.Big5Dictionary, "Error" });
                }
            }
            

        }

        private static string EscapeSqlLiteral(string value)
        {
            // Null becomes an empty string and each quote is doubled, so a'b becomes a''b.
            return (value ?? "").Replace("'", "''");
        }
    }
}
