/*
 * Controller actions that create, update and delete web print templates in the oms_webprintstyle
 * table. Each database step opens a new DbHelperSQL with the OMS connection and the current user
 * id. Each step builds its SQL by joining literal fragments with caller values passed through
 * EscapeSqlText. Each result is a JSON-serialized WLTReturnCon value whose code is 0 on success
 * and 1 otherwise. Updating first tries a cheaper statement whose scalar result decides whether a
 * fuller write is needed.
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
                // With a StyleID, the name and bill type statement runs through GetSingle and its
                // scalar is converted to int. A positive value returns code 0 at once, so the
                // second update below is skipped.
                DbHelperSQL db = new DbHelperSQL(OMS4WLT.ConnOMS(), CurrentUserID());
                string[] list = new string[7];
                list[0] = "UPDATE   oms_webprintstyle  SET StyleName=N'";
                // Every caller value goes through EscapeSqlText before it is placed between the
                // quote fragments.
                list[1] = EscapeSqlText(StyleName);
                list[2] = "',BillType='";
                list[3] = EscapeSqlText(BillType);
                list[4] = "' WHERE ID='";
                list[5] = EscapeSqlText(StyleID);
                list[6] = "' ";
                string strSQL1 = string.Concat(list);
                int myint = Convert.ToInt32(db.GetSingle(strSQL1).ToString());

                if (myint > 0)
                {
                    return JsonConvert.SerializeObject(WLTReturnCon.getValue(0, "更新成功"));
                }
                else
                {
                    // This branch runs only when the first statement reported zero. It rewrites
                    // StyleName and StyleJson and stamps UpdateTime, but leaves BillType as it
                    // was.
                    DbHelperSQL db1 = new DbHelperSQL(OMS4WLT.ConnOMS(), CurrentUserID());
                    string[] list1 = new string[9];
                    list1[0] = "UPDATE  oms_webprintstyle  SET StyleName=N'";
                    list1[1] = EscapeSqlText(StyleName);
                    list1[2] = "',StyleJson='";
                    list1[3] = EscapeSqlText(StyleJson);
                    list1[4] = "', UpdateTime='";
                    // Converting a DateTime with Convert.ToDateTime keeps the same value. The
                    // format gives server local time with a four-digit year and a 24-hour clock.
                    list1[5] = Convert.ToDateTime(DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss");
                    list1[6] = "' WHERE ID='";
                    list1[7] = EscapeSqlText(StyleID);
                    list1[8] = "' ";
                    string strSQL = string.Concat(list1);

                    // r is the affected-row count, so an unknown ID gives 0 and maps to code 1.
                    int r = db1.ExecuteSqlNoQuery(strSQL);
                    return JsonConvert.SerializeObject(WLTReturnCon.getValue((r > 0 ? 0 : 1), (r > 0 ? "更新成功" : "更新失败")));
                }
            }
            else
            {
                // Without a StyleID the statement has no WHERE clause, so it applies to every row
                // of the table.
                DbHelperSQL db = new DbHelperSQL(OMS4WLT.ConnOMS(), CurrentUserID());
                string[] list2 = new string[5];
                list2[0] = "UPDATE   oms_webprintstyle  SET StyleName=N'";
                list2[1] = EscapeSqlText(StyleName);
                list2[2] = "',BillType='";
                list2[3] = EscapeSqlText(BillType);
                list2[4] = "' ";
                string strSQL1 = string.Concat(list2);
                int myint = Convert.ToInt32(db.GetSingle(strSQL1).ToString());

                if (myint > 0)
                {
                    return JsonConvert.SerializeObject(WLTReturnCon.getValue(0, "更新成功"));
                }
                else
                {
                    DbHelperSQL db1 = new DbHelperSQL(OMS4WLT.ConnOMS(), CurrentUserID());
                    string[] list3 = new string[15];
                    // INSERT ... SELECT ... FROM oms_webprintstyle yields the literal values once
                    // per row already in the table.
                    list3[0] = "INSERT INTO oms_webprintstyle(StyleName, StyleJson,BillType,UpdateTime) SELECT N'";
                    // An empty format string gives the default GUID form: 32 hex digits in
                    // hyphenated groups, 36 characters.
                    list3[1] = Guid.NewGuid().ToString("");
                    list3[2] = "','";
                    list3[3] = EscapeSqlText(StyleName);
                    list3[4] = "','";
                    list3[5] = EscapeSqlText(BillType);
                    list3[6] = "','";
                    list3[7] = EscapeSqlText(StyleJson);
                    list3[8] = "','";
                    list3[9] = EscapeSqlText(CurrentUserName);
                    list3[10] = "','";
                    list3[11] = Convert.ToDateTime(DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss");
                    list3[12] = "','";
                    list3[13] = Convert.ToDateTime(DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss");
                    list3[14] = "' FROM oms_webprintstyle";
                    string strSQL = string.Concat(list3);
                    int r = db1.ExecuteSqlNoQuery(strSQL);

                    // After the insert, a query is built from the escaped BillType. Only when it
                    // returns exactly one row does a follow-up statement run, built from a value
                    // in that row. Its outcome does not change the returned result, which depends
                    // only on r.
                    DataTable dt = new DbHelperSQL(OMS4WLT.ConnOMS(), CurrentUserID()).GetDataTable(string.Concat("", EscapeSqlText(BillType), ""));
                    if (dt.Rows.Count == 1)
                    {
                        new DbHelperSQL(OMS4WLT.ConnOMS(), CurrentUserID()).ExecuteSqlNoQuery(string.Concat("", dt.Rows[0][""].ToString(), "' "));
                    }
                    return JsonConvert.SerializeObject(WLTReturnCon.getValue((r > 0 ? 0 : 1), (r > 0 ? "保存成功" : "保存失败")));
                }
            }

        }

        /// <summary>
        /// 删除打印模板
        /// </summary>
        public string RemoveWebPrintStyle(string StyleID)
        {
            // IsDefault='False' limits deletion to non-default templates, so a default template's
            // ID deletes nothing.
            DbHelperSQL db = new DbHelperSQL(OMS4WLT.ConnOMS(), CurrentUserID());
            string[] list = new string[3];
            list[0] = "DELETE FROM  oms_webprintstyle  WHERE IsDefault='False' AND ID='";
            list[1] = EscapeSqlText(StyleID);
            list[2] = "' ";
            string strSQL = string.Concat(list);
            int myint = db.ExecuteSqlNoQuery(strSQL);

            // The same non-default row is read again after the delete. The follow-up statement
            // runs only when exactly one row comes back.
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
            // A positive delete count gives code 0. Zero, such as for a default template or an
            // unknown ID, gives code 1 with the message that the style is in use and cannot be
            // deleted.
            return JsonConvert.SerializeObject(WLTReturnCon.getValue((myint > 0 ? 0 : 1), (myint > 0 ? "删除成功" : "删除失败，该样式正在被使用，无法被删除")));
        }
        #endregion
    }
}
