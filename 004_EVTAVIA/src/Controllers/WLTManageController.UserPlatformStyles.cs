/*
 * Saves, deletes, reads and restores rows of the UserPlatformStyle table and its child table
 * UserPlatformStyleOfUser, by building SQL text and running it through SqlHelper on the
 * SqlConnectionOfStringWLT connection. Each value taken from the request passes through SqlText
 * before it is concatenated into a statement. The action methods, apart from
 * GetSystemUserPlatformStyle, return a WebResResult as JSON that starts as Fail, becomes Success
 * only when the database reports affected rows, and carries any exception message instead of
 * throwing. Saving either updates an existing style or inserts a new one, chosen by StyleType, and
 * then rewrites the style's child rows from a JSON list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Data;
using Newtonsoft.Json;
using static EVTAVIA.Common;
using DBUtility;
using static EVTAVIA.Controllers.RALMEVELManageController;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController:BaseController
    {
        #region 保存用户平台样式
        public string SubmitUserPlatformStyle(UserPaltformStyle userPaltform)
        {
            WebResResult webResResult = new WebResResult();
            webResResult.state = ResultState.Fail;
            try
            {
                if (userPaltform != null)
                {
                    // A null StyleName makes Trim throw; the catch block then returns that
                    // exception's message.
                    userPaltform.StyleName = userPaltform.StyleName.Trim();
                    if (!string.IsNullOrWhiteSpace(userPaltform.StyleName))
                    {
                        string sql = "SELECT COUNT(1) FROM [dbo].[UserPlatformStyle] WHERE StyleName='" + SqlText(userPaltform.StyleName) + "'";
                        // For "frontline" the style's own row is excluded from the duplicate
                        // count, so saving an existing style under its current name is not
                        // rejected.
                        if (userPaltform.StyleType == "frontline")
                        {
                            sql = sql + " AND StyleID<>'" + SqlText(userPaltform.StyleID) + "'";
                        }
                        string msg = "";
                        // Any other row with the same name stops the save with the message that
                        // the style name already exists.
                        if ((int)SqlHelper.ExecuteScalar(SqlConnectionOfStringWLT, CommandType.Text, sql) > 0)
                        {
                            webResResult.resMsg = @"样式名称已存在";
                            return DicToJson.ObjectToJson(webResResult);
                        }
                        if (userPaltform.StyleType == "frontline")
                        {
                            // Edits are batched into msg and run together at the end: rename and
                            // set state, stamp UpdateTime, then delete every child row so the list
                            // below replaces them entirely.
                            msg = msg + string.Format("UPDATE [dbo].[UserPlatformStyle] SET StyleName='{0}',StyleState='{2}' WHERE StyleID='{1}';", SqlText(userPaltform.StyleName), SqlText(userPaltform.StyleID), SqlText(userPaltform.StyleState));
                            msg = msg + string.Format("UPDATE [dbo].[UserPlatformStyle] SET UpdateTime='{1}' WHERE StyleID='{0}';", SqlText(userPaltform.StyleID), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                            msg = msg + string.Format("DELETE FROM [dbo].[UserPlatformStyleOfUser] WHERE StyleID='{0}';", SqlText(userPaltform.StyleID));
                            List<UserPlatformStyleOfUser> userPlatformStyleOfUserList = JsonConvert.DeserializeObject<List<UserPlatformStyleOfUser>>(userPaltform.UserPlatformStyleOfUser); //解析Json
                            foreach (UserPlatformStyleOfUser userPlatformStyleOfUser in userPlatformStyleOfUserList)
                            {
                                if (!string.IsNullOrWhiteSpace(userPlatformStyleOfUser.StyleName))
                                {
                                    // Entries with a blank StyleName are skipped; each remaining
                                    // entry gets an insert followed by a StyleState update on the
                                    // row just inserted.
                                    msg = msg + string.Format("INSERT INTO [dbo].[UserPlatformStyleOfUser]([StyleID],[IsCanRedact],[StyleName]) VALUES ('{0}','{1}','{2}');", SqlText(userPaltform.StyleID), SqlText(userPlatformStyleOfUser.IsCanRedact), SqlText(userPlatformStyleOfUser.StyleName));
                                    // Only the exact string "1" sets StyleState to 1; "0", "true"
                                    // or null all give 0.
                                    if (userPlatformStyleOfUser.IsCanRedact == "1")
                                    {
                                        msg = msg + string.Format("UPDATE [dbo].[UserPlatformStyleOfUser] SET StyleState=1 WHERE StyleID = '{0}' and StyleName='{1}';", SqlText(userPaltform.StyleID), SqlText(userPlatformStyleOfUser.StyleName));
                                    }
                                    else
                                    {
                                        msg = msg + string.Format("UPDATE [dbo].[UserPlatformStyleOfUser] SET StyleState=0 WHERE StyleID = '{0}' and StyleName='{1}';", SqlText(userPaltform.StyleID), SqlText(userPlatformStyleOfUser.StyleName));
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The parent insert runs on its own call here, before the child rows
                            // are built, because those rows need the StyleID the database assigns
                            // to it.
                            msg = msg + string.Format("INSERT INTO [dbo].[UserPlatformStyle]([StyleName],[StyleState],[CreateUser]) VALUES ('{0}','{1}','{2}');", SqlText(userPaltform.StyleName), SqlText(userPaltform.StyleState), SqlText(LoginUserName));
                            if (SqlHelper.UpdateTransForAffect(CommandType.Text, SqlConnectionOfStringWLT, msg) > 0)
                            {
                                // The name check above found no row with this name, so looking the
                                // new row up by StyleName gives the StyleID just created; the
                                // first row is used.
                                string sqlID = "SELECT StyleID FROM [dbo].[UserPlatformStyle] WHERE StyleName='" + SqlText(userPaltform.StyleName) + "'";
                                DataTable dataTable = SqlHelper.Query(SqlConnectionOfStringWLT, CommandType.Text, sqlID).Tables[0];
                                if (dataTable.Rows.Count > 0)
                                {
                                    string styleID = dataTable.Rows[0]["StyleID"].ToString();
                                    // msg is cleared so the parent insert is not sent again by the
                                    // final call below.
                                    msg = "";
                                    List<UserPlatformStyleOfUser> userPlatformStyleOfUserList = JsonConvert.DeserializeObject<List<UserPlatformStyleOfUser>>(userPaltform.UserPlatformStyleOfUser); //解析Json
                                    foreach (UserPlatformStyleOfUser userPlatformStyleOfUser in userPlatformStyleOfUserList)
                                    {
                                        if (!string.IsNullOrWhiteSpace(userPlatformStyleOfUser.StyleName))
                                        {
                                            // styleID comes from the database read rather than the
                                            // request and is inserted as is.
                                            msg = msg + string.Format("INSERT INTO [dbo].[UserPlatformStyleOfUser]([StyleID],[IsCanRedact],[StyleName]) VALUES ('{0}','{1}','{2}');", styleID, SqlText(userPlatformStyleOfUser.IsCanRedact), SqlText(userPlatformStyleOfUser.StyleName));
                                            if (userPlatformStyleOfUser.IsCanRedact == "1")
                                            {
                                                msg = msg + string.Format("UPDATE [dbo].[UserPlatformStyleOfUser] SET StyleState=1 WHERE StyleID = '{0}' and StyleName='{1}';", styleID, SqlText(userPlatformStyleOfUser.StyleName));
                                            }
                                            else
                                            {
                                                msg = msg + string.Format("UPDATE [dbo].[UserPlatformStyleOfUser] SET StyleState=0 WHERE StyleID = '{0}' and StyleName='{1}';", styleID, SqlText(userPlatformStyleOfUser.StyleName));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // In the insert branch msg is empty when the list held no entry with a
                        // non-blank StyleName; success is then reported without a second database
                        // call. Example: a new style with "[]" inserts only the parent row and
                        // returns success.
                        if (msg == "" || SqlHelper.UpdateTransForAffect(CommandType.Text, SqlConnectionOfStringWLT, msg) > 0)
                        {
                            webResResult.state = ResultState.Success;
                            webResResult.resMsg = "保存成功";
                        }
                    }
                    else
                    {
                        // The name was empty or only whitespace once trimmed.
                        webResResult.resMsg = "样式名称不能为空";
                    }

                }
                // A null argument reaches here with state Fail and no message.
                return DicToJson.ObjectToJson(webResResult);
            }
            catch (Exception ex)
            {
                webResResult.resMsg = ex.Message;
                return DicToJson.ObjectToJson(webResResult);
            }
        }
        #endregion

        #region 删除用户平台样式
        public string DeletedUserPlatformStyle(string styleID)
        {
            WebResResult webResResult = new WebResResult();
            webResResult.state = ResultState.Fail;
            try
            {
                if (!string.IsNullOrWhiteSpace(styleID))
                { 
                    // The styleID argument is compared with the StyleName column, and only
                    // UserPlatformStyle is targeted; child rows in UserPlatformStyleOfUser are not
                    // touched by this statement.
                    string sql = "DELETE FROM [dbo].[UserPlatformStyle] WHERE StyleName = '"+ SqlText(styleID) + "'";
                    if (SqlHelper.UpdateTransForAffect(CommandType.Text, SqlConnectionOfStringWLT, sql) > 0)
                    {
                        webResResult.state = ResultState.Success;
                        webResResult.resMsg = "ok";
                    }
                    else 
                    {
                        // Zero rows deleted and a blank argument both return the same "server
                        // busy, please retry" message.
                        webResResult.resMsg = "服务器繁忙，请重试。";
                    }
                }
                else
                {
                    webResResult.resMsg = "服务器繁忙，请重试。";
                }
                return DicToJson.ObjectToJson(webResResult);
            }
            catch (Exception ex)
            {
                webResResult.resMsg = ex.Message;
                return DicToJson.ObjectToJson(webResResult);
            }
        }
        #endregion

        #region 获取系统默认用户平台权限
        /// <summary>
        /// Returns the rows named "systembackstage" as serialized DataTable JSON, not wrapped in
        /// WebResResult, and has no catch, so database errors propagate to the caller.
        /// </summary>
        public string GetSystemUserPlatformStyle() {
            string sql = "SELECT * FROM [UserPlatformStyle] WHERE StyleName='systembackstage'";
            DataTable dataTable = SqlHelper.Query(SqlConnectionOfStringWLT, CommandType.Text, sql).Tables[0];
            return DicToJson.ObjectToJson(dataTable);
          }
        #endregion

        #region 执行恢复系统默认用户平台样式
        public string HandlerRestoreSystemUserPlatform(string styleID,string oldStyleID)
        {
            WebResResult webResResult = new WebResResult();
            webResResult.state = ResultState.Fail;
            try
            {
                // The row for styleID supplies the name whose rows will be activated.
                string sqlID = "SELECT * FROM [UserPlatformStyle] WHERE StyleID='" + SqlText(styleID) + "'";
                DataTable dataTable = SqlHelper.Query(SqlConnectionOfStringWLT, CommandType.Text, sqlID).Tables[0];
                if (dataTable.Rows.Count > 0)
                {
                    // Despite the variable name, this holds the style's StyleName.
                    string StyleIDSQL =dataTable.Rows[0]["StyleName"].ToString();
                    // Two statements in one batch: every row sharing that name gets StyleState 1,
                    // then the oldStyleID row gets 0. Because the second runs last, if oldStyleID
                    // shares the name it still ends at 0.
                    string[] StyleIDSQLList = new string[] { "UPDATE [dbo].[UserPlatformStyle] SET StyleState=1 WHERE StyleName='",SqlText(StyleIDSQL),"' ;UPDATE [dbo].[UserPlatformStyle] SET StyleState=0 WHERE StyleID='",SqlText(oldStyleID),"'"};
                    sqlID = string.Concat( StyleIDSQLList);
                    // Success needs at least one affected row across both statements.
                    if (SqlHelper.UpdateTransForAffect(CommandType.Text, SqlConnectionOfStringWLT, sqlID) > 0)
                    {
                        webResResult.state = ResultState.Success;
                        webResResult.resMsg = "ok";
                    }
                    else
                    {
                        webResResult.resMsg = "是否服务器问题,请重试。";
                    }
                }
                else
                {
                    // No row matched styleID, so nothing is changed and a "request parameter
                    // error" message is returned.
                    webResResult.resMsg = "请求参数错误,请重试。";
                }
                return DicToJson.ObjectToJson(webResResult);
            }
            catch (Exception ex)
            {
                webResResult.resMsg = ex.Message;
                return DicToJson.ObjectToJson(webResResult);
            }
        }
        #endregion
    }
}
