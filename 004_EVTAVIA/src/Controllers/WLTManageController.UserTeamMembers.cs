/*
 * Three controller actions that return JSON strings: they list users who can be added to a team,
 * add users to a team, and list a team's users. Each action creates a WebResResult, checks its
 * parameters, fills a SQL template through SQLHelper.Sql with escaped input, and runs it through
 * BLLFactory<Base_User>.Instance. It then marks the result as a success or failure and serializes
 * it. The type flag "1" or "2" chooses between company-wide templates and templates scoped to a
 * team. Any exception, including a NullReferenceException from a null string parameter, is caught
 * and its message is returned as a failure.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Data;

using Newtonsoft.Json;

using DBUtility;
using Model;
using BLL;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        #region 用户管理

        /// <summary>
        /// 获取用户团队无关用户信息
        /// </summary>
        /// <returns></returns>
        public string GetUserNoUserTeam(string searchUser, string dialogAddUserForTeamUserType, string teamID)
        {
            #region 初始化返回结果
            // Every branch below only records success or failure on this object; the single return
            // at the end serializes it.
            WebResResult webResResult = WebResResult.CreateInstance();
            #endregion

            try
            {
                # region 获取权限下无关用户

                // A null type flag throws here, and the outer catch turns that into a failure; any
                // value other than "1" or "2" reaches the final else.
                if (dialogAddUserForTeamUserType.Equals("1"))  //加载公司内用户
                {
                    #region 获取公司内用户

                    string whereSqlForSearchUser = "";

                    // The width-converted text is what gets checked and escaped into the filter,
                    // so text that is empty after conversion adds no filter at all.
                    searchUser = StringHelper.ConvertToDBC(searchUser);
                    if (searchUser.Length > 0)
                    {
                        // The pieces join into one AND clause, " And
                        // (uu_name+uu_num+uu_mobilephone Like '%…%' Or uu_nicheng+uu_mobilephone
                        // Like '%…%') ", so the escaped text can match anywhere in either
                        // concatenated column group; strs[0] is always the empty string at this
                        // point.
                        string[] strs = new string[6];
                        strs[0] = whereSqlForSearchUser;
                        strs[1] = " And (uu_name+uu_num+uu_mobilephone Like '%";
                        strs[2] = EscapeSqlText(searchUser);
                        strs[3] = "%' Or uu_nicheng+uu_mobilephone Like '%";
                        strs[4] = EscapeSqlText(searchUser);
                        strs[5] = "%') ";

                        whereSqlForSearchUser = string.Concat(strs);
                    }

                    // With no search text the template receives an empty filter and returns every
                    // candidate user; teamID is not used in this branch.
                    string sql = SQLHelper.Sql(Constant.SearchUserSQLAsTeamForCompany, whereSqlForSearchUser);

                    // The query is paged for the user held in the session, with
                    // Constant.NoTeamUsers as the third argument.
                    DataTable dt = BLLFactory<Base_User>.Instance.GetPagedDT(SessionHelper.GetFromSession<Base_User>(), sql, Constant.NoTeamUsers);

                    // The rows are written into the result with Constant.BELengthMD before success
                    // is marked.
                    JsonHelper.DataTableToJson(webResResult, dt, Constant.BELengthMD);

                    WebResHelper.Success(webResResult);

                    #endregion
                }
                else if (dialogAddUserForTeamUserType.Equals("2")) //加载下属用户
                {
                    // In this branch teamID is required because it is escaped into the team-scoped
                    // template together with the same search filter.
                    if (teamID.Length > 0)
                    {
                        #region

                        string whereSqlForSearchUser = "";

                        searchUser = StringHelper.ConvertToDBC(searchUser);
                        if (searchUser.Length > 0)
                        {
                            string[] strs = new string[6];
                            strs[0] = whereSqlForSearchUser;
                            strs[1] = " And (uu_name+uu_num+uu_mobilephone Like '%";
                            strs[2] = EscapeSqlText(searchUser);
                            strs[3] = "%' Or uu_nicheng+uu_mobilephone Like '%";
                            strs[4] = EscapeSqlText(searchUser);
                            strs[5] = "%') ";

                            whereSqlForSearchUser = string.Concat(strs);
                        }

                        string sql = SQLHelper.Sql(Constant.SearchUserSQLAsTeam, whereSqlForSearchUser, EscapeSqlText(teamID));

                        DataTable dt = BLLFactory<Base_User>.Instance.GetPagedDT(SessionHelper.GetFromSession<Base_User>(), sql, Constant.NoTeamUsers);

                        JsonHelper.DataTableToJson(webResResult, dt, Constant.BELengthMD);

                        WebResHelper.Success(webResResult);

                        #endregion
                    }
                    else
                    {
                        WebResHelper.Failed(webResResult, "参数teamID错误！");
                    }

                }
                else
                {
                    WebResHelper.Failed(webResResult, "参数错误！");

                }


                # endregion
            }
            catch (Exception e)
            {
                WebResHelper.Failed(webResResult, e.Message);
            }

            return JsonHelper.ToJson(webResResult);
        }

        /// <summary>
        /// 添加用户到用户团队
        /// </summary>
        /// <returns></returns>
        public string AddUserToUserTeam(string num, string teamID, string dialogAddUserForTeamUserType)
        {
            #region 初始化返回结果
            WebResResult webResResult = WebResResult.CreateInstance();
            #endregion

            try
            {
                // Only the length check uses the converted num; the insert below escapes the num
                // string as it was passed in.
                if (StringHelper.ConvertToDBC(num).Length > 0)
                {
                    # region 添加用户到团队

                    if (dialogAddUserForTeamUserType.Equals("1"))  //添加公司内用户
                    {
                        #region 添加公司内用户

                        string NUMS = "";
                        string NUMS_DESC = "";

                        // This lookup uses only teamID, even though the template name refers to
                        // nums.
                        string sql = SQLHelper.Sql(Constant.ST_SEARCH_USER_INFO_BY_NUMS, EscapeSqlText(teamID));

                        DataTable dt = BLLFactory<Base_User>.Instance.GetDT(sql);

                        foreach (DataRow row in dt.Rows)
                        {
                            // Each row overwrites NUMS, so after the loop it holds the Num of the
                            // last row, or stays empty when there are no rows.
                            NUMS = Convert.ToString(row[Constant.Num]);
                        }

                        // NUMS_DESC stays empty unless the lookup found a value; otherwise it
                        // becomes Constant.BEITIANJIA, then NUMS, then StringFormat.Str_TBZNHMLL.
                        if (StringHelper.StringNotNull(NUMS))
                        {
                            NUMS_DESC = string.Concat(NUMS_DESC, Constant.BEITIANJIA, NUMS, StringFormat.Str_TBZNHMLL);
                        }

                        // SplitNumsToDBStr turns the escaped num list into the form the insert
                        // template expects, using the given prefix and separator strings; teamID,
                        // the current time and NUMS_DESC fill the remaining slots.
                        string insertSql = SQLHelper.Sql(Constant.ST_INSERT_USER_TEAM_INFO, StringHelper.SplitNumsToDBStr(EscapeSqlText(num), StringFormat.Str_BSBZ + nameof(Constant.NUM) + StringFormat.Quot, StringFormat.Str_WLTJJXZR),
                                EscapeSqlText(teamID), StringFormat.GetDateTimeNow, NUMS_DESC);

                        // Success requires a positive count from Insert; a count of zero reports
                        // Constant.EXE_SQL_ERROR.
                        if (BLLFactory<Base_User>.Instance.Insert(null, insertSql) > 0)
                        {
                            WebResHelper.Success(webResResult);
                        }
                        else
                        {
                            WebResHelper.Failed(webResResult, Constant.EXE_SQL_ERROR);
                        }

                        #endregion
                    }
                    else if (dialogAddUserForTeamUserType.Equals("2")) //添加下属用户
                    {
                        if (teamID.Length > 0)
                        {

                            // UserCount stays 0 unless the lookup below reports a count greater
                            // than 1.
                            int UserCount = 0;

                            string sql1 = SQLHelper.Sql(Constant.SchSJYHOrderNumsByID_Sql, EscapeSqlText(teamID), Constant.EVTAVIA_STRING);

                            DataTable dt1 = BLLFactory<Base_User>.Instance.GetDT(sql1);
                            if (BLLFactory<Base_User>.Instance.GetCount(dt1) > 1)
                            {
                                // GetInt reads index 1 of the result table and uses it as the
                                // current highest order number for the team.
                                UserCount = BLLFactory<Base_User>.Instance.GetInt(dt1, 1);
                            }

                            // The new rows get order UserCount + 1; for example, when the lookup
                            // found nothing, UserCount is 0 and the inserted users get order 1.
                            string insertSql = SQLHelper.Sql(Constant.ST_INSERT_SSWLTYH, StringHelper.SplitNumsToDBStr(EscapeSqlText(num), StringFormat.Str_BSBZ + nameof(Constant.NUM) + StringFormat.Quot, StringFormat.Str_WLTJJXZR),
                                EscapeSqlText(teamID), (UserCount + 1), StringFormat.GetDateTimeNow);

                            if (BLLFactory<Base_User>.Instance.Insert(null, insertSql) > 0)
                            {
                                WebResHelper.Success(webResResult);
                            }
                            else
                            {
                                WebResHelper.Failed(webResResult, Constant.EXE_SQL_ERROR);
                            }
                        }
                        else
                        {
                            // An empty teamID is rejected before any SQL runs in this branch.
                            WebResHelper.Failed(webResResult, Constant.EVTAVIA_PARA_STRING);
                        }
                    }
                    else
                    {
                        // Any type flag other than "1" or "2" ends here without touching the
                        // database.
                        WebResHelper.Failed(webResResult, StringFormat.Str_INPUT_OUTAGE_STRING);
                    }
                }
                else
                {
                    WebResHelper.Failed(webResResult, StringFormat.Str_NO_USER);
                }
                # endregion
            }
            catch (Exception e)
            {
                WebResHelper.Failed(webResResult, e.Message);
            }

            return JsonHelper.ToJson(webResResult);
        }

        /// <summary>
        /// 获取用户团队下用户信息
        /// </summary>
        /// <returns></returns>
        public string GetUserUnderUserTeam(string teamID)
        {
            #region 初始化返回结果
            WebResResult webResResult = WebResResult.CreateInstance();
            #endregion

            try
            {
                # region 获取团队下用户

                // A null teamID throws here and is reported through the catch block; an empty
                // teamID gets the parameter error message.
                if (teamID.Length > 0)
                {
                    string sql = SQLHelper.Sql(Constant.ST_SEARCH_USER_INFO_BY_TEAMID_FOR_USERMANAGE, EscapeSqlText(teamID));

                    DataTable dt = BLLFactory<Base_User>.Instance.GetDT(sql);

                    // Here success is marked before the rows are attached, which is the reverse of
                    // the order used in GetUserNoUserTeam.
                    WebResHelper.Success(webResResult);

                    JsonHelper.DataTableToJson(webResResult, dt, Constant.BELengthMD);
                }
                else
                {
                    WebResHelper.Failed(webResResult, Constant.EVTAVIA_PARA_STRING);
                }
                # endregion
            }
            catch (Exception e)
            {
                // The exception message goes straight into the failure result returned to the
                // caller.
                WebResHelper.Failed(webResResult, e.Message);
            }

            return JsonHelper.ToJson(webResResult);
        }

        #endregion
    }
}
