/*
 * Saves report-form content, clears old photo data, and serves a paged list of balance rows.
 * SaveReportForms reads a JSON request body and either updates or inserts one OMSReportForms row,
 * keyed by book and time. ClearPhotos selects photo rows by blstatus date and passes them to
 * TaskClearPhotos. TaskClearPhotos splits the photo keys into pages of ten and runs one task per
 * page. Each task deletes the linked file and insurance-document rows, then the photo rows, and
 * the method waits for every task. Each method builds its own DbHelperSQL from the WLTEntities
 * connection string.
 */
using BLL;
using DBUtility;
using Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NPOI.HPSF;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using Quartz;
using Quartz.Spi;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;
using System.Web.Script.Serialization;

namespace EVTAVIA.Controllers
{
    /// <summary>
    /// 物流通管理
    /// </summary>
    public partial class WLTManageController : BaseController
    {
        #region 读取报表单内容保存
        public ActionResult SaveReportForms()
        {
            try
            {
                // The whole request body is read as JSON. A missing book, time or content key
                // becomes an empty string in the lookup parameters and empty text in the formatted
                // statement.
                StreamReader sr= new StreamReader(Request.InputStream);
                string jsonstr = sr.ReadToEnd();
                JObject jo = JsonConvert.DeserializeObject<JObject>(jsonstr);
                StringBuilder sb = new StringBuilder();
                DbHelperSQL DbHelperSQL = new DbHelperSQL(new WLTEntities().Database.Connection.ConnectionString);
                string[] paramname ={ 
                                      "@fbook",
                                      "@ftime"
                                  };
                object[] paramvalue = { 
                                         jo["book"]?.ToString() ?? "",
                                         jo["time"]?.ToString() ?? ""
                                     };

                // The parameterized count picks the branch. An existing row for the same book and
                // time gets its content overwritten; otherwise a new row is added with a newid()
                // key.
                if (Convert.ToInt32(DbHelperSQL.GetSingle("select count(0) from OMSReportForms where fbook=@fbook and ftime=@ftime", paramname, paramvalue)) > 0)//有此记录
                {
                    // Values are placed straight into the statement text, so each single quote is
                    // doubled to keep it inside the SQL string literal. For example, it's becomes
                    // it''s.
                    sb.AppendFormat("update OMSReportForms set fcontent='{2}' where fbook='{0}' and ftime='{1}'", jo["book"]?.ToString()?.Replace("'", "''"), jo["time"]?.ToString()?.Replace("'", "''"), jo["content"]?.ToString()?.Replace("'", "''"));
                }
                else
                {//没有此记录
                    sb.AppendFormat("insert into OMSReportForms(id,fbook,ftime,fcontent) values(newid(),'{0}','{1}','{2}') ", jo["book"]?.ToString()?.Replace("'", "''"), jo["time"]?.ToString()?.Replace("'", "''"), jo["content"]?.ToString()?.Replace("'", "''"));
                }
                //修改为不能使用参数方式
                if (DbHelperSQL.ExecuteSql(sb.ToString()) > 0)
                {
                    return Success("保存成功");
                }
                else
                {
                    return Success("保存成功");
                }
            }
            catch (Exception e)
            {
                // Any failure, including a body that is not valid JSON, returns the exception
                // message through Error.
                return Error(e.Message);
            }
            
        }      
        #endregion

        #region 数据清理
        /// <summary>
        /// Returns the default view for the data-cleaning page.
        /// </summary>
        public ActionResult V_DataCleaning()
        {           
            return View();
        }       
        /// <summary>
        /// 清除照片
        /// </summary>
        private bool ClearPhotos(int mohths)
        {
            #region 新方法
            DbHelperSQL DbHelperSQL = new DbHelperSQL(new WLTEntities().Database.Connection.ConnectionString);
            // The first part takes photos whose coum matches blstatus rows dated before the cutoff
            // of mohths months ago. The union adds the month that follows that cutoff. With mohths
            // = 3, the second part covers from three months before today up to two months before
            // today.
            string psql = $@" select * from photo where coum in (select * from blstatus 
where Fdate<dateadd(MM,-{mohths},CONVERT(date,GETDATE()))) ";
            psql +=$@" union all select * from photo where coum in (select * from blstatus 
where Fdate>=DATEADD(MM,-{mohths},CONVERT(date,GETDATE()))  and Fdate<DATEADD(MM,1-{mohths},CONVERT(date,GETDATE())))";

            DataTable PhotoDt = DbHelperSQL.Query(psql).Tables[0];
            return TaskClearPhotos(PhotoDt, "coum");
            #endregion
        }

        /// <summary>
        /// 异步
        /// </summary>
        private bool TaskClearPhotos(DataTable dt, string coum)
        {
            // This is a deferred query over the key column, so it is read again from dt each time
            // it is counted or paged below.
            var dtcoums = from order in dt.AsEnumerable()
                          select order.Field<string>(coum);
            int pageSize = 10;
            // The keys are split into pages of ten. For example, 25 keys give Math.Ceiling(2.5) =
            // 3 tasks, covering 10, 10 and 5 keys.
            var LoopCount = (int)Math.Ceiling(dtcoums.Count() / (double)pageSize);
            var task = new Task[LoopCount];
            for (var i = 0; i < LoopCount; i++)
            {
                // The lambda captures a per-iteration copy of i. Without it, every task would
                // share the loop variable and could read its final value.
                var taskIndex = i;
                task[i] = Task.Factory.StartNew(() =>
                {
                    var sql = "";
                    // Each task opens its own connection helper, so the parallel tasks do not
                    // share one.
                    var strDB = new WLTEntities().Database.Connection.ConnectionString;
                    DbHelperSQL DbHelperSQL = new DbHelperSQL(strDB);
                    // Both lookups go from this page of keys through veh_jb to trimmed fcjh values
                    // that also exist in veh_b, or in insurance for the second query.
                    DataTable dtVehicle = DbHelperSQL.Query("select distinct rtrim(ltrim(fcjh)) as fcjh from veh_b where fcjh in(select distinct rtrim(ltrim(fcjh)) as fcjh from veh_jb where rtrim(ltrim(" + coum + ")) in(" + new DBUtility.AnalysisSQL().FormatINSQL(dtcoums.Skip(taskIndex * pageSize).Take(pageSize), "'") + "))").Tables[0];
                    DataTable dtInsurance = DbHelperSQL.Query("select distinct rtrim(ltrim(fcjh)) as fcjh from insurance where fcjh in(select distinct rtrim(ltrim(fcjh)) as fcjh from veh_jb where rtrim(ltrim(" + coum + ")) in(" + new DBUtility.AnalysisSQL().FormatINSQL(dtcoums.Skip(taskIndex * pageSize).Take(pageSize), "'") + "))").Tables[0];
                    if (dtVehicle.Rows.Count > 0)
                    {
                        var FcjhList = dtVehicle.AsEnumerable().Select(p => p.Field<string>("fcjh")).ToList();

                        // The fcjh values go into the IN lists in chunks of 99. Each pass appends
                        // deletes for six file tables, matching file1 against the veh_jb rows with
                        // those fcjh values.
                        for (int k = 0; k <= Math.Ceiling(FcjhList.Count() / (double)99); k++)
                        {
                            //veh_jb-JP图片出险，接单通知52054
                            sql += $@" delete from file52054 where file1 in (select distinct rtrim(ltrim(file1)) as file1 from veh_jb where
rtrim(ltrim(fcjh)) in ({ new DBUtility.AnalysisSQL().FormatINSQL(FcjhList.Skip(k * 99).Take(99), "'")})) ";
                            //车10图片-委托单图片  车10图片  52058
                            sql += $@" delete from file52058 where file1 in (select distinct rtrim(ltrim(file1)) as file1 from veh_jb where
rtrim(ltrim(fcjh)) in ({ new DBUtility.AnalysisSQL().FormatINSQL(FcjhList.Skip(k * 99).Take(99), "'")})) ";
                            //veh_jb-12报案附件-报案附件 52053
                            sql += $@" delete from file52053 where file1 in (select distinct rtrim(ltrim(file1)) as file1 from veh_jb where
rtrim(ltrim(fcjh)) in ({ new DBUtility.AnalysisSQL().FormatINSQL(FcjhList.Skip(k * 99).Take(99), "'")})) ";


                            //veh_jb-JP图片
                            sql += $@" delete from file55330 where file1 in (select distinct rtrim(ltrim(file1)) as file1 from veh_jb where
rtrim(ltrim(fcjh)) in ({ new DBUtility.AnalysisSQL().FormatINSQL(FcjhList.Skip(k * 99).Take(99), "'")})) ";

                            //veh_jb-联络附件-委托单附件 55096
                            sql += $@" delete from file55096 where file1 in (select distinct rtrim(ltrim(file1)) as file1 from veh_jb where
rtrim(ltrim(fcjh)) in ({ new DBUtility.AnalysisSQL().FormatINSQL(FcjhList.Skip(k * 99).Take(99), "'")})) ";
                            //veh_jb-照片 车辆照片52052
                            sql += $@" delete from file52052 where file1 in (select distinct rtrim(ltrim(file1)) as file1 from veh_jb where
rtrim(ltrim(fcjh)) in ({ new DBUtility.AnalysisSQL().FormatINSQL(FcjhList.Skip(k * 99).Take(99), "'")})) ";
                        }



                    }
                    if (dtInsurance.Rows.Count > 0)
                    {
                        var FcjhList2 = dtInsurance.AsEnumerable().Select(p => p.Field<string>("fcjh")).ToList();

                        for (int k = 0; k <= Math.Ceiling(FcjhList2.Count() / (double)99); k++)
                        {
                            // Insurance documents are matched by the insurance row id, not by
                            // veh_jb file1.
                            sql += $@" delete from insurance_document where file1 in (select distinct rtrim(ltrim(id)) as file1 from insurance where
rtrim(ltrim(fcjh)) in ({ new DBUtility.AnalysisSQL().FormatINSQL(FcjhList2.Skip(k * 99).Take(99), "'")})) ";
                        }

                    }
                    // All the accumulated deletes run as one batch, and only when at least one
                    // lookup found rows.
                    if (!string.IsNullOrEmpty(sql))
                    {
                        DbHelperSQL.ExecuteSql(sql);                       
                    }
                    // The photo rows for this page are deleted after their linked file rows, using
                    // the same ten keys as the lookups.
                    sql = $@"delete from photo where {(coum)} in ({new DBUtility.AnalysisSQL().FormatINSQL(dtcoums.Skip(taskIndex * 10).Take(10), "'")})";

                    DbHelperSQL.ExecuteSql(sql);

                });
            }
            try
            {
                // WaitAll throws if any task faulted, and the catch turns that into false. With no
                // keys the task array is empty, so true is returned at once.
                Task.WaitAll(task);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion

        #region 新案件列表

        public ActionResult GetNewBtypeInfo(int page,int pageSize)
        {
            ResponseData RD = new ResponseData();
            try
            {
                RD.Code =200;
                DbHelperSQL DbHelperSQL = new DbHelperSQL(new WLTEntities().Database.Connection.ConnectionString);
                // ROW_NUMBER by fdate descending gives the paging. For example, page 3 with
                // pageSize 20 takes rownumber > 40, so TOP 20 returns rows 41 to 60.
                RD.Data =DbHelperSQL.Query("select top " + pageSize + " * from (select row_number() over(order by fdate desc) as rownumber,* from balance where 1=1) t where rownumber > " + (page - 1) * pageSize + " order by fdate desc").Tables[0];
                // The date expression takes today minus 35 days in yyyymmdd form, keeps yyyymm and
                // appends 01. The count therefore starts on the first day of that month.
                RD.TotalItems = Convert.ToInt32(DbHelperSQL.Query(@"select count(0) from balance 
where  fdate >= convert(datetime, convert(varchar(6), getdate() - 35, 112) + '01')").Tables[0].Rows[0][0]);
                return Success(RD);
            }
            catch (Exception e)
            {
                // Errors come back in the response body as Code 500 with the message, still sent
                // through Success.
                RD.Code = 500;
                RD.Message=e.Message;
                return Success(RD);
            }
        }
        #endregion
    }
}
