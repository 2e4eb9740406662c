/*
 * Controller actions that answer web requests with strings built for grids and trees. Most actions
 * pass the current user, the request model and UserID to WltZenmefenWebServices, then wrap the
 * returned DataTable and its record count with LigerGridHelper.GetSearch. The others run stored
 * procedures directly on the master data connection through DbContext. Most actions catch
 * exceptions and return the message inside the response. BoolZENMEFENPtypeHaveSon and the tree
 * methods let exceptions escape.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using DBUtility;
using System.Data;
using Model;
using System.Security.Cryptography;
using System.Data.SqlClient;
using ICSharpCode.SharpZipLib.Zip;
using BLL;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using static Model.RalmevelZenmefenModel;
using static Model.Web_Query;

namespace EVTAVIA.Controllers
{
    public partial class WltZenmefenWebController : BaseController
    {
        /// <summary>
        /// 验证微信域名是否正确
        /// </summary>
        public string TestServerIP(string WeChatWebUrl)
        {
            string mResult = "";
            try
            {
                string Seftinfo = WeChatWebUrl;
                // Both characters are trim targets, so any trailing run of slashes and backslashes
                // is removed, e.g. "a.b//\\" becomes "a.b" before the lookup.
                char[] strchar = "/\\".ToCharArray();
                strchar[1] = '\\';
                WeChatWebUrl = Seftinfo.TrimEnd(strchar);

                // Both branches return a count of 1 and an empty message, so only the message
                // constant tells a valid address from an invalid one.
                if (WebCommFun.ValisExistIP(WeChatWebUrl))
                {
                    return LigerGridHelper.GetSearch(1, "", AppMsg.VALID_IP_ACCESS);
                }
                else
                {
                    return LigerGridHelper.GetSearch(1, "", AppMsg.INVALID_IP_ACCESS);
                }
            }
            catch (Exception ex)
            {
                // An exception is reported as invalid access, with the exception text as the
                // message.
                return LigerGridHelper.GetSearch(1, ex.Message, AppMsg.INVALID_IP_ACCESS);
            }
        }

        public string GetZENMEFENPtype(GetZENMEFENPtypeModel model)
        {
            try
            {
                int records = AppMsg.NULLINT;
                // The service fills records through the out parameter, and that value becomes the
                // grid total, so paging depends on the service setting it.
                DataTable dt = new WltZenmefenWebServices().GetZENMEFENPtype(CurrUser, model, out records, UserID);
                return LigerGridHelper.GetSearch(records, "", dt);
            }
            catch (Exception ex)
            {
                // On failure the grid receives a count of 1, the exception text and the data-error
                // constant.
                return LigerGridHelper.GetSearch(1, ex.Message, AppMsg.ERROR_GET_DATE);
            }
        }

        public string BoolZENMEFENPtypeHaveSon(string ParID, string From)
        {
            // There is no try/catch here, so any exception from the service reaches the framework
            // unhandled.
            return new WltZenmefenWebServices().BoolZENMEFENPtypeHaveSon(CurrUser, ParID, From, UserID);
        }

        /// <summary>
        /// 初始化客户通权限
        /// </summary>
        public void InitZENMEFENBaseInfoRight(InitZENMEFENBaseInfoRightModel data)
        {
            try
            {
                IDataParameter[] paras = 
                {
                    DbHelperSQL.MakeParam("TableName", ""),
                    DbHelperSQL.MakeParam("PrimaryKey", ""),
                    DbHelperSQL.MakeParam("RowsIDList",data.RowsIDList),
                    DbHelperSQL.MakeParam("RightType",data.RightType)
                };
            }
            catch (Exception ex)
            {
            }
        }

        public string GetZENMEFENUser(GetZENMEFENUserModel data)
        {
            try
            {
                int RecordCount = AppMsg.NULLINT;
                DataTable dt = new WltZenmefenWebServices().GetZENMEFENUser(CurrUser, data, out RecordCount, UserID);
                // The count filled by the service goes with an empty message, and the catch below
                // sends the empty count with the exception text.
                return LigerGridHelper.GetSearch(RecordCount, AppMsg.NULLSTR, dt);
            }
            catch (Exception ex)
            {
                return LigerGridHelper.GetSearch(AppMsg.NULLINT, ex.Message);
            }
        }

        /// <summary>
        /// 用户自己修改基本信息
        /// </summary>
        /// <returns></returns>
        public string ChangeBaseInfoByVisitor()
        {
            WebResResult resuleData = new WebResResult();
            // Code starts at 0 and is set to 1 only after the procedure returns a table, so an
            // exception leaves it 0 when Failure records the message.
            resuleData.Code = 0;
            try
            {
                // The using block disposes the context on both the return path and the exception
                // path.
                using (DbContext db = new DbContext(DbHelperSQL.ConnDataBase.MasterData_SqlString, UserID))
                {
                    string sqlString = string.Format("exec [dbo].[P_ChangeBaseInfoByVisitor]");
                    DataTable dt = db.ExecuteDataTable(sqlString);
                    resuleData.Data = dt;
                    resuleData.Code = 1;
                    return resuleData.ToJSON();
                }
            }
            catch (Exception ex)
            {
                resuleData.Failure(ex.Message);
                return resuleData.ToJSON();
            }
        }

        public string GetZENMEFENUserPtype(GetZENMEFENUserPtypeModel model)
        {
            try
            {
                int records = AppMsg.NULLINT;
                DataTable dt = new WltZenmefenWebServices().GetZENMEFENUserPtype(CurrUser, model, out records, UserID);
                return LigerGridHelper.GetSearch(records, "", dt);
            }
            catch (Exception ex)
            {
                return LigerGridHelper.GetSearch(1, ex.Message, AppMsg.ERROR_GET_DATE);
            }
        }

        /// <summary>
        /// 获取客户权限
        /// </summary>
        /// <param name="TeamID"></param>
        /// <returns></returns>
        public string GetZENMEFENUserLimitTeam(string TeamID)
        {
            // The tree is always built from root folder "0".
            List<object> strList = GetZENMEFENLimitTree("0");
            return LigerGridHelper.GetSearch(strList);
        }
        /// <summary>
        /// Builds a nested list of anonymous objects by calling the procedure once for this level
        /// and again for each parent row, so the query count equals one plus the number of parent
        /// nodes.
        /// </summary>
        public List<object> GetZENMEFENLimitTree(string TeamID)
        {
            List<object> treeList = new List<object>();
            // A null, empty or whitespace ID is treated as the root "0".
            if (string.IsNullOrWhiteSpace(TeamID))
            {
                TeamID = "0";
            }
            // Single quotes are doubled so the value stays inside the SQL literal, e.g. O'B is
            // sent as 'O''B'.
            string sqlString = string.Format("exec [dbo].[P_ZENMEFENLimitTree] '{0}'", TeamID.Replace("'", "''"));
            DataTable teams = new DbContext(DbHelperSQL.ConnDataBase.MasterData_SqlString, UserID).ExecuteDataSet(sqlString).Tables[0];
            foreach (DataRow row in teams.Rows)
            {
                // Leaf rows get no Children property, while parent rows get one filled by
                // recursing with their own FolderID.
                if (!WebCommon.ToObject<Boolean>(row["IsParent"]))
                {
                    treeList.Add(new
                    {
                        CName = WebCommon.ToObject<string>(row["CName"]),
                        FolderID = WebCommon.ToObject<string>(row["FolderID"]),
                        isParent = WebCommon.ToObject<Boolean>(row["IsParent"])
                    }
                    );
                }
                else
                {
                    treeList.Add(new
                    {
                        CName = WebCommon.ToObject<string>(row["CName"]),
                        FolderID = WebCommon.ToObject<string>(row["FolderID"]),
                        isParent = WebCommon.ToObject<Boolean>(row["IsParent"]),
                        Children = GetZENMEFENLimitTree(WebCommon.ToObject<string>(row["FolderID"]))
                    }
                    );
                }
            }
            return treeList;
        }

        public string GetZENMEFENUserLimitTeamWithLimitName(string LimitName)
        {
            // A null LimitName is sent as the empty literal '', and quotes are doubled as in the
            // tree query.
            string sqlString = string.Format("exec [dbo].[P_ZENMEFENUserLimitTeam] '{0}'", (LimitName ?? "").Replace("'", "''"));
            // Only the first table of the result set is returned to the grid.
            DataTable dt = new DbContext(DbHelperSQL.ConnDataBase.MasterData_SqlString, UserID).ExecuteDataSet(sqlString).Tables[0];
            return LigerGridHelper.GetSearch(dt);
        }
    }
}
