/*
 * Handles per-customer notes and prompts: it lists customer notes as a paged JSON table, shows and
 * saves self-set prompt codes, and records a lock time. Each data action builds SQL text against
 * the database from DbHelp.strSTTDBStr() for the current customer strCUSNO. It reads a configured
 * length through GraspBaseDataLength, keyed by strCUSNO, strSTTYPE and the request's STTYPE.
 * SetCusLode and UpdataCusLodeTp compute that length the same way, so a prompt shown by one is
 * stored under the same TP_Length by the other.
 */
using System;
using System.Linq;
using System.Text;
using System.Web.Mvc;
using System.Data;
using System.Data.SqlClient;
using Newtonsoft.Json;
using DBUtility;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        #region 固定客户信息管理
        #region 操作提示管理
        /// <summary>
        /// 固定客户信息
        /// </summary>
        /// <returns></returns>
        public ViewResult CusNoteList()
        {
            // ViewBag.CusNoteType is set only when STTYPE arrives non-empty; otherwise the view
            // sees it unset.
            if (!string.IsNullOrEmpty(Request["STTYPE"]))
            {
                ViewBag.CusNoteType = Request["STTYPE"];
            }
            return View();
        }
        public ActionResult GetCusNoteList(int page, int pagesize)
        {
            int count = 0;
            // GetPageSql fills count through ref, and count becomes result.total, so the client
            // gets one page of STTCMM rows plus the overall row count.
            DataTable dt = SqlHelper.ExecuteQuery(PageHelper.GetPageSql("STTCMM", "*", "", page, pagesize, ref count,strCUSNO,strSTTYPE), DbHelp.strSTTDBStr());
            AjaxTableResult<dynamic> result = new AjaxTableResult<dynamic>();
            result.rows = dt;
            result.total = count;
            result.success = true;
            // Newtonsoft writes the DataTable as an array of row objects under rows, next to total
            // and success.
            return Content(JsonConvert.SerializeObject(result));
        }
        #endregion
        #region 客户提示自设置
        /// <summary>
        /// 客户提示自设置
        /// </summary>
        /// <returns></returns>
        public ViewResult SetCusLode()
        {
            DBUtility.GraspBaseData gbd = BLL.DBFactory.CreateGraspBaseDataManage();
            // The length is spliced into the query as a constant, so every returned row carries
            // the same TP_Length.
            int miLen = gbd.GraspBaseDataLength(strCUSNO, strSTTYPE, DBUtility.GraspBaseDataEnum.strSelfLodeLength, Request["STTYPE"]);
            DBUtility.DbHelperSQL dnd = DBUtility.DbSqlDataBase.CreateDb(DbHelp.strSTTDBStr(), strCUSNO);
            // Single quotes in STTYPE are doubled before splicing, and a missing STTYPE becomes an
            // empty string; rows come back in STTCTRORDER order.
            DataTable dtSet = dnd.Query("select ESPLODEDATA as TP_Code,'" + miLen + "' as TP_Length,ESPTITLEDATA as TP_Name,STTCTROLTYPE as TP_Datatype,ESPREMARK as TP_Note from STTMAINTAIN where STTYPE='" + (Request["STTYPE"] ?? "").Replace("'", "''") + "' order by STTCTRORDER").Tables[0];
            ViewBag.CusLodeTable = dtSet;
            return View();
        }
        #region 更新客户提示
        /// <summary>
        /// 更新客户提示
        /// </summary>
        /// <returns></returns>
        public ActionResult UpdataCusLodeTp()
        {
            try
            {
                StringBuilder SB = new StringBuilder();
                DBUtility.GraspBaseData gbd = BLL.DBFactory.CreateGraspBaseDataManage();
                // Same length lookup as SetCusLode, so the (TP_Code, TP_Length) pair matches what
                // that view listed.
                int miLen = gbd.GraspBaseDataLength(strCUSNO, strSTTYPE, DBUtility.GraspBaseDataEnum.strSelfLodeLength, Request["STTYPE"]);
                DBUtility.DbHelperSQL dnd = DBUtility.DbSqlDataBase.CreateDb(DbHelp.strSTTDBStr(), strCUSNO);
                string strCode = (Request["TP_Code"] ?? "").Replace("'", "''");
                // An existing row for this code and length is re-enabled by setting TP_State to
                // '1'. Otherwise a row is inserted, and its TP_Name is taken from the first
                // STTMAINTAIN row whose ESPLODEDATA equals the code.
                if (dnd.Query("select * from STTCUSLODE where TP_Code='" + strCode + "' and TP_Length='" + miLen + "'").Tables[0].Rows.Count > 0)
                {
                    SB.Append(" update STTCUSLODE set TP_State='1' where TP_Code='" + strCode + "' and TP_Length='" + miLen + "'  ");
                }
                else
                {
                    SB.Append(" insert into STTCUSLODE(TP_Code,TP_Length,TP_Name) values('" + strCode + "','" + miLen + "',(select top 1 ESPTITLEDATA from STTMAINTAIN where ESPLODEDATA='" + strCode + "'))  ");
                }
                // The ExecuteSql result is compared with zero, and a zero result is reported as
                // failure.
                if (DBUtility.DbSqlDataBase.CreateDb(DbHelp.strSTTDBStr(), strCUSNO).ExecuteSql(SB.ToString()) > 0)
                {
                    return Content("客户操作提示自设置成功！");
                }
                else
                {
                    return Content("客户操作提示自设置失败！");
                }
            }
            catch (Exception ex)
            {
                // The exception text is returned as ordinary content, so the caller sees it like
                // any other message.
                return Content(ex.Message);
            }
        }
        #endregion
        #endregion
        #region 客户锁定
        /// <summary>
        /// 客户锁定
        /// </summary>
        /// <returns></returns>
        public ActionResult LockingCustomer()
        {
            try
            {
                string strSql = "";
                // The length configured under strLockPasswordLength serves as the LOCKTIME key for
                // both lock tables.
                int LOCK_TIME = graspBaseData.GraspBaseDataLength(strCUSNO, strSTTYPE, DBUtility.GraspBaseDataEnum.strLockPasswordLength, Request["STTYPE"]);
                DateTime dtNow;
                // On first use of this LOCKTIME, one batch inserts the setting row and a log row.
                // Later calls only update SETTIME and add no log entry.
                if (DBUtility.DbSqlDataBase.CreateDb(DbHelp.strSTTDBStr(), strCUSNO).Query(string.Format("select * from STTLOCKSET where LOCKTIME={0}", LOCK_TIME)).Tables[0].Rows.Count == 0)
                {
                    dtNow = DateTime.Now;
                    // DateTime.Now is read separately for each statement, so SETTIME and LOGTIME
                    // can differ slightly.
                    strSql = string.Format(" insert into STTLOCKSET(LOCKTIME,SETTIME) values({0},'{1}') ", LOCK_TIME, dtNow.ToString("yyyy-MM-dd HH:mm:ss"));
                    dtNow = DateTime.Now;
                    strSql = strSql + string.Format(" insert into STTLOCKLOG(LOCKTIME,LOGTIME) values({0},'{1}') ", LOCK_TIME, dtNow.ToString("yyyy-MM-dd HH:mm:ss"));
                }
                else
                {
                    dtNow = DateTime.Now;
                    strSql = string.Format(" update STTLOCKSET set SETTIME='{1}' where LOCKTIME={0} ", LOCK_TIME, dtNow.ToString("yyyy-MM-dd HH:mm:ss"));
                }
                if (DBUtility.DbSqlDataBase.CreateDb(DbHelp.strSTTDBStr(), strCUSNO).ExecuteSql(strSql) > 0)
                {
                    return Content("客户锁定时间设置成功！");
                }
                else
                {
                    return Content("非常抱歉，客户锁定时间设置失败！");
                }
            }
            catch (Exception ex)
            {
                return Content(ex.Message);
            }
        }
        #endregion  
        #endregion
    }
}
