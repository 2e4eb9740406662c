/*
 * Applies one setting value across a user's limit groups. It reads the value and a user id from
 * the request and runs one dated statement right away. It then builds a single SQL batch string:
 * one statement per qualifying lookup row, then fixed per-user statements whose form depends on
 * two scalar queries. The batch is executed once at the end, and its affected-row count decides
 * the JSON reply. Any exception is returned as its message.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.Mvc;
using DBUtility;
using Model;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        public ActionResult FastSetAllUserLimitGroup()
        {
            try
            {
                string userid = "";
                string sqlText = "";
                string setValue = "";
                if (!string.IsNullOrEmpty(Request[""]))
                {
                    // setValue stays empty unless this request parameter is present; it is
                    // appended after each collected column name below.
                    setValue = Request[""] == "" ? "" : "";
                }
                if (!string.IsNullOrEmpty(Request["userid"]))
                {
                    // Quotes are doubled because userid is concatenated straight into the SQL text
                    // of every statement that follows.
                    userid = Request["userid"].Replace("'", "''");
                    DateTime datetime;
                    DbHelperSQL wh = new DbHelperSQL(AgentAdminConn, LoginUser);
                    string[] strArry = new string[7];
                    strArry[0] = "";
                    strArry[1] = userid;
                    strArry[2] = "";
                    datetime = DateTime.Now;
                    // Today's date, formatted yyyy-MM-dd, is embedded in this first statement,
                    // which runs by itself before the batch is built.
                    strArry[3] = datetime.ToString("yyyy-MM-dd");
                    strArry[4] = "";
                    strArry[5] = userid;
                    strArry[6] = "";
                    wh.ExecuteSql(string.Concat(strArry));
                    DataTable dt = new DbHelperSQL(AgentAdminConn, LoginUser).Query("").Tables[0];
                    foreach (DataRow dr in dt.Rows)
                    {
                        DataTable dtm = new DbHelperSQL(AgentAdminConn, LoginUser).Query(string.Concat("", dr["skillscommonid"].ToString(), "")).Tables[0];
                        List<string> names = new List<string>();
                        foreach (DataColumn col in dtm.Columns)
                        {
                            // Only columns whose first-row value matches the tested string are
                            // collected; if the query returns no rows, Rows[0] throws and the
                            // catch returns that message.
                            if (dtm.Rows[0][col.ColumnName].ToString() == "")
                            {
                                // Substring(1, Length - 1) drops the first character of the column
                                // name, so a column named xAbc contributes Abc, then the
                                // separator, then setValue.
                                names.Add(string.Concat(col.ColumnName.ToString().Substring(1, col.ColumnName.ToString().Length - 1), "", setValue));
                            }
                        }
                        if (names.Count > 0)
                        {
                            string[] argsr = new string[10];
                            argsr[0] = sqlText;
                            argsr[1] = "";
                            argsr[2] = string.Join(",", names);
                            argsr[3] = "";
                            datetime = DateTime.Now;
                            argsr[4] = datetime.ToString("yyyy-MM-dd");
                            argsr[5] = "";
                            argsr[6] = userid;
                            argsr[7] = "";
                            argsr[8] = dr["skillscommonid"].ToString();
                            argsr[9] = "";
                            // Each row with at least one qualifying column appends one statement,
                            // keyed by that row's skillscommonid, so the batch holds at most one
                            // statement per lookup row.
                            sqlText = string.Concat(argsr);
                        }
                    }
                    datetime = DateTime.Now;
                    sqlText = sqlText + string.Format("", datetime.ToString("yyyy-MM-dd"), userid);
                    using (DbContext db = new DbContext(DB_ConnStringHelper.GetConnString(), LoginUser))
                    {
                        string dbName = string.Empty;
                        string sqlCheck = string.Format("", new object[0]);
                        int? commandTimeout = null;
                        // The scalar result only chooses which per-user statement is appended;
                        // both forms take just userid.
                        if (db.ExecuteSingle<string>(dbName, sqlCheck, null, null, commandTimeout, CommandType.Text) == "")
                        {
                            sqlText = sqlText + string.Format("", userid);
                        }
                        else
                        {
                            sqlText = sqlText + string.Format("", userid);
                        }
                        int dbIndex = 0;
                        string sqlCount = string.Format("", new object[0]);
                        commandTimeout = null;
                        // An extra statement with today's date and userid is added only when the
                        // count query returns zero.
                        if (db.ExecuteSingle<int>(dbIndex, sqlCount, null, null, commandTimeout, CommandType.Text) == 0)
                        {
                            string[] argsl = new string[6];
                            argsl[0] = sqlText;
                            argsl[1] = "";
                            datetime = DateTime.Now;
                            argsl[2] = datetime.ToString("yyyy-MM-dd");
                            argsl[3] = "";
                            argsl[4] = userid;
                            argsl[5] = "";
                            sqlText = string.Concat(argsl);
                        }
                    }
                    // The whole batch runs in one call; a positive affected-row total returns the
                    // success message ("modified successfully"), otherwise the failure message.
                    if (new DbHelperSQL(AgentAdminConn, LoginUser).ExecuteSql(sqlText) > 0)
                    {
                        return Json("修改成功");
                    }
                    return Json("修改失败");
                }
                // Reached only when userid is missing or empty, in which case nothing is executed.
                return Json("");
            }
            catch (System.Exception ex)
            {
                return Json(ex.Message);
            }
        }
    }
}
