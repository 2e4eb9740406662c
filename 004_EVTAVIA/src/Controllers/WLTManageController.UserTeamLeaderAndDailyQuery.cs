/*
 * Three controller actions build SQL text from request strings, run it through AspBaseData on the
 * connection that SqlStrGetDataSet(this) resolves for this controller, and return a JSON string.
 * Each action fills a result object through repeated WriteDataControlsDAL calls and serializes it
 * with JsonResUtility. Exceptions are caught and their text is written into that same object, so
 * callers get JSON instead of an error page. The attendance query also counts its matches, pages
 * them, can attach photo URLs and adds a separate watermark table.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Singletons;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController:BaseController
    {
        /// <summary>
        /// 从团队中删除用户
        /// </summary>
        /// <param name="num">用户的工号</param>
        /// <returns></returns>
        public string DeleteUserFromUserTeamFun(string num)
        {
            // The result collects a status code, a message and optional data through
            // WriteDataControlsDAL, and is serialized once at the end.
            WebResResult res = new WebResResult();
            try
            {
                // The value is trimmed before the emptiness check, so a number made only of spaces
                // takes the empty branch.
                if (string.IsNullOrEmpty(num.Trim()) == false)                                          //验证工号不为空
                {
                    string deleteSQL = StringTable.Get(797418);                                 //删除用户的SQL语句
                    // One table-held substring is replaced by another before the number is
                    // appended to the SQL text.
                    string userNum = num.Replace(StringTable.Get(50600), StringTable.Get(119141));
                    DateTime systemTime = DateTime.Now;
                    // The statement is the table prefix, then the adjusted number, then the
                    // current time in a table-held format, joined in that order.
                    string message = deleteSQL + userNum + systemTime.ToString(StringTable.Get(83444));     //拼接删除用户的SQL语句（带操作时间）
                    // ExecuteSql returns the number of affected rows, so zero matched rows is
                    // reported as a failed delete.
                    if (AspBaseData.ExecuteSql(AspBaseData.SqlStrGetDataSet(this), message) > 0)    //执行删除操作，有受影响的行则删除成功
                    { 
                        // The code and the message are written in two separate calls.
                        AspBaseData.WriteDataControlsDAL(res, IntConstants.Get(148296));
                        AspBaseData.WriteDataControlsDAL(res, StringTable.Get(301193));
                    }
                    else
                    {
                        AspBaseData.WriteDataControlsDAL(res, StringTable.Get(301204));                      //删除失败
                    }
                }
                else
                {
                    AspBaseData.WriteDataControlsDAL(res, StringTable.Get(797578));                      //工号为空
                }
            }
            catch (Exception ex)
            {
                // The full exception text, including the stack trace, goes into the JSON result.
                AspBaseData.WriteDataControlsDAL(res, ex.ToString());
            }
            return JsonResUtility.ResultData(res); 


        }

        /// <summary>
        /// 获取团队的组长
        /// </summary>
        /// <param name="teamID">团队用户的工号</param>
        /// <returns></returns>
        public string GetUserTeamLeader(string teamID)
        {
            WebResResult res = new WebResResult();
            try
            {
                if (string.IsNullOrEmpty(teamID) == false)                                          //验证团队编号不为空
                {
                    // Single quotes are doubled so the ID stays inside a quoted literal in the
                    // template, for example O'Neil becomes O''Neil.
                    string loginSQL = string.Format(StringTable.Get(797609), teamID.Replace("'", "''"));         //用于获取组长信息的SQL语句
                    // Only the first table of the returned DataSet is used.
                    DataTable dt = AspBaseData.SpliceGetDataSet(AspBaseData.SqlStrGetDataSet(this), loginSQL).Tables[0];     //获取组长信息的表格
                    AspBaseData.WriteDataControlsDAL(res, StringTable.Get(257015));
                    AspBaseData.WriteDataControlsDAL(res, IntConstants.Get(148308));                      //SQL语句没有报错情况下的状态码
                    // The leader table is attached after the message and the status code.
                    AspBaseData.WriteDataControlsDAL(res, dt);                                                                        //将组长信息表格解析到返回状态码
                }
                else
                {
                    AspBaseData.WriteDataControlsDAL(res, StringTable.Get(794350));            //团队编号有误
                }
            }
            catch (Exception ex)
            {
                AspBaseData.WriteDataControlsDAL(res, ex.ToString());
            }
            return JsonResUtility.ResultData(res);


        }
        

        /// <summary>
        /// 获取系统的日常考勤
        /// </summary>
        /// <param name="beginDate">开始日期</param>
        /// <param name="endDate">截止日期</param>
        /// <param name="styleID">业务形态编号</param>
        /// <param name="submitUser">操作人</param>
        /// <param name="ifExportExcel">是否导出excel</param>
        /// <param name="page">分页数量（当前页码）</param>
        /// <param name="pageSize">显示条目数量（每页显示的条目数）</param>
        /// <returns></returns>
        public string GetDailyQueryDate(string beginDate, string endDate, string styleID, string submitUser, string ifExportExcel, int page, int pageSize)
        {
            // GBD is used only to resolve the database names below, together with mClient.
            DBUtility.GraspBaseData GBD = new DBUtility.GraspBaseData();                                             //创建一个基本数据库
            ResponseData res = new ResponseData();                                                         //创建一个返回值
            // The status code is written before the try block, so the invalid-style and exception
            // paths both include it.
            AspBaseData.WriteDataControlsDAL(res, IntConstants.Get(148324));     //提前写入返回状态码
            try
            {
                // The WHERE fragment is built step by step, with the style filter always first.
                string waherSQL = "";
                if (string.IsNullOrEmpty(styleID) == false)                      //业务形态编号不为空
                {
                    waherSQL = waherSQL + StringTable.Get(798600) + styleID.Replace("'", "''") + StringTable.Get(83841);               //按业务形态查询的拼接SQL语句
                    // The date range is added only when both ends are given, so a single date is
                    // ignored.
                    if (string.IsNullOrEmpty(beginDate) == false && string.IsNullOrEmpty(endDate) == false)
                    {
                        // The six parts are joined in order: the existing filter, opening text,
                        // begin date, middle text, end date and closing text.
                        string[] waherSQLarr = new string[6];
                        waherSQLarr[0] = waherSQL;
                        waherSQLarr[1] = StringTable.Get(798637);
                        waherSQLarr[2] = beginDate.Replace("'", "''");
                        waherSQLarr[3] = StringTable.Get(129159);
                        waherSQLarr[4] = endDate.Replace("'", "''");
                        waherSQLarr[5] = StringTable.Get(83841);
                        waherSQL = string.Concat(waherSQLarr);               //拼接SQL语句
                    }
                    if (string.IsNullOrEmpty(submitUser) == false)
                    {
                        // The operator name goes through the same substring replacement as the
                        // work number in DeleteUserFromUserTeamFun, not through quote doubling.
                        waherSQL = waherSQL + StringTable.Get(798740) + submitUser.Replace(StringTable.Get(50600), StringTable.Get(119141)) + StringTable.Get(129227);           //按操作人查询的拼接SQL语句
                    }
                    // The database name for the AttendanceRecords data is resolved for mClient and
                    // wrapped in table-held text.
                    string sqlDBName = StringTable.Get(798785) + DBUtility.GraspBaseData.getSqlStrGetDataSet(GBD, mClient, DBUtility.GraspBaseDataEnum.AttendanceRecords) + StringTable.Get(798834);
                    // A second name for the same data is resolved with the
                    // MergeFromDataAccessLayer option.
                    string sqlGDBgetDataSet = StringTable.Get(798867) + DBUtility.GraspBaseData.getSqlStrGetDataSet(GBD, mClient, DBUtility.GraspBaseDataEnum.AttendanceRecords, DBUtility.GraspBaseDataValeEnum.MergeFromDataAccessLayer) + StringTable.Get(30570);      //K系统所对应数据库的名称
                    // The count query shares the filter and names with the page query, so the
                    // total matches the rows being paged.
                    string sqlStrGetDataSet = string.Format(StringTable.Get(798874), waherSQL, sqlDBName, sqlGDBgetDataSet);                                                //用于查询总条目数的SQL语句
                    int num = (int)AspBaseData.SpliceGetDataSetCount(AspBaseData.SqlStrGetDataSet(this), sqlStrGetDataSet);          //用于查询的总条目数

                    // The row bounds are 1-based and inclusive. For example, page 3 with pageSize
                    // 20 gives rows 41 to 60.
                    string sqlStr = string.Format(StringTable.Get(799972), waherSQL, sqlDBName, sqlGDBgetDataSet, (page - 1) * pageSize + 1, page * pageSize);       //用于最终展示到察看界面的分页SQL语句
                    // The watermark query takes only the filter, not the database names.
                    string sqlWarterGDBgetDataSet = string.Format(StringTable.Get(804136), waherSQL);                      //获取用于水印查看的SQL语句
                    DataTable dt = AspBaseData.SpliceGetDataSet(AspBaseData.SqlStrGetDataSet(this), sqlStr).Tables[0];                      //执行最终展示到察看界面的SQL语句
                    // Any value other than the table-held flag skips the photo step.
                    if (ifExportExcel == StringTable.Get(176955))                                  //如果判断为需要导出EXCEL，执行以下操作
                    {
                        // Each row of the page runs one more query, so the export cost grows with
                        // pageSize.
                        foreach (DataRow drDataRow in dt.Rows)                                                  //对应查询出来的每一个数据，都执行以下操作
                        {
                            string stationSQL = string.Format(StringTable.Get(806004), drDataRow[StringTable.Get(179466)]);     //获取对应工位照片的SQL语句
                            DataTable dtTsArray = AspBaseData.SpliceGetDataSet(AspBaseData.SqlStrGetDataSet(this), stationSQL).Tables[0];       //根据SQL语句获取对应的工位照片
                            string strCHJarr = "";                                                              //照片地址拼接为一个字符串
                            foreach (DataRow drTsArray in dtTsArray.Rows)                                       //拼接为一个字符串操作
                            {
                                // Existence is checked on the physical path from Server.MapPath,
                                // while the appended value is the URL from Url.Content.
                                if (System.IO.File.Exists(Server.MapPath(StringTable.Get(84715) + drTsArray[StringTable.Get(806642)].ToString())))     //只拼接存在的照片
                                {
                                    strCHJarr = strCHJarr + Url.Content(StringTable.Get(84715) + drTsArray[StringTable.Get(806642)].ToString()) + StringTable.Get(116421);           //拼接为一个字符串操作
                                }
                            }
                            // Whitespace is trimmed first, then trailing separator characters. A
                            // row with no existing photos gets an empty string.
                            string strdtCHJarr = strCHJarr.Trim().TrimEnd(new char[] { (char)IntConstants.Get(148432) });                           //排除最后一个分隔符
                            // The column in the page table is overwritten in place, so the
                            // returned rows carry the URL list instead of the stored value.
                            drDataRow[StringTable.Get(806659)] = strdtCHJarr;                                                                    //替换掉当前行的数据
                        }
                    }
                    DataTable dtGuff = AspBaseData.SpliceGetDataSet(AspBaseData.SqlStrGetDataSet(this), sqlWarterGDBgetDataSet).Tables[0];        //执行水印查询数据库的SQL语句
                    // The success path returns directly with the total count, the page rows and
                    // the watermark table, so res and its early status code are not part of it.
                    return JsonResUtility.ResultData(JsonResUtility.EchartsSuccess(IntConstants.Get(148440), num, dt, dtGuff));                                                               //返回日常考勤信息
                }
                // This is reached only when styleID is empty.
                AspBaseData.WriteDataControlsDAL(res, StringTable.Get(806678));                //业务形态编号有误
                return JsonResUtility.ResultData(res);
            }
            catch (Exception ex)                            //捕捉异常
            {
                // The exception text is added to res after the status code that was written
                // earlier.
                AspBaseData.WriteDataControlsDAL(res, ex.ToString());
                return JsonResUtility.ResultData(res);
            }
        }

    }
}
