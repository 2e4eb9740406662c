/*
 * Two JSON actions over the tIMAGE table: one returns a page of active image-type rows (FLAG=1)
 * with their department name and a total count, the other inserts or updates a row. Both build SQL
 * text from request values after doubling single quotes, run it through DbHelperSQL, and return
 * plain strings or a serialized table result as JSON. Update and insert both refuse a name, or a
 * department, that another row already holds, so each department has at most one image row.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Net.Http;
using System.Net.Mail;
using System.Data;
using BLL;
using Model;
using Newtonsoft.Json;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        /// <summary>
        /// 分页获取镜像类型数据
        /// </summary>
        /// <returns></returns>
        public ActionResult GetImageType(int page, int pagesize)
        {
            try
            {
                string departmentFilter = "";
                if (string.IsNullOrEmpty(Request.Params["DEPARTMENT"]) == false)
                {
                    // The filter is spliced into both the outer query and the paging subquery, so
                    // the count and the page see the same rows.
                    departmentFilter = departmentFilter + " AND DEPARTMENT='" + Request.Params["DEPARTMENT"].Replace("'", "''") + "' ";
                }
                AjaxTableResult<object> tableResult = new AjaxTableResult<object>();
                // Paging skips the newest pagesize*(page-1) IDs and takes the next pagesize rows
                // by descending ID; with page=3 and pagesize=10 the subquery excludes 20 IDs and
                // rows 21 to 30 are returned, while page=1 gives top (0) and excludes nothing.
                tableResult.aData = new DBUtility.DbHelperSQL(BaseController.DbType, this.ConnectionString).Query(string.Format("select top {0} a.ID,a.NAME,b.DEPARTMENTNAME DEPARTNAME,a.DEPARTMENT,a.IP,a.USEFLAG,a.CREATEDATE,a.UPDATEDATE,a.FLAG from tIMAGE a left join tDEPARTMENT b on a.DEPARTMENT=b.ID where a.FLAG=1 {1} and a.ID not in (select top ({0}*({2}-1)) ID from tIMAGE where FLAG=1 {1} order by ID desc) order by a.ID desc", pagesize, departmentFilter, page)).Tables[0];
                // The total is found by loading every matching row and counting them, not with
                // COUNT.
                tableResult.iTotalRecords = new DBUtility.DbHelperSQL(BaseController.DbType, this.ConnectionString).Query("select * from tIMAGE where FLAG=1 " + departmentFilter).Tables[0].Rows.Count;
                tableResult.status = true;
                return Json(JsonConvert.SerializeObject(tableResult));
            }
            catch (Exception ex)
            {
                return Json(Common.FrameException.Frame(ex));
            }
        }
        /// <summary>
        /// 新增或修改镜像类型
        /// </summary>
        /// <returns></returns>
        public ActionResult UpdateImageType()
        {
            try
            {
                string result = "";
                string filed = "0";
                string id = (Request.Params["ID"] ?? "").Replace("'", "''");
                string name = (Request.Params["NAME"] ?? "").Replace("'", "''");
                string department = (Request.Params["DEPARTMENT"] ?? "").Replace("'", "''");
                string ip = (Request.Params["IP"] ?? "").Replace("'", "''");
                // A non-empty ID selects the update path; otherwise a new row is inserted.
                if (string.IsNullOrEmpty(Request.Params["ID"]) == false)
                {
                    // The duplicate checks exclude the row being edited but do not filter on FLAG,
                    // so rows with any FLAG value still block a name or department.
                    if (new DBUtility.DbHelperSQL(BaseController.DbType, this.ConnectionString).Query("select * from tIMAGE where NAME='" + name + "' and ID<>'" + id + "'").Tables[0].Rows.Count > 0)
                    {
                        return Json("镜像名称已存在！");
                    }
                    if (new DBUtility.DbHelperSQL(BaseController.DbType, this.ConnectionString).Query("select * from tIMAGE where DEPARTMENT='" + department + "' and ID<>'" + id + "'").Tables[0].Rows.Count > 0)
                    {
                        return Json("该单位镜像已存在！");
                    }
                    System.DateTime nowDT = System.DateTime.Now;
                    // USEFLAG and CREATEDATE are left unchanged on update; only UPDATEDATE is
                    // stamped, to the minute.
                    result = "update tIMAGE set NAME='" + name + "',DEPARTMENT='" + department + "',IP='" + ip + "',UPDATEDATE='" + nowDT.ToString("yyyy-MM-dd HH:mm") + "' where ID='" + id + "'";
                }
                else
                {
                    if (new DBUtility.DbHelperSQL(BaseController.DbType, this.ConnectionString).Query("select * from tIMAGE where NAME='" + name + "'").Tables[0].Rows.Count > 0)
                    {
                        return Json("镜像名称已存在！");
                    }
                    if (new DBUtility.DbHelperSQL(BaseController.DbType, this.ConnectionString).Query("select * from tIMAGE where DEPARTMENT='" + department + "'").Tables[0].Rows.Count > 0)
                    {
                        return Json("该单位镜像已存在！");
                    }
                    // When no row currently has USEFLAG=1, the new row is inserted with USEFLAG=1;
                    // otherwise with 0.
                    if (new DBUtility.DbHelperSQL(BaseController.DbType, this.ConnectionString).Query("select * from tIMAGE where USEFLAG=1").Tables[0].Rows.Count < 1)
                    {
                        filed = "1";
                    }
                    System.DateTime nowDT = System.DateTime.Now;
                    result = "insert into tIMAGE(NAME,DEPARTMENT,IP,USEFLAG,CREATEDATE,FLAG) values('" + name + "','" + department + "','" + ip + "'," + filed + ",'" + nowDT.ToString("yyyy-MM-dd HH:mm") + "',1)";
                }
                // Both paths report success with the same message whenever at least one row is
                // affected.
                if (new DBUtility.DbHelperSQL(BaseController.DbType, this.ConnectionString).ExecuteSql(result) > 0)
                {
                    return Json("修改成功！");
                }
                return Json("修改失败！");
            }
            catch (Exception ex)
            {
                // Any exception is handed to Common.FrameException.Frame and its result is
                // returned as JSON in place of a status message.
                return Json(Common.FrameException.Frame(ex));
            }
        }
    }
}
