/*
 * Serves the delivery (dispatch) team endpoints: creating, renaming and soft-deleting a team,
 * listing a team's members, paging the people who can be added, and adding the selected people.
 * Each action builds a WebResResult that starts as FAILD and opens its own DbContext when it needs
 * the database. It sets SUCCESS only when the query gives the expected outcome. On any exception
 * it returns the same result with ErrorMsg filled instead of throwing. Teams are rows in
 * wlt_dispatchteam, where ReStatus 0 marks an active team and -1 a deleted one. Rows in
 * wlt_wltrelateperson link a team's SysID (tsysid) to a contact's SysID (REPSysID).
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Data;
using System.Data.SqlClient;
using Model;
using static Model.Web_Query;
using static EVTAVIA.Common;
using System.Transactions;
using DBUtility;
using BLL;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        /// <summary>
        /// 配送团队 保存编辑删除
        /// </summary>
        /// <returns></returns>
        public string HandleDispatchTeam(string Type, string SysID, string TeamName)
        {
            // Starting from failure means every path that does not reach an explicit SUCCESS
            // reports failure, including the duplicate-name return.
            WebResResult webResResult = new WebResResult();
            webResResult.Status = AppConst.FAILD;
            try
            {
                // A null TeamName throws here, so the request ends in the catch block with a
                // create or edit failure message.
                string teamName = TeamName.Trim();
                DateTime now = DateTime.Now;
                // One parameter object serves the duplicate check, the save and the delete, and
                // the creation time is passed as text to the second.
                object param = new { SysID = SysID, ReName = teamName, ReCrtTime = now.ToString("yyyy-MM-dd HH:mm:ss") };
                using (DbContext _Context = new DbContext(this))
                {
                    // Type "0" saves the team: it inserts when SysID is empty and renames
                    // otherwise. Any other Type value soft-deletes.
                    if (Type == "0")
                    {
                        string condition = "";
                        // When editing, the team's own row is left out, so saving a team under its
                        // current name does not count as a duplicate of itself.
                        if (!string.IsNullOrEmpty(SysID)) condition += @" and SysID!=@SysID";
                        // Only active rows (ReStatus=0) are counted, so a name held only by
                        // deleted teams can be used again.
                        string sql = string.Format(@"select count(*) from wlt_dispatchteam where ReName=@ReName and ReStatus=0{0}", condition);
                        int count = _Context.ExecuteSingle<int>(sql, param);
                        if (count > 0)
                        {
                            webResResult.Msg = "相同名称团队已存在，无需添加";
                            return Json(webResResult);
                        }

                        string saveSql = "";
                        if (string.IsNullOrEmpty(SysID))
                        {
                            //添加
                            saveSql = @"insert into wlt_dispatchteam(SysID,ReName,ReStatus,ReCrtTime) 
                           values(NEWID(),@ReName,0,@ReCrtTime)";
                        }
                        else
                        {
                            //修改
                            saveSql = @"update wlt_dispatchteam set ReName=@ReName where SysID=@SysID";
                        }
                        if (_Context.State == ConnectionState.Closed)
                        {
                            _Context.Open();
                        }
                        // Result is the affected row count. For example, an update whose SysID
                        // matches no row affects 0 rows and returns the edit failure message.
                        int Result = _Context.Execute(saveSql, param);
                        if (Result > 0)
                        {
                            webResResult.Status = AppConst.SUCCESS;
                            webResResult.Msg = string.IsNullOrEmpty(SysID) ? "新建成功" : "修改成功";
                        }
                        else
                        {
                            webResResult.Msg = string.IsNullOrEmpty(SysID) ? "新建失败" : "修改失败";
                        }
                    }
                    else
                    {
                        // The row is kept and only marked -1, which takes it out of the duplicate
                        // check. The update matches on SysID alone, so deleting an already deleted
                        // team still affects one row and reports success.
                        string removeSql = "update wlt_dispatchteam set ReStatus=-1 where SysID=@SysID ";
                        int Result = _Context.Execute(removeSql, param);
                        if (Result > 0)
                        {
                            webResResult.Msg = "删除成功";
                            webResResult.Status = AppConst.SUCCESS;
                        }
                        else
                        {
                            webResResult.Msg = "删除失败";
                        }
                    }
                }
                return Json(webResResult);
            }
            catch (Exception ex)
            {
                webResResult.ErrorMsg = ex.Message;
                // The message follows the same rules as the normal path: Type "1" is a delete, and
                // otherwise an empty SysID is a create and a present one an edit.
                webResResult.Msg = Type == "1" ? "删除失败" : string.IsNullOrEmpty(SysID) ? "新建失败" : "修改失败";
                return Json(webResResult);
            }
        }

        /// <summary>
        /// 获取配送团队中的成员
        /// </summary>
        /// <returns></returns>
        public string GetDispatchTeamUser(string TeamID)
        {
            WebResResult webResResult = new WebResResult();
            webResResult.Status = AppConst.FAILD;

            try
            {
                object param = new { TeamID = TeamID };
                using (DbContext _Context = new DbContext(this))
                {
                    #region 根据团队sysid获取配送团队队名称
                    // The team name goes into Msg, so on success Msg carries the name rather than
                    // a status text.
                    string sqlTeamName = @"select  ReName from wlt_dispatchteam WHERE  SysID = @TeamID";
                    webResResult.Msg = _Context.ExecuteSingle<string>(sqlTeamName, param);
                    #endregion

                    // The LEFT JOIN keeps membership rows whose contact has no match, with REName
                    // empty. A team with no members still returns SUCCESS and an empty table.
                    string sql = @"select rel.SysID,rel.REPSysID,rec.REName from wlt_wltrelateperson as rel
                           LEFT JOIN Sys_Result_Emp_Cotacts as rec on rel.REPSysID=rec.SysID
                           WHERE  tsysid=@TeamID";
                    DataTable dt = _Context.GetDataTable(sql, param, CommandType.Text);
                    webResResult.Status = AppConst.SUCCESS;
                    webResResult.Data = dt;
                    return Json(webResResult);
                }
            }
            catch (Exception ex)
            {
                webResResult.ErrorMsg = ex.Message;
                webResResult.Msg = "获取团队成员失败";
                return Json(webResResult);
            }
        }
        /// <summary>
        /// 配送团队的人员界面
        /// </summary>
        /// <returns></returns>
        public string GetAddDispatchUserList(GetAddDispatchUserListModel data)
        {
            WebResResult webResResult = new WebResResult();
            webResResult.Status = AppConst.FAILD;

            try
            {
                // Wrapping the search text in % gives a contains-match on name, user name or
                // phone. The filter that uses Key is only added when SearchKey is not empty.
                object searchObj = new { Key = "%" + data.SearchKey + "%", TeamID = data.TeamID };
                // Without a TeamID no query runs, and the result stays FAILD with no message and
                // no data.
                if (!string.IsNullOrEmpty(data.TeamID))
                {
                    string sqlWhere = "";
                    if (!string.IsNullOrEmpty(data.SearchKey))
                    {
                        sqlWhere += @" and (TrueName like @Key or RelatedUserName like @Key or RelatedUserTel like @Key)";
                    }
                    using (DbContext _Context = new DbContext(this))
                    {
                        string countSql = string.Format(@"select count(*) from fn_GetAddUserApply (@TeamID) where 1=1{0}", sqlWhere);
                        // DataCount is the total of filtered rows before paging, so the caller can
                        // size its pager.
                        webResResult.DataCount = _Context.ExecuteSingle<int>(countSql, searchObj);
                        // Rows are numbered by ID under the same filter as the count, and a page
                        // keeps RowNum in the range (start, end]. For example, PageIndex 3 with
                        // PageSize 20 gives RowNum>40 and RowNum<=60, which is rows 41 to 60.
                        string sqltxt = string.Format(@"select * from (select ROW_NUMBER() OVER(ORDER BY ID ASC) as RowNum,CheckFlag,SysID,TrueName,RelatedUserID,(RelatedUserTel),RelatedUserName from fn_GetAddUserApply (@TeamID) where 1=1{2}) as t
                                 where RowNum>{0} and RowNum<={1}", (data.PageIndex - 1) * data.PageSize, data.PageIndex * data.PageSize, sqlWhere);
                        DataTable dt = _Context.GetDataTable(sqltxt, searchObj, CommandType.Text);
                        webResResult.Status = AppConst.SUCCESS;
                        webResResult.Data = dt;
                    }
                }
                return Json(webResResult);
            }
            catch (Exception ex)
            {
                webResResult.ErrorMsg = ex.Message;
                webResResult.Msg = "获取人员失败";
                return Json(webResResult);
            }
        }

        /// <summary>
        /// 保存配送团队人员
        /// </summary>
        /// <returns></returns>
        public string SaveDispatchUser(SaveDispatchUserModel data)
        {
            WebResResult webResResult = new WebResResult();
            webResResult.Status = AppConst.FAILD;
            try
            {
                string teamID = data.TeamID;
                DateTime dtime = DateTime.Now;
                // Dapper expands the array bound to "in @UserIDs" into one parameter per ID.
                object param = new { TeamID = teamID, RECrtTime = dtime.ToString("yyyy-MM-dd HH:mm:ss"), UserIDs = data.UserID ?? new string[0] };
                // An empty or missing selection is reported as success without touching the
                // database.
                if (data.UserID == null || data.UserID.Length == 0)
                {
                    webResResult.Status = AppConst.SUCCESS;
                    webResResult.Msg = "选择成功";
                    return Json(webResResult);
                }
                using (DbContext _Context = new DbContext(this))
                {
                    // A row is inserted only for each given ID found in Sys_Result_Emp_Cotacts,
                    // each with a new SysID and the same creation time. Unknown IDs are dropped,
                    // and if none match, 0 rows are affected and the result is a failure.
                    string sql = @"insert into wlt_wltrelateperson(SysID,tsysid,REPSysID,RECrtTime) 
                           select NEWID(),@TeamID,SysID,@RECrtTime from Sys_Result_Emp_Cotacts where SysID in @UserIDs";
                    if (_Context.Execute(sql, param) > 0)
                    {
                        webResResult.Status = AppConst.SUCCESS;
                        webResResult.Msg = "选择成功";
                        return Json(webResResult);
                    }
                    webResResult.Msg = "选择失败";
                    return Json(webResResult);
                }
            }
            catch (Exception ex)
            {
                webResResult.ErrorMsg = ex.Message;
                webResResult.Msg = "选择失败";
                return Json(webResResult);
            }
        }

    }

}
