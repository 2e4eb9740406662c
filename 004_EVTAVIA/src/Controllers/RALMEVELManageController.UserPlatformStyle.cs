/*
 * Serves controller actions that read user and style-configuration rows from the user database and
 * return them as JSON strings. A user code of "ralmevel" sees every effective standard user; any
 * other caller is limited to users whose CreateUserID matches its UserID. The style configuration
 * is split by its Type column into two row sets. The paged user-team search builds its filter,
 * sort priority and paging into one query and runs a matching count query for the total.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.UI.WebControls;
using System.Web.Script.Serialization;
using System.Text.RegularExpressions;
using System.Net.Http;
using DBUtility;
using Newtonsoft.Json;

namespace EVTAVIA.Controllers
{
    public partial class RALMEVELManageController : BaseController
    {
        /// <summary>
        /// 获取用户列表
        /// </summary>
        /// <returns></returns>
        public string GetUserList()
        {
            string sql = "";
            // Standard users are rows with UserType 0 or NULL. The two branches differ only in the
            // CreateUserID filter, and both sort newest first by id.
            if (UserCode == "ralmevel")
            {
                sql = string.Format("select * from {0}LoginUser where IsOrNotEffective =1  and (UserType=0 or UserType IS NULL) order by id desc", SystemSetting.SystemDBPrefix);

            }
            else
            {
                sql = string.Format("select * from {0}LoginUser where IsOrNotEffective =1 and CreateUserID={1} and (UserType=0 or UserType IS NULL) order by id desc", SystemSetting.SystemDBPrefix, UserID);


            }
 

            DataTable dt = SQLHelp.BelratorQueryList(GetUserSqlConnStr(), sql, null);



            return JsonHelp.DataTableToJSON(dt);
        }

        /// <summary>
        /// 获取分组平台样式表
        /// </summary>
        /// <returns></returns>
        public string GetUserPlatformStyleConfig()
        {
            DbHelperSQL myBase = new DbHelperSQL(GetUserSqlConnStr());
            // Only the current user's effective configuration rows are read.
            string sql =string.Format( "select * from {0}UserPlatFormStyleconfig where IsOrNotEffective=1 and UserID={1}",SystemSetting.SystemDBPrefix,UserID);
            DataTable dt = myBase.BelratorQueryList(sql);


            EnumerableRowCollection<DataRow> query2 = dt.AsEnumerable();
            // Type is compared as text, so rows whose Type is neither "1" nor "2" appear in
            // neither list.
            List<DataRow> list1 = query2.Where(t => t["Type"].ToString() == "1").ToList();
            List<DataRow> list2 = dt.AsEnumerable().Where(t => t["Type"].ToString() == "2").ToList();


            // Clone copies only the schema, so each output table keeps every column and ImportRow
            // fills it with the matching rows.
            DataTable tableCopy = dt.Clone();
            DataTable tableCopy2;
         
            foreach (var drrow in list1)
            {
                tableCopy.ImportRow(drrow);
            }
            tableCopy2 = dt.Clone();
         
            foreach (var drrow in list2)
            {
                tableCopy2.ImportRow(drrow);
            }


            // The source table can be disposed here because ImportRow has already copied the rows
            // into the two new tables.
            dt.Dispose();


            // Produces one JSON object with properties list1 and list2, each serialized by
            // Newtonsoft as an array of row objects.
            string st = JsonConvert.SerializeObject(new { list1 = tableCopy, list2 = tableCopy2 });

           


            return st;
        }

        /// <summary>
        /// 用户组列表
        /// </summary>
        /// <param name="SearchStr"></param>
        /// <param name="ParID"></param>
        /// <param name="StyleID"></param>
        /// <param name="Page"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public string BelratorUserSelectUnderUserTeam(String SearchStr, String ParID, String StyleID, int Page, int PageSize) //用户组
        {


            try
            {
                if (UserCode == "ralmevel")
                {
                    using (var db = new DBUtility.DbContext(GetUserSqlConnStr()))
                    {

                        // This update runs on every "ralmevel" call, before the query.
                        String sql1 = string.Format("update  {0}LoginUser set UserRank=-40 where UserRank<50  and IsOrNotEffective =1 and (UserType=0 or UserType IS NULL)", SystemSetting.SystemDBPrefix);
                        int trans = db.Execute(sql1, null, null, null, null);
                      

                    }
                }
                int Sortint = 0;
                String SystemSortStr = "";//全部列表排序
                String OrderSortStr = ""; //子管理员列表排序
                String TempSortStr = "";  //类型列表排序
                String OrderConnsql = "";



                // This applies only when StyleID passes Isint. Rows whose InStocklist equals
                // StyleID, or starts or ends with it, sort first. For StyleID "12", the values
                // "12", "3,12" and "12,5" rank 0, and "5" ranks 4.
                if (StyleID.Isint()  ) { TempSortStr = " case when  InStocklist ='" + StyleID + "' then 0 when Right(InStocklist,LEN('" + StyleID + "'))   ='" + StyleID + "'  then 0 when Left(InStocklist,LEN('" + StyleID + "'))   ='" + StyleID + "' then 0  else 4 end asc,"; }
             

                if (!string.IsNullOrEmpty(SearchStr))
                {
                    // SearchStr is reused as a name filter clause, with single quotes doubled.
                    SearchStr = "  and Name like '%" + SearchStr.Replace("'", "''") + "%'";
                
                }

                // ParID is used only when it is a comma-separated list of integers, such as "3,
                // 7". Those IDs sort first, and rows are limited to those creators. Any other
                // value is ignored.
                if (!string.IsNullOrEmpty(ParID) && Regex.IsMatch(ParID, @"^\s*\d+(\s*,\s*\d+)*\s*$"))
                {
                    OrderSortStr = " case when ID  in (" + ParID + ")  then 0 else 1  end asc,";

                    OrderConnsql = OrderConnsql + " and CreateUserID in (" + ParID + ")";
                }
               
                // Rows sort by style match, then ParID match, then ReceiveNum descending. Page is
                // zero-based: Page 2 with PageSize 20 skips 40 rows and takes 20. For "ralmevel",
                // the creator columns are returned as empty strings.
                string sql = string.Format("select ID,LoginName,  Cast(ParentCode as varChar) as ParentCode,Name,Mobile,RoleID,RoleName,LetterNum,OperateNum,{3}  left(convert(varchar(255),DateLast),16) as DateLast    from {4}LoginUser where IsOrNotEffective=1 and (UserType=0 or UserType IS NULL)" + OrderConnsql + "  " + SearchStr + " order by {0}{1}{2} ReceiveNum desc offset  " + Page * PageSize + " rows fetch  next " + PageSize + "  rows only  ", TempSortStr, OrderSortStr, SystemSortStr, UserCode == "ralmevel" ? "  ''  as CreateUserName, ''  as UserLoginName,  " : "CreateUserName, CreateUserLoginName, ", SystemSetting.SystemDBPrefix);
                // The count uses the same filters without paging, so it gives the total across all
                // pages.
                int count =(int) new DbHelperSQL(this.GetUserSqlConnStr()).SingleOrDefault(string.Format("select count(*) from {0}LoginUser where IsOrNotEffective=1 and (UserType=0 or UserType IS NULL)" + OrderConnsql + "  " + SearchStr + "", SystemSetting.SystemDBPrefix));

                DataTable dt = SQLHelp.BelratorQueryList(GetUserSqlConnStr(), sql);

              
                return JsonHelp.RecordToJson("", JsonHelp.DataTableToJSON(dt), count);
            }
            catch (Exception ee)
            {

                // Any exception yields a "false" record carrying the exception message.
                return JsonHelp.RecordToJson("false", ee.Message);
            }

        }







    }
}
