using BLL;
using static Model.Web_Query;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO.Compression;
using System.Net.Http;
using System.Web;
using System.Web.Http;
using static Model.Web_Query;
using System.Net.Http.Headers;
using System.Web.Mvc;
using static EVTAVIA.Common;

namespace EVTAVIA.Controllers
{
    /// <summary>
    /// 数据查询以及库存管理
    /// </summary>
    public partial class DataQueryController : BaseController
    {

        /// <summary>
        /// 获取已完成的列表
        /// </summary>
        /// <returns></returns>
        public ActionResult GetFinishDataList(int page, int pagesize)
        {
            try
            {
                // The dt table is filled through the ref argument, and it is the table that gets
                // summed and returned as data, while dtall is the table the call returns; the two
                // Rdate conditions limit the query to the current day, from its start to 23:59:59
                // by the server clock.
                DataTable dt = new DataTable();
                DataTable dtall = BLL.Web_ForDW_Info.GetFinishDataList(ReadIniFile(this), page, pagesize, ref dt, "Rdate >='" + DateTime.Now.ToString("yyyy-MM-dd") + "'", "Rdate <='" + DateTime.Now.ToString("yyyy-MM-dd") + " 23:59:59'", "Finsh", "Daccount,Amount,SMoney,Lengthen,Boli", DataWeb.GetBLLCompany(this));

                #region 统计
                // These are running totals over every row of dt, with each cell read through
                // DataRowToStr with a '|' argument and converted by StringToIntNull, so rows with
                // Amount 5 and 7 give zz = 12.
                int bl = 0;
                int zz = 0;
                int cz = 0;
                foreach (DataRow r in dt.Rows)
                {
                    bl += StringToIntNull(DataRowToStr(r, "Daccount", "|"));
                    zz += StringToIntNull(DataRowToStr(r, "Amount", "|"));
                    cz += StringToIntNull(DataRowToStr(r, "Boli", "|"));
                }
                // The totals are appended as string columns, and the same three values are written
                // onto every row of dtall.
                DataColumn dc1 = new DataColumn("Daccount", typeof(System.String));
                DataColumn dc2 = new DataColumn("Amount", typeof(System.String));
                DataColumn dc3 = new DataColumn("Boli", typeof(System.String));
                dtall.Columns.Add(dc1);
                dtall.Columns.Add(dc2);
                dtall.Columns.Add(dc3);
                foreach (DataRow r in dtall.Rows)
                {
                    r["Daccount"] = bl;
                    r["Amount"] = zz;
                    r["Boli"] = cz;                    
                }
                #endregion
                // The response carries dt mapped to All_Query_Info models, while records is the
                // row count of dtall rather than of dt.
                AjaxTableResult<object> res = new AjaxTableResult<object>();
                res.data = ModelConvertHelper<All_Query_Info>.ConvertToModel(dt);
                res.success = true;
                res.records = dtall.Rows.Count;
                return Json(res);
            }
            catch (Exception e)
            {
                return Json(new AjaxResult(e));
            }
        }

        /// <summary>
        /// 根据品类获取完成订单数据
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public string GetPtypeFinishData(GetPtypeFinishDataModel data)
        {
            WebResResult res = new WebResResult();
            res.Success = false;
            try
            {
                DataTable dt = new DataTable();
                // The start value is 1-based and is turned into a row offset, so start 3 with
                // limit 20 passes 40; unlike GetFinishDataList, the date bounds, ptype and stype
                // come from the request.
                DataTable dtall = BLL.Web_ForDW_Info.GetFinishDataList(ReadIniFile(this), (data.start - 1) * data.limit, data.limit, ref dt, data.beginDt, data.endDt, data.ptype, data.stype, DataWeb.GetBLLCompany(this));

                #region 统计
                int bl = 0;
                int zz = 0;
                int cz = 0;
                // Here cells are read with plain ToString, and the totals are then added as int
                // columns and copied onto each dtall row.
                foreach (DataRow r in dt.Rows)
                {
                    bl += StringToIntNull(r["Daccount"].ToString());
                    zz += StringToIntNull(r["Amount"].ToString());
                    cz += StringToIntNull(r["Boli"].ToString());
                }
                DataColumn dc1 = new DataColumn("Daccount", typeof(int));
                DataColumn dc2 = new DataColumn("Amount", typeof(int));
                DataColumn dc3 = new DataColumn("Boli", typeof(int));
                dtall.Columns.Add(dc1);
                dtall.Columns.Add(dc2);
                dtall.Columns.Add(dc3);
                foreach (DataRow r in dtall.Rows)
                {
                    r["Daccount"] = bl;
                    r["Amount"] = zz;
                    r["Boli"] = cz;
                }
                #endregion
                // In this method dtall, carrying the totals, is the returned data, and Total is
                // the number of rows in dt.
                res.Success = true;
                res.Data = dtall;
                res.Total = dt.Rows.Count;
                return ResultAjax(res);
            }
            catch (Exception e)
            {
                // Success stays false from its initial value, and the message is returned with an
                // empty list so callers still receive a Data collection.
                res.Message = e.Message;
                res.Data = new List<PlatformForm_Info>();
                return ResultAjax(res);
            }
        }

        /// <summary>
        /// 单证校验节点页面
        /// </summary>
        /// <returns></returns>
        public ActionResult V_BillCheckSourceList()
        {
            // The configuration read by ReadIniFile is handed to the view through ViewBag.Config
            // before the default view is rendered.
            ViewBag.Config = ReadIniFile(this);
            return View();
        }
    }
}
