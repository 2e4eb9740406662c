/*
 * Team-management endpoints of a controller that answer with a WebResResult rendered to a string.
 * They list users without a team leader and the users who can be picked as leaders, check and save
 * a team name, check whether a team still has users, and delete a team. The list and check methods
 * build SQL text against the company connection from GetCompanySqlConn. Each method catches its
 * own exceptions and returns the trace message as the error, so a failure never escapes to the
 * caller.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using System.Data;
using Newtonsoft.Json;
using DBUtility.WEBEditionName;
using DBUtility;
using Microsoft.VisualBasic;
using System.Runtime.Serialization.Json;
namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        /// <summary>
        /// Lists users with no team leader whose status is '正常' in both Users and UserMobile,
        /// optionally narrowed by team. Because the B.UserStatus test sits in WHERE, a user with no
        /// UserMobile row drops out despite the LEFT JOIN. A non-empty userTeamLeaderID is combined
        /// with the IS NULL test on the same column, so that filter matches no row.
        /// </summary>
        public string GetOrdinaryUser(string teamID, string userTeamLeaderID)
        {
            WebResResult res = new WebResResult();
            try
            {
                string whereExt = "";
                if (!string.IsNullOrEmpty(teamID))
                {
                    // Single quotes are doubled so the value stays inside the SQL literal; for
                    // example O'Neil is written as 'O''Neil'.
                    whereExt += " and B.TeamID='" + teamID.Replace("'", "''") + "'";
                }
                if (!string.IsNullOrEmpty(userTeamLeaderID))
                {
                    whereExt += " and B.UserTeamLeaderID='" + userTeamLeaderID.Replace("'", "''") + "'";
                }
                string sql = " Select A.UserID,B.RealName From Users A Left Join UserMobile B On A.UserID=B.UserID Where 1=1" +
                             " and (B.UserTeamLeaderID is null )" +
                             " and A.UserStatus='正常' and B.UserStatus='正常'" + whereExt;
                DataTable dt = new DBHelperSQLNoModel(GetCompanySqlConn(this)).Fill(sql);
                // The table is converted to the dictionary form that WebResResult carries back to
                // the client.
                res.DicContent = CommDBOpenBLL.DataTableToDicContent(dt);

                res.DoSuccess();
                return WebResResult.Result(res);
            }
            catch (Exception ex)
            {
                res.sError(CommDBOpenBLL.GetTraceMessage(ex));
                return WebResResult.Result(res);
            }
        }
        /// <summary>
        /// Lists UserMobile users of type '主管' or '经理' with status '正常' as leader candidates. This
        /// method filters on UserTeamID, while GetOrdinaryUser filters on TeamID.
        /// </summary>
        public string GetUserTeamLeaderSelect(string teamID)
        {
            WebResResult res = new WebResResult();
            try
            {
                string whereExt = "";
                if (!string.IsNullOrEmpty(teamID))
                {
                    whereExt += " and UserTeamID='" + teamID.Replace("'", "''") + "'";
                }
                string sql = " Select UserID,RealName from UserMobile Where 1=1" +
                             " and UserType in('主管','经理')" +
                             " and UserStatus='正常'" + whereExt;
                DataTable dt = new DBHelperSQLNoModel(GetCompanySqlConn(this)).Fill(sql);
                res.DicContent = CommDBOpenBLL.DataTableToDicContent(dt);

                res.DoSuccess();
                return WebResResult.Result(res);
            }
            catch (Exception ex)
            {
                res.sError(CommDBOpenBLL.GetTraceMessage(ex));
                return WebResResult.Result(res);
            }
        }
        /// <summary>
        /// Adds a team when sysID is empty and renames the team with that SysID otherwise. It
        /// rejects blank and duplicate names first. A null teamName throws at Trim and is reported
        /// through the catch block.
        /// </summary>
        public string InsertOrEditTeamName(string sysID, string teamName)
        {
            WebResResult res = new WebResResult();
            try
            {
                teamName = teamName.Trim();
                string whereExt = "";
                if (!string.IsNullOrEmpty(sysID))
                {
                    // When editing, the team's own row is excluded from the duplicate count. For
                    // example, saving team X under its current name counts 0 other rows and goes
                    // ahead, while saving it under another team's name counts 1 and is rejected.
                    whereExt += " and SysID<>'" + sysID.Replace("'", "''") + "'";
                }
                if (!string.IsNullOrEmpty(teamName))
                {
                    // getValue reads the single COUNT cell; any count above zero means another
                    // team already uses the name.
                    if (Convert.ToInt32(new DBHelperSQLNoModel(GetCompanySqlConn(this)).Fill(" Select Count(Id) From UserTeams Where TeamName='" + teamName.Replace("'", "''") + "'" + whereExt).getValue()) > 0)
                    {
                        res.sError("团队名称已存在！");
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(sysID))
                        {
                            // The record is serialized as a flat list of alternating column names
                            // and values, wrapped in an outer array of one record; slot 6 is left
                            // unset.
                            string[] recArrary = new string[7];
                            recArrary[0] = "TeamName";
                            recArrary[1] = teamName;
                            recArrary[2] = "ModifyDate";
                            recArrary[3] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            recArrary[4] = "SysID";
                            recArrary[5] = sysID;
                            string[][] recArrary1 = new string[1][];
                            recArrary1[0] = recArrary;
                            string json = JsonConvert.SerializeObject(recArrary1);
                            // The update counts as successful only when UpdateToDB returns a
                            // positive count; the success text is then placed through sError.
                            if (new BLL.DAL.TC.ChartBLL().UpdateToDB(GetCompanySqlConn(this), this, json) > 0)
                            {
                                res.DoSuccess();
                                res.sError("修改团队名称成功！");
                            }
                            else
                            {
                                res.sError("修改团队名称失败！");
                            }
                        }
                        else
                        {
                            string[] recArrary = new string[7];
                            recArrary[0] = "Datesource";
                            recArrary[1] = "UserTeams";
                            recArrary[2] = "TeamName";
                            recArrary[3] = teamName;
                            recArrary[4] = "SysID";
                            // A new GUID becomes the SysID of the inserted team.
                            recArrary[5] = Guid.NewGuid().ToString();
                            string[][] recArrary1 = new string[1][];
                            recArrary1[0] = recArrary;
                            string json = JsonConvert.SerializeObject(recArrary1);
                            if (new BLL.DAL.TC.ChartBLL().InsertToDB(GetCompanySqlConn(this), this, json) > 0)
                            {
                                res.DoSuccess();
                                res.sError("增加团队名称成功！");
                            }
                            else
                            {
                                res.sError("增加团队名称失败！");
                            }
                        }
                    }
                }
                else
                {
                    res.sError("团队名称不可为空！");
                }
            }
            catch (Exception ex)
            {
                res.sError(CommDBOpenBLL.GetTraceMessage(ex));
            }
            return WebResResult.Result(res);
        }
        public string DeleteUserTeam(string teamID)
        {
            WebResResult res = new WebResResult();
            try
            {
                // Deletion is handed to the edition-specific object chosen by GetEditionName,
                // using DbName rather than the company connection string; a positive return means
                // success.
                BaseWEBEditionName editionName = BaseWEBEditionName.CreateEdition(GetEditionName(this));
                if (editionName.DeleteUserTeam(DbName, teamID) > 0)
                {
                    res.DoSuccess();
                    res.sError("删除成功！");
                }
                else
                {
                    res.sError("删除失败！");
                }
            }
            catch (Exception ex)
            {
                res.sError(CommDBOpenBLL.GetTraceMessage(ex));
            }
            return WebResResult.Result(res);
        }
        public string IsHaveUserUnderUserTeam(string teamID)
        {
            WebResResult res = new WebResResult();
            try
            {
                // A null teamID is treated as an empty string. Users whose UserStatus is null
                // count as active here, unlike the '正常'-only filters above.
                string sql = " Select Count(UserID) From UserMobile Where UserTeamID='" + (teamID ?? "").Replace("'", "''") + "'" +
                             " and (UserStatus is null or UserStatus='正常')";
                // COUNT comes back as an int, which the cast relies on. Any active user gives an
                // error telling the caller to move the users to another team first. With none,
                // success is returned with an empty message.
                if ((int)new DBHelperSQLNoModel(GetCompanySqlConn(this)).ExecuteScalar(sql) > 0)
                {
                    res.sError("该团队下有存在用户，请先将这些用户转移至其他团队之下，然后再删除！");
                }
                else
                {
                    res.DoSuccess();
                    res.sError("");
                }
            }
            catch (Exception ex)
            {
                res.sError(CommDBOpenBLL.GetTraceMessage(ex));
            }
            return WebResResult.Result(res);
        }
    }
}
