/*
 * Serves JSON strings for the dispatch-team and shipping-tag screens. Each action builds a
 * WebResResult that starts with Success false, fills Count and Data from SQL or from base_UserBLL,
 * and serializes it with Json.NET. Each action that runs its own SQL creates a DbContext and
 * disposes it in a finally block, so the connection is released before the outer catch turns an
 * exception into Msg plus a fixed server-error text in Data. Team actions read a team's bill rows,
 * the user's bound teams and per-user dispatch flags, and save a user's team choice into ai_user;
 * tag actions page through Web_PtypeTag and pass a PtypeID's tag deletion to base_UserBLL.
 */
using DBUtility;
using static Model.Web_Query;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Web.Mvc;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        #region 设置派车组
        /// <summary>
        /// Returns both the number and the rows of gcbillz records joined to bilz for one TeamID,
        /// as Count and Data of the same result.
        /// </summary>
        public string BoolSetDispatchTeam(string TeamID)
        {
            WebResResult result = new WebResResult();
            result.Success = false;
            try
            {
                // Anonymous parameter object bound by name to @TeamID in both queries below, so
                // the value is never spliced into the SQL text.
                object TeamIDO = new { TeamID = TeamID };
                DbContext db = DbContext.CreateContext(GetConnectionString(), base.base_dbType);

                try
                {
                    string sqlcount;
                    int Count;
                    // Count and list use an identical join and filter, so Count matches the row
                    // count in Data. Rows with a null or empty TeamName, or with IsOut equal to 1,
                    // are excluded.
                    sqlcount = "SELECT COUNT(0) FROM [gcbillz] INNER JOIN [bilz] ON [gcbillz].[Gcbill]=[bilz].[Gcbill] WHERE TeamName IS NOT NULL AND TeamName<>'' AND IsOut<>1 AND [bilz].[TeamID]=@TeamID";
                    Count = DapperExtensions.ExecuteSingle<int>(db, 0, sqlcount, TeamIDO, null, null, System.Data.CommandType.Text);

                    string sqlList;
                    DataTable dtList;
                    sqlList = "SELECT gcbillz.* FROM [gcbillz] INNER JOIN [bilz] ON [gcbillz].[Gcbill]=[bilz].[Gcbill] WHERE TeamName IS NOT NULL AND TeamName<>'' AND IsOut<>1 AND [bilz].[TeamID]=@TeamID";
                    dtList = db.ExecuteQuery(sqlList, TeamIDO, null, null, System.Data.CommandType.Text);

                    result.Count = Count;
                    result.Data = dtList;
                    result.Success = true;
                }
                finally
                {
                    if (db != null) db.Dispose();
                }
            }
            catch (Exception ex)
            {
                // On any failure Success stays false, Msg carries the extracted exception text and
                // Data is replaced by the fixed message, so callers must check Success before
                // treating Data as a table.
                result.Msg = BLL.Tools.GetMsgFromException(ex);
                result.Data = "服务器异常";
            }
            return JsonConvert.SerializeObject(result);
        }
        //获取当前登录人绑定的组
        public string GetDispatchTeamListForUserRights()
        {
            WebResResult result = new WebResResult();
            result.Success = false;
            try
            {
                // The team list is keyed by the UserID of the logged-in user, not by any request
                // argument.
                DataTable dtTeam = base_UserBLL.GetDispatchTeamListForLoginID(GetCurrentUser().UserID, base.base_dbType);
                result.Success = true;
                result.Data = dtTeam;
            }
            catch (Exception ex)
            {
                result.Msg = BLL.Tools.GetMsgFromException(ex);
                result.Data = "服务器异常";
            }
            return JsonConvert.SerializeObject(result);
        }
        //保存当前操作人负责的派车组
        public string SaveUserDispatchTeam(string LoginID, string DispatchTeam, string DispatchTeamUser)
        {
            WebResResult result = new WebResResult();
            result.Success = false;
            try
            {
                // sqlwhere narrows only the UPDATE below. A blank DispatchTeam or DispatchTeamUser
                // adds a condition that the stored column is already null.
                string sqlwhere = "";
                // Example: DispatchTeam "" with a stored value "A" makes the UPDATE match no row,
                // so "A" stays. Both arguments non-blank update the row unconditionally.
                if (string.IsNullOrWhiteSpace(DispatchTeam))
                {
                    sqlwhere += " AND DispatchTeam is null ";
                }
                if (string.IsNullOrWhiteSpace(DispatchTeamUser))
                {
                    sqlwhere += " AND DispatchTeamUser is null ";
                }
                // The timestamp is sent as a "yyyy-MM-dd HH:mm:ss" string, and the database
                // converts it on insert.
                DateTime CreateDateTime = DateTime.Now;
                object param = new
                {
                    CreateDateTime = CreateDateTime.ToString("yyyy-MM-dd HH:mm:ss"),
                    DispatchTeam = DispatchTeam,
                    DispatchTeamUser = DispatchTeamUser,
                    LoginID = LoginID
                };
                DbContext db = DbContext.CreateContext(GetConnectionString(), base.base_dbType);

                try
                {
                    string sqlExist;
                    int count;
                    // One batch of two statements. First the INSERT creates an ai_user row for
                    // LoginID only when none exists, using LoginID as CreateUser too; then the
                    // UPDATE sets both team columns. A new user gets the insert, and the update
                    // rewrites the same values.
                    sqlExist = @"INSERT INTO [ai_user](LoginID, CreateUser, CreateDateTime, DispatchTeam, DispatchTeamUser) 
                            SELECT @LoginID, @LoginID, @CreateDateTime, @DispatchTeam, @DispatchTeamUser WHERE NOT EXISTS (SELECT 1 FROM [ai_user] WHERE LoginID=@LoginID) " + "\n";
                    sqlExist += @"UPDATE [ai_user] SET DispatchTeam=@DispatchTeam, DispatchTeamUser=@DispatchTeamUser WHERE LoginID=@LoginID AND 1=1 " + sqlwhere + " ";
                    count = db.ExecuteNonQuery(sqlExist, param, null, null, null);

                    // Success is reported as soon as the batch runs without throwing, whatever
                    // number of rows it touched.
                    result.Success = true;
                    result.Data = "保存成功!";
                }
                finally
                {
                    if (db != null) db.Dispose();
                }
            }
            catch (Exception ex)
            {
                result.Msg = BLL.Tools.GetMsgFromException(ex);
                result.Data = "服务器异常";
            }
            return JsonConvert.SerializeObject(result);
        }
        #endregion
        #region 当前系统相关度确认
        //获取不同单据承运商派车派车选项
        public string GetDispatchBillType()
        {
            WebResResult result = new WebResResult();
            result.Success = false;
            try
            {
                DbContext db = DbContext.CreateContext(GetConnectionString(), base.base_dbType);

                try
                {
                    string sqlUserlist;
                    // No WHERE clause: every ai_user row is returned with its three IsDispatchBill
                    // flags, whoever is logged in.
                    sqlUserlist = "SELECT id, LoginID, CreateUser, CreateDateTime, UpdateUser, UpdateDateTime, IsDispatchBillBill, IsDispatchBillPs, IsDispatchBillSy FROM ai_user";
                    DataTable dt = db.ExecuteQuery(sqlUserlist, null, null, null, CommandType.Text);

                    result.Data = dt;
                    result.Success = true;
                }
                finally
                {
                    if (db != null) db.Dispose();
                }
            }
            catch (Exception ex)
            {
                result.Msg = BLL.Tools.GetMsgFromException(ex);
                result.Data = "服务器异常";
            }
            return JsonConvert.SerializeObject(result);
        }
        #endregion
        #region 装运标签
        /// <summary>
        /// 条件查询装运标签
        /// </summary>
        /// <param name="data">查询条件</param>
        /// <returns></returns>
        public string GetPtypeTagList(GetPtypeTagListModel data)
        {
            WebResResult result = new WebResResult();
            result.Success = false;
            try
            {
                int Count = 0;
                string strWhere = "";
                // A non-blank PtypeID becomes a contains pattern: "AB" turns into "%AB%" and
                // matches PtypeID, Name or AbbrName anywhere in the text.
                if (!string.IsNullOrWhiteSpace(data.PtypeID))
                {
                    strWhere = "%" + data.PtypeID + "%";
                }
                else strWhere = "";

                // totalCount is the number of rows to skip. Current 3 with PageSize 20 gives
                // (3-1)*20 = 40, so rows 41 to 60 are fetched.
                object obj = new
                {
                    PtypeID = strWhere,
                    totalCount = (data.Current - 1) * data.PageSize,
                    PageSize = data.PageSize,
                };

                DbContext db = DbContext.CreateContext(GetConnectionString(), base.base_dbType);
                DataTable dt;
                try
                {
                    // GetAll chooses between every valid tag row and only the newest row per
                    // PtypeID. The value is converted with TypeChange.ToBool before testing.
                    if (TypeChange.ToBool(data.GetAll))//获取所有
                    {
                        string strWhare2 = "";
                        if (string.IsNullOrWhiteSpace(data.PtypeID) == false)//含品种条件
                        {
                            // This fragment is added only when a filter exists, so @PtypeID is
                            // referenced only then even though it is always passed.
                            strWhare2 += " AND (PtypeID LIKE @PtypeID OR [Name] LIKE @PtypeID OR [AbbrName] LIKE @PtypeID) ";
                        }
                        // The count runs over the whole filtered set before paging, so Count is
                        // the grand total and not the page size.
                        string sql = $@"SELECT COUNT(0) FROM Web_PtypeTag (NOLOCK) WHERE ValidStatus=1 {strWhare2} ";
                        Count = DapperExtensions.ExecuteSingle<int>(db, 0, sql, obj, null, null, System.Data.CommandType.Text);

                        // The sort on PtypeID DESC then id DESC fixes the order, so OFFSET and
                        // FETCH return stable, non-overlapping pages.
                        string sql2 = $@"SELECT * FROM Web_PtypeTag (NOLOCK) WHERE ValidStatus=1 {strWhare2}  ORDER BY PtypeID DESC,id DESC OFFSET @totalCount ROWS FETCH NEXT @PageSize ROWS ONLY";

                        dt = db.ExecuteQuery(sql2, obj, null, null, System.Data.CommandType.Text);
                    }
                    else//只获取默认
                    {
                        string strWhare2 = "";
                        if (string.IsNullOrWhiteSpace(data.PtypeID) == false)//含品种条件
                        {
                            strWhare2 += " AND (PtypeID LIKE @PtypeID OR [Name] LIKE @PtypeID OR [AbbrName] LIKE @PtypeID) ";
                        }
                        // ROW_NUMBER restarts for each PtypeID, ordered by id descending, so
                        // rowIndex 1 is the highest-id valid tag of each PtypeID. Example: ids 5,
                        // 9 and 7 under one PtypeID keep only 9.
                        string sql = $@"
                                    WITH  cte AS (
                                				SELECT *,
                                                    ROW_NUMBER() OVER(PARTITION BY PtypeID ORDER BY id DESC) AS rowIndex
                                                FROM Web_PtypeTag (NOLOCK) WHERE ValidStatus=1 {strWhare2}
                                  		)
                                        SELECT COUNT(0) FROM cte WHERE rowIndex=1  ";
                        // The count is taken over the rowIndex 1 rows only, one per PtypeID,
                        // matching what the paged query below can return.
                        Count = DapperExtensions.ExecuteSingle<int>(db, 0, sql, obj, null, null, System.Data.CommandType.Text);

                        string sql2 = $@"
                                    WITH  cte AS (
                                				SELECT *,
                                                    ROW_NUMBER() OVER(PARTITION BY PtypeID ORDER BY id DESC) AS rowIndex
                                                FROM Web_PtypeTag (NOLOCK) WHERE ValidStatus=1 {strWhare2}
                                  		)
                                        SELECT * FROM cte WHERE rowIndex=1  ORDER BY PtypeID DESC,id DESC OFFSET @totalCount ROWS FETCH NEXT @PageSize ROWS ONLY  ";

                        dt = db.ExecuteQuery(sql2, obj, null, null, System.Data.CommandType.Text);
                    }
                }
                finally
                {
                    if (db != null) db.Dispose();
                }

                // Count and Data are set after the finally block has disposed db; a DataTable
                // stays usable after that.
                result.Count = Count;
                result.Data = dt;
                result.Success = true;
            }
            catch (Exception ex)
            {
                result.Msg = BLL.Tools.GetMsgFromException(ex);
                result.Data = "服务器异常";
            }

            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// 删除品种下所有标签（逻辑删除，把ValidStatus设为0）
        /// </summary>
        /// <param name="PtypeID">品种代码</param>
        /// <returns></returns>
        public string DeletePtypeAllTag(string PtypeID)
        {
            {
                WebResResult result = new WebResResult();
                result.Success = false;
                try
                {
                    // The logged-in user's UserID and the PtypeID go to
                    // base_UserBLL.DeletePtypeAllTag. Success becomes true once that call returns
                    // without throwing.
                    bool deleted = base_UserBLL.DeletePtypeAllTag(GetCurrentUser().UserID, PtypeID, base_dbType);
                    result.Success = true;
                    result.Data = "SQL执行成功";
                    // Returns early on success; the final return below is reached only after the
                    // catch has filled Msg and Data.
                    return JsonConvert.SerializeObject(result);
                }
                catch (Exception ex)
                {
                    result.Msg = BLL.Tools.GetMsgFromException(ex);
                    result.Data = "服务器异常";
                }

                return JsonConvert.SerializeObject(result);
            }
        }
        #endregion
    }
}
