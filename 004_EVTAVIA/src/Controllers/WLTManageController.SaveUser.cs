/*
 * Handles a posted form that either registers a new wltUser row or edits an existing one, as
 * chosen by the saveOrEdit field. Text inputs are passed through SqlEscape and then spliced into
 * SQL text. Separate queries first reject a duplicate user name or phone number. The insert or
 * update, plus any wltUserSpread and wltUserRight rows, is then built up as one batch string and
 * sent in a single ExecuteSql call, whose affected-row count picks the reply text.
 */
using System;
using System.Data;
using System.Web.Mvc;
using DBUtility;
using Newtonsoft.Json;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        #region 用户

        /// <summary>
        /// Returns plain text content in every path, including the duplicate checks, the success
        /// and failure replies, and the exception text from the catch block.
        /// </summary>
        public ActionResult NewOrUpdateUser()
        {
            // Any exception thrown below, such as a short zoneId or a missing user row, ends in
            // the catch block rather than leaving this action.
            try
            {
                // A missing form field gives null, and SqlEscape passes null through, so that
                // value adds nothing when it is concatenated into the SQL.
                string saveOrEdit = SqlEscape(Request.Form["saveOrEdit"]);
                string userName = SqlEscape(Request.Form["userName"]);
                string password = SqlEscape(Request.Form["password"]);
                string telNumber = SqlEscape(Request.Form["telNumber"]);
                string address = SqlEscape(Request.Form["address"]);
                string zoneId = SqlEscape(Request.Form["zoneId"]);
                string userId = SqlEscape(Request.Form["userId"]);
                // From here the Request indexer is used instead of Request.Form, so these values
                // may also come from the query string or cookies.
                string sexId = SqlEscape(Request["sexId"]);
                string spreadCode = SqlEscape(Request["spreadCode"]);
                string postCode = SqlEscape(Request["postCode"]);
                string birthday = SqlEscape(Request["birthday"]);
                string realName = SqlEscape(Request["realName"]);
                string idType = SqlEscape(Request["idType"]);
                string idNum = SqlEscape(Request["idNum"]);
                string phoneNum = SqlEscape(Request["phoneNum"]);
                string wltVTela = SqlEscape(Request["wltVTela"]);
                string wltVTelb = SqlEscape(Request["wltVTelb"]);
                // Stays empty when no wltid is posted, so the wltid column is then written as an
                // empty string.
                string wltIdList = "";
                string openId = SqlEscape(Request["openId"]);
                string picUrl = SqlEscape(Request["picUrl"]);
                string headImg = SqlEscape(Request["headImg"]);
                string bindType = SqlEscape(Request["bindType"]);
                string sql = "";
                string wltulevel = SqlEscape(Request["wltulevel"]);
                string wlttype = SqlEscape(Request["wlttype"]);

                // Read without SqlEscape because it is parsed as JSON first, and the joined result
                // is escaped afterwards.
                string wltIds = Request["wltid"];
                if (!string.IsNullOrEmpty(wltIds))
                {
                    // Expected to be a JSON array: ["3","5","9"] is joined into "3,5,9".
                    dynamic idArray = JsonConvert.DeserializeObject(wltIds);
                    for (int index = 0; index < idArray.Count; index++)
                    {
                        // The comma is left off only after the last element, so there is no
                        // trailing separator, and an empty array leaves the list as "".
                        if (index == idArray.Count - 1)
                        {
                            wltIdList = (string)(wltIdList + idArray[index]);
                        }
                        else
                        {
                            wltIdList = (string)(wltIdList + idArray[index] + ",");
                        }
                    }
                    wltIdList = SqlEscape(wltIdList);
                }

                string levelName = SqlEscape(Request["levelname"]);
                string wltTuijian = SqlEscape(Request["wltTuijian"]);

                // Any other saveOrEdit value, including a missing one, takes the edit branch.
                if (saveOrEdit == "save")
                {
                    // Each duplicate check is its own query run before the batch, so a duplicate
                    // returns early and nothing is written.
                    if (GetDbHelper().Query("select userName from wltUser where userName ='" + userName + "'").Tables[0].Rows.Count > 0)
                    {
                        return Content("账户已经存在");
                    }
                    if (GetDbHelper().Query("select telNumber from wltUser where telNumber ='" + telNumber + "'").Tables[0].Rows.Count > 0)
                    {
                        return Content("手机号码已经存在");
                    }

                    // A new user always gets a fresh GUID, and any posted userId is ignored on
                    // this path.
                    userId = Guid.NewGuid().ToString();
                    // Both parts must be non-empty to be stored, as "a|b". If either is empty, the
                    // column gets "".
                    string wltVTel = (string.IsNullOrEmpty(wltVTela) || string.IsNullOrEmpty(wltVTelb)) ? "" : wltVTela + "|" + wltVTelb;
                    // zoneId must hold at least two comma-separated parts, with "P,C" giving
                    // province P and city C. With fewer parts, the index throws. State is written
                    // unquoted as 1 and userType quoted as '0'.
                    sql = string.Concat(new string[] {
                        sql,
                        "insert into wltUser(state,userName,id,telNumber,province,city,address,userType,createTime,password,spreadCode,sexId,postCode,birthday,idNum,phoneNum,realName,idType,headImg,bindType,openId,picUrl,wltVTel,wltid,levelName,wltTuijian,wltulevel,wlttype) values(",
                        "1", ",'",
                        userName, "','",
                        userId, "','",
                        telNumber, "','",
                        zoneId.Split(',')[0], "','",
                        zoneId.Split(',')[1], "','",
                        address, "','",
                        "0", "','",
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "','",
                        password, "','",
                        spreadCode, "','",
                        sexId, "','",
                        postCode, "','",
                        birthday, "','",
                        idNum, "','",
                        phoneNum, "','",
                        realName, "','",
                        idType, "','",
                        headImg, "','",
                        bindType, "','",
                        openId, "','",
                        picUrl, "','",
                        wltVTel, "','",
                        wltIdList, "','",
                        levelName, "','",
                        wltTuijian, "','",
                        wltulevel, "','",
                        wlttype, "')"
                    });

                    // The spread row goes into the same batch and uses the same new userId.
                    if (!string.IsNullOrEmpty(spreadCode))
                    {
                        sql = string.Concat(new string[] {
                            sql,
                            " insert into wltUserSpread(userId,createTime,spreadCode) values('",
                            userId, "','",
                            DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "','",
                            spreadCode, "')"
                        });
                    }

                    // Only the first config row is read. With no row at all, no rights are
                    // granted.
                    DataTable configTable = GetDbHelper().Query("select top 1 autoGrant from wltConfig").Tables[0];
                    if (configTable.Rows.Count > 0)
                    {
                        // When autoGrant is "1", seven wltUserRight rows with codes 01 to 07 are
                        // added for the new user.
                        if (configTable.Rows[0]["autoGrant"].ToString() == "1")
                        {
                            sql = sql + " insert into wltUserRight(rightCode,userId) values('01','" + userId + "')";
                            sql = sql + " insert into wltUserRight(rightCode,userId) values('02','" + userId + "')";
                            sql = sql + " insert into wltUserRight(rightCode,userId) values('03','" + userId + "')";
                            sql = sql + " insert into wltUserRight(rightCode,userId) values('04','" + userId + "')";
                            sql = sql + " insert into wltUserRight(rightCode,userId) values('05','" + userId + "')";
                            sql = sql + " insert into wltUserRight(rightCode,userId) values('06','" + userId + "')";
                            sql = sql + " insert into wltUserRight(rightCode,userId) values('07','" + userId + "')";
                        }
                    }
                }
                else
                {
                    // The id<>userId condition keeps the user's own row from counting as a
                    // duplicate of itself.
                    if (GetDbHelper().Query("select userName from wltUser where userName ='" + userName + "' and id<>'" + userId + "'").Tables[0].Rows.Count > 0)
                    {
                        return Content("账户已经存在");
                    }
                    if (GetDbHelper().Query("select telNumber from wltUser where telNumber ='" + telNumber + "' and id<>'" + userId + "'").Tables[0].Rows.Count > 0)
                    {
                        return Content("手机号码已经存在");
                    }

                    string wltVTel = (string.IsNullOrEmpty(wltVTela) || string.IsNullOrEmpty(wltVTelb)) ? "" : wltVTela + "|" + wltVTelb;
                    // The WHERE clause matches the posted userId, and id is set to that same
                    // value. userName, state, userType and createTime are left unchanged.
                    sql = string.Concat(new string[] {
                        sql,
                        " update wltUser set id='", userId,
                        "',telNumber='", telNumber,
                        "',province='", zoneId.Split(',')[0],
                        "',city='", zoneId.Split(',')[1],
                        "',address='", address,
                        "',password='", password,
                        "',updateTime='", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        "',spreadCode='", spreadCode,
                        "',sexId='", sexId,
                        "',postCode='", postCode,
                        "',birthday='", birthday,
                        "',idNum='", idNum,
                        "',phoneNum='", phoneNum,
                        "',realName='", realName,
                        "',idType='", idType,
                        "',headImg='", headImg,
                        "',bindType='", bindType,
                        "',openId='", openId,
                        "',picUrl='", picUrl,
                        "',wltVTel='", wltVTel,
                        "',wltid='", wltIdList,
                        "',levelName='", levelName,
                        "',wltTuijian='", wltTuijian,
                        "',wltulevel='", wltulevel,
                        "',wlttype='", wlttype,
                        "' where id='", userId, "'"
                    });

                    // Rows[0] assumes the id exists. If it does not, the index throws and the
                    // catch block returns that text.
                    DataTable userTable = GetDbHelper().Query("select userType from wltUser where id='" + userId + "'").Tables[0];
                    if (userTable.Rows[0]["userType"].ToString() == "2")
                    {
                        // Only a userType of "2" with a non-empty spreadCode replaces the spread
                        // rows. The delete is placed before the insert in the batch, so one row
                        // remains.
                        if (!string.IsNullOrEmpty(spreadCode))
                        {
                            sql = sql + " delete from wltUserSpread where userId='" + userId + "'";
                            sql = string.Concat(new string[] {
                                sql,
                                " insert into wltUserSpread(userId,createTime,spreadCode) values('",
                                userId, "','",
                                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "','",
                                spreadCode, "')"
                            });
                        }
                    }
                }

                // The whole batch runs in one call. A positive count picks the success reply, and
                // zero falls through to the failure replies.
                if (GetDbHelper().ExecuteSql(sql) > 0)
                {
                    if (saveOrEdit == "save")
                    {
                        return Content("注册成功");
                    }
                    return Content("修改成功");
                }
                if (saveOrEdit == "add")
                {
                    return Content("注册失败");
                }
                return Content("修改失败");
            }
            catch (Exception ex)
            {
                // The full exception text, including the stack trace, becomes the response body.
                return Content(ex.ToString());
            }
        }

        private static string SqlEscape(string value)
        {
            // Doubles each single quote, so O'Brien becomes O''Brien, which ends up inside the
            // quoted SQL literals as the original text.
            return value == null ? null : value.Replace("'", "''");
        }

        #endregion
    }
}
