/*
 * Saves and deletes web print templates held in the oms_webprintstyle table, and answers each call
 * with a JSON string built from WLTReturnCon.getValue with a numeric code and a message. A save
 * with a StyleID updates that row, and a save without one inserts a new row. Both save paths first
 * count rows that already have the same StyleName and BillType, and only write when that count is
 * zero. Each database step creates its own DbHelperSQL on the OMS connection with the current user
 * ID, so the steps share no connection state.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using DBUtility;
using Model;
using BLL;
using Newtonsoft.Json;
using Microsoft.VisualBasic;
using Newtonsoft.Json.Linq;
using System.Data;
using System.Web.UI;
using System.Data.SqlClient;
using static EVTAVIA.Common;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        #region 自定义模板
        /// <summary>
        /// 保存/更新打印模板
        /// </summary>
        public string UpdateWebPrintStyle(string StyleID, string BillType, string StyleName, string StyleJson)
        {
            //修改
            if (!string.IsNullOrEmpty(StyleID))
            {
                // The ID<>@StyleID filter leaves the row being edited out of the count, so saving
                // a template under its current name and bill type does not clash with itself.
                DbHelperSQL db = new DbHelperSQL(OMS4WLT.ConnOMS(), CurrentUserID());
                string strSQL1 = "SELECT COUNT(1) FROM oms_webprintstyle WHERE StyleName=@StyleName AND BillType=@BillType AND ID<>@StyleID";
                int myint = Convert.ToInt32(db.GetSingle(strSQL1, new[] { "@StyleName", "@BillType", "@StyleID" }, new object[] { StyleName, BillType, StyleID }));

                if (myint > 0)
                {
                    return JsonConvert.SerializeObject(WLTReturnCon.getValue(0, "更新成功"));
                }
                else
                {
                    DbHelperSQL db1 = new DbHelperSQL(OMS4WLT.ConnOMS(), CurrentUserID());
                    // The UPDATE is assembled from nine pieces; pieces 1, 3 and 7 are the caller's
                    // values passed through EscapeSqlText, and the rest are fixed SQL text.
                    string[] list1 = new string[9];
                    // The N prefix makes StyleName a Unicode literal, which StyleJson does not
                    // get.
                    list1[0] = "UPDATE  oms_webprintstyle  SET StyleName=N'";
                    list1[1] = EscapeSqlText(StyleName);
                    list1[2] = "',StyleJson='";
                    list1[3] = EscapeSqlText(StyleJson);
                    list1[4] = "', UpdateTime='";
                    // The timestamp is written as yyyy-MM-dd HH:mm:ss inside the quoted literal.
                    list1[5] = Convert.ToDateTime(DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss");
                    list1[6] = "' WHERE ID='";
                    list1[7] = EscapeSqlText(StyleID);
                    list1[8] = "' ";
                    string strSQL = string.Concat(list1);

                    int r = db1.ExecuteSqlNoQuery(strSQL);
                    // A positive affected-row count gives code 0 with the update-success message,
                    // and zero rows (for example, no row with that ID) gives code 1.
                    return JsonConvert.SerializeObject(WLTReturnCon.getValue((r > 0 ? 0 : 1), (r > 0 ? "更新成功" : "更新失败")));
                }
            }
            else
            {
                DbHelperSQL db = new DbHelperSQL(OMS4WLT.ConnOMS(), CurrentUserID());
                // No ID exists yet on the insert path, so any row with the same name and bill type
                // counts.
                string strSQL1 = "SELECT COUNT(1) FROM oms_webprintstyle WHERE StyleName=@StyleName AND BillType=@BillType";
                int myint = Convert.ToInt32(db.GetSingle(strSQL1, new[] { "@StyleName", "@BillType" }, new object[] { StyleName, BillType }));

                if (myint > 0)
                {
                    return JsonConvert.SerializeObject(WLTReturnCon.getValue(0, "更新成功"));
                }
                else
                {
                    DbHelperSQL db1 = new DbHelperSQL(OMS4WLT.ConnOMS(), CurrentUserID());
                    string strSQL = "INSERT INTO oms_webprintstyle(ID, StyleName, BillType, StyleJson, UpdateTime) VALUES(@ID, @StyleName, @BillType, @StyleJson, @UpdateTime)";
                    // The new row gets a freshly generated GUID string as its ID, and its other
                    // values go in as parameters.
                    int r = db1.ExecuteSql(strSQL, new[] { "@ID", "@StyleName", "@BillType", "@StyleJson", "@UpdateTime" },
                        new object[] { Guid.NewGuid().ToString(""), StyleName, BillType, StyleJson, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") });

                    DataTable dt = new DbHelperSQL(OMS4WLT.ConnOMS(), CurrentUserID()).GetDataTable(string.Concat("", EscapeSqlText(BillType), ""));
                    if (dt.Rows.Count == 1)
                    {
                        new DbHelperSQL(OMS4WLT.ConnOMS(), CurrentUserID()).ExecuteSqlNoQuery(string.Concat("", dt.Rows[0][""].ToString(), "' "));
                    }
                    // The result code depends only on the INSERT count r, and not on the
                    // statements that follow it.
                    return JsonConvert.SerializeObject(WLTReturnCon.getValue((r > 0 ? 0 : 1), (r > 0 ? "保存成功" : "保存失败")));
                }
            }

        }

        /// <summary>
        /// 删除打印模板
        /// </summary>
        public string RemoveWebPrintStyle(string StyleID)
        {
            DbHelperSQL db = new DbHelperSQL(OMS4WLT.ConnOMS(), CurrentUserID());
            string[] list = new string[3];
            // The IsDefault='False' condition means a template marked as default is never deleted
            // by this statement.
            list[0] = "DELETE FROM  oms_webprintstyle  WHERE IsDefault='False' AND ID='";
            list[1] = EscapeSqlText(StyleID);
            list[2] = "' ";
            string strSQL = string.Concat(list);
            // myint is 0 when no row has that ID or when the row is a default template.
            int myint = db.ExecuteSqlNoQuery(strSQL);

            DbHelperSQL db1 = new DbHelperSQL(OMS4WLT.ConnOMS(), CurrentUserID());
            string[] list1 = new string[3];
            list1[0] = "select * FROM  oms_webprintstyle WHERE IsDefault='False' AND ID='";
            list1[1] = EscapeSqlText(StyleID);
            list1[2] = "' ";
            var strSQL1 = string.Concat(list1);
            DataTable dt = db1.GetDataTable(strSQL1);
            if (dt.Rows.Count == 1)
            {
                new DbHelperSQL(OMS4WLT.ConnOMS(), CurrentUserID()).ExecuteSqlNoQuery(string.Concat("", dt.Rows[0][""].ToString(), "' "));
            }
            // Code 0 with the delete-success message is returned when at least one row was
            // deleted; otherwise code 1 is returned with the message that the style is in use and
            // cannot be deleted.
            return JsonConvert.SerializeObject(WLTReturnCon.getValue((myint > 0 ? 0 : 1), (myint > 0 ? "删除成功" : "删除失败，该样式正在被使用，无法被删除")));
        }
        #endregion
    }
}
