/*
 * Manages print-style records in SYS_StyleFile for web bill printing, and lists bill types for the
 * add-type view. The reset action copies a bill type's system style data onto a chosen style, the
 * default action moves the default flag within a bill type, and the read action returns the
 * default style's data. Each print-style action returns a JSON string where IsSuccess 0 means
 * success and 1 failure, with StrResult holding a status text or the data. Values built into SQL
 * text are passed through EscapeSqlLiteral, while the read binds BillType as a parameter.
 */
using DBUtility;
using System;
using System.Data;
using System.Web.Mvc;

namespace EVTAVIA.Controllers
{
	public partial class WLTManageController : BaseController
	{
         #region 重置系统打印格式
            public string  ReStartWebPrintStyle(string StyleID, string BillType)
            {
                // Reads the system style (IsSystem=1) for the bill type; if several match, only
                // the first row's StyleData is copied.
                DataTable styleTable = new DbHelperSQL(ConnectionString, base.DbLogType).GetDataTable(
                    "select StyleData from SYS_StyleFile where IsSystem=1 and BillType='" + EscapeSqlLiteral(BillType) + "'");
                if (styleTable.Rows.Count > 0)
                {
                    DbHelperSQL helper = new DbHelperSQL(ConnectionString, base.DbLogType);
                    // The update's return value decides the reply: a positive count gives
                    // IsSuccess 0 and "0 重置成功", otherwise 1 and "1 重置失败".
                    int num = helper.ExecuteSql(
                        "update SYS_StyleFile set StyleData='" + EscapeSqlLiteral(styleTable.Rows[0]["StyleData"].ToString()) +
                        "',UpdateTime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") +
                        "' where StyleID='" + EscapeSqlLiteral(StyleID) + "'");
                    return new
                    {
                        IsSuccess = num > 0 ? 0 : 1,
                        StrResult = num > 0 ? "0 重置成功" : "1 重置失败"
                    }.Json();
                }
                else
                {
                    return new { IsSuccess = 1, StrResult = "1 未找到系统打印格式" }.Json();
                }
            }

            public string DefaultWebPrintStyle(string StyleID, string BillType)
            {
                DbHelperSQL helper = new DbHelperSQL(ConnectionString, base.DbLogType);
                // Both updates run in one batch, clearing IsDefault on the bill type's other
                // styles before setting it on StyleID.
                int count = helper.ExecuteSql(
                    "update SYS_StyleFile set isdefault=0 where StyleID<>'" + EscapeSqlLiteral(StyleID) +
                    "' and BillType='" + EscapeSqlLiteral(BillType) +
                    "';update SYS_StyleFile set IsDefault=1 where StyleID='" + EscapeSqlLiteral(StyleID) +
                    "' and BillType='" + EscapeSqlLiteral(BillType) + "'");
                return new
                {
                    IsSuccess = count > 0 ? 0 : 1,
                    StrResult = count > 0 ? "0 默认设置成功" : "1 默认设置失败"
                }.Json();
            }

        public string GetWebSystemPrintStyle(string BillType)
            {
                WebResResult index = new WebResResult();
                index.IsSuccess = 1;
                try
                {
                    using (DbContext db = new DbContext(ConnectionString, base.DbLogType))
                    {
                        object v = new { BillType = BillType };
                        string sql =
                            string.Format(
                                "select [StyleData] from [dbo].[SYS_StyleFile]" +
                                " where [BillType]=@BillType and isdefault=1  ");
                       // BillType is bound to @BillType from the anonymous object v rather than
                       // concatenated into the text.
                       var styleData = db.ExecuteSingle<string>("", sql, v, null, null, CommandType.Text);
                       index.IsSuccess = 0;
                       index.StrResult = styleData;
                       return index.Json();
                    }
                }
                catch (Exception ex)
                {
                    // IsSuccess keeps the 1 set before the try, so a failure returns 1 with the
                    // exception message as StrResult.
                    index.StrResult = ex.Message;
                    return index.Json();
                }
            }

            private static string EscapeSqlLiteral(string value)
            {
                // Doubles each single quote, so O'Neil becomes O''Neil inside a quoted SQL
                // literal; null is returned unchanged.
                return value == null ? null : value.Replace("'", "''");
            }
            #endregion

            #region 记录添加类型
            public ActionResult AddPtypeShow()
        {
            return View();
        }

        public ActionResult GetPtypeShow()
        {
            // The session's "现付" value selects ZD_Type01 '11' and "月结" selects '1', each ordered
            // by ShunXu.
            string UserZD_Type = Session["UserZD_Type"].ToString();

            JsonResult json = new JsonResult();
            string strSql = "";
            if (UserZD_Type.Equals("现付"))
            {
                strSql = "select * from OM_ZD_Type where ZD_Type01='11' order by ShunXu";
            }
            else if (UserZD_Type.Equals("月结"))
            {
                strSql = "select * from OM_ZD_Type where ZD_Type01='1' order by ShunXu";
            }
            json.Data = new DbHelperSQL(ConnectionString, base.DbLogType).Query(strSql).Tables[0].Json();
            // AllowGet lets the JSON be returned to GET requests.
            json.JsonRequestBehavior = JsonRequestBehavior.AllowGet;

            return json; 
        }
            #endregion

    }

}
