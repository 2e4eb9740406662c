/*
 * Data-access methods on the partial class: each public method opens a connection by database name
 * through ConnectionFactory, runs one query, and disposes the connection in a finally block, so no
 * connection outlives the call. GetDispatchGiveBackSum builds a single batch script from template
 * strings, with one fragment per input row placed between a shared head and tail. BackParentList
 * looks up a menu entry that a login can reach through its user groups, then calls
 * BackChildrenList to fill in the direct children. ExistsBool turns a count query into a boolean.
 */
using Dapper;
using static Model.Web_Query;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;

namespace DBUtility.WEBEditionName
{
    public abstract partial class BaseWEBEditionName
    {
        /// <summary>
        /// 获取使用的派发汇总
        /// </summary>
        /// <param name="dt">表名</param>
        /// <returns></returns>
        public DataTable GetDispatchGiveBackSum(DataTable dt, string DBName)
        {
            DataTable dtJob = new DataTable();
            string sql = string.Empty;
            string sqlResult = string.Empty;
            sql = string.Empty;
            // The head is kept apart from the per-row fragments and is placed in front of them
            // only when the query runs.
            sqlResult = string.Format(SQLExecutor.ATFEditionScript.SingleMonth_Execute_Result_Head);
            // Each input row adds one fragment. With zero rows, the executed text is only the head
            // followed by the tail.
            for (Int32 i = 0; i < dt.Rows.Count; i = i + 1)
            {
                string Mobile = (dt.Rows[i]["Mobile"]).ToString();
                string NameNO = (dt.Rows[i]["NameNO"]).ToString();
                // This gives EscapeLiteral an empty string instead of a null for a missing mobile
                // or NameNO.
                if (string.IsNullOrEmpty(Mobile))
                {
                    Mobile = "";
                }
                if (string.IsNullOrEmpty(NameNO))
                {
                    NameNO = "";
                }
                // The template arguments go in this order: table name, vehicle, start time, end
                // time, mobile and NameNO. Fragments are joined back to back, so each template
                // fragment must end itself properly.
                sql = sql + string.Format(SQLExecutor.ATFEditionScript.SingleMonth_多条Execute_TranMsgLog_by_Mobile_NameNO_Vehicle_Date, dt.Rows[i]["TableName"], EscapeLiteral(dt.Rows[i]["Vehicle"].ToString()), EscapeLiteral(dt.Rows[i]["gStrtTime"].ToString()), EscapeLiteral(dt.Rows[i]["gEndTime"].ToString()), EscapeLiteral(Mobile), EscapeLiteral(NameNO));
            }
            sql = sql + string.Format(SQLExecutor.ATFEditionScript.SingleMonth_Execute_Result_Tail);
            DbContext conn = ConnectionFactory.GetInstance().GetConnection(DBName);
            try
            {
                // Head, all the fragments and the tail run as one query, and its result set is
                // returned as the table.
                dtJob = conn.QueryDataTable(sqlResult + sql, null);
            }
            finally
            {
                // Disposing here releases the connection even when the query throws. The exception
                // still reaches the caller.
                if (conn != null)
                {
                    conn.Dispose();
                }
            }
            return dtJob;
        }
        /// <summary>
        /// 根据id获取父级菜单
        /// </summary>
        /// <param name="MenuID"></param>
        /// <returns></returns>
        public List<WebMenuModel> BackParentList(string MenuID, string Sonnum, string DBName, string LoginID)
        {
            List<WebMenuModel> listModel = new List<WebMenuModel>();
            WebMenuModel model = new WebMenuModel();
            DataTable dtResult = new DataTable();
            StringBuilder sb = new StringBuilder();
            // DISTINCT removes the duplicate rows that appear when several of the login's groups
            // grant the same menu.
            sb.Append("select distinct UM.* from Web_UserMenu UM");
            sb.Append(" inner join Web_UserGroupMenu GM on  GM.MenuID = UM.MenuID");
            sb.Append(" inner join Web_UserRelation UR on GM.UserGroup = UR.UserGroup");
            sb.Append(" where UR.LoginID = @LoginID and UM.MenuID = @MenuID");
            DbContext conn = ConnectionFactory.GetInstance().GetConnection(DBName);
            try
            {
                // Appending "" turns a null MenuID into an empty string, so the parameter is never
                // null.
                dtResult = conn.QueryDataTable(sb.ToString(), new { LoginID = LoginID, MenuID = MenuID + "" });
            }
            finally
            {
                if (conn != null)
                {
                    conn.Dispose();
                }
            }
            if (dtResult.Rows.Count > 0)
            {
                // Each matching row becomes a model. Its Children come from a separate
                // BackChildrenList call on a new connection, so the tree goes only one level deep.
                foreach (DataRow dr in dtResult.Rows)
                {
                    model = new WebMenuModel();
                    model.MenuID = dr["MenuID"].ToString();
                    model.Name = dr["Name"].ToString();
                    model.NameEN = dr["NameEN"].ToString();
                    model.URL = dr["URL"].ToString();
                    model.IsMenu = dr["IsMenu"].ToString();
                    model.ParentMenuID = dr["ParentMenuID"].ToString();
                    model.Sonnum = dr["Sonnum"].ToString();
                    model.StatusSign = dr["StatusSign"].ToString();
                    // The child lookup runs after the parent connection has already been disposed,
                    // so the two connections are never open at the same time.
                    model.Children = BackChildrenList(dr["MenuID"].ToString(), DBName, LoginID);
                    listModel.Add(model);
                }
            }

            return listModel;
        }
        /// <summary>
        /// 根据对象获取子菜单
        /// </summary>
        /// <param name="MenuID"></param>
        /// <returns></returns>
        public List<WebMenuModel> BackChildrenList(string MenuID, string DBName, string LoginID)
        {
            List<WebMenuModel> listModel = new List<WebMenuModel>();
            WebMenuModel model = new WebMenuModel();
            DataTable dtResult = new DataTable();
            StringBuilder sb = new StringBuilder();
            sb.Append("select distinct UM.* from Web_UserMenu UM");
            sb.Append(" inner join Web_UserGroupMenu GM on  GM.MenuID = UM.MenuID ");
            sb.Append(" inner join Web_UserRelation UR on GM.UserGroup = UR.UserGroup");
            // Children are filtered by ParentMenuID and returned in Sonnum order. The same group
            // join limits them to menus this login may see.
            sb.Append(" where UR.LoginID = @LoginID and UM.ParentMenuID = @MenuID  order by UM.Sonnum");
            DbContext conn = ConnectionFactory.GetInstance().GetConnection(DBName);
            try
            {
                // Dapper maps columns to WebMenuModel properties by name. Children on these models
                // is not filled here.
                listModel = conn.Query<WebMenuModel>(sb.ToString(), new { LoginID = LoginID, MenuID = MenuID + "" }).ToList();
            }
            finally
            {
                if (conn != null)
                {
                    conn.Dispose();
                }
            }
            return listModel;
        }
        /// <summary>
        /// 是否 更改版本
        /// </summary>
        public bool ExistsBool(string DBName)
        {
            bool isCondition = false;
            string sql = string.Empty;
            int BusinessCount = 0;
            DbContext conn = ConnectionFactory.GetInstance().GetConnection(DBName);
            try
            {
                sql = string.Format(SQLExecutor.CommonWeb.Exists_sBusinessName_是否_存在_企业名称_Same_DX);
                BusinessCount = conn.ExecuteSingle<int>(SQLExecutor.CommonWeb.ExistsWebEdition, sql);
                // Any positive count gives true. A count of zero or less leaves the result false.
                if (BusinessCount > 0)
                    isCondition = true;
            }
            finally
            {
                if (conn != null)
                {
                    conn.Dispose();
                }
            }
            return isCondition;
        }
        #region 私有方法
        /// <summary>
        /// 按文件的名字排序(目录)
        /// </summary>
        /// <param name="dirs"></param>
        private void SortAsFolderName(ref DirectoryInfo[] dirs)
        {
            //按文件名排序
            Array.Sort(dirs, delegate (DirectoryInfo x, DirectoryInfo y) { return x.Name.CompareTo(y.Name); });
        }
        #endregion

    }
}
