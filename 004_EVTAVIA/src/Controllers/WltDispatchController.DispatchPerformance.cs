/*
 * Three actions of the partial controller: exporting a spreadsheet of dispatch records, running a
 * dispatch-performance query, and updating the dispatch-performance allotment settings. Each
 * action opens a database context of type DBType.Log bound to the current controller. The export
 * fills an NPOI workbook from a DataTable returned by WebSearchHandler.SearchData and streams it
 * back as an .xls file. The other two actions turn their outcome into a WebResResult serialized to
 * JSON, using code 1 for success and code 0 for failure.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using System.IO;
using Model;
using System.Data;
using Newtonsoft.Json;
using BLL;
using DBUtility;
using System.Data.OleDb;
using ICSharpCode.SharpZipLib.Zip;

namespace EVTAVIA.Controllers
{
    /// <summary>
    /// 调度后台 派单业绩
    /// </summary>
    public partial class WltDispatchController : BaseController
    {
        /// <summary>
        /// 派单业绩报表导出
        /// </summary>
        public FileResult ExportDispatchPerformanceReport(Model.Web_Query.GetPerformanceReportDataModel data)
        {
            // The workbook is created before the try block so the catch path can still write it
            // out. On any error the client gets a file holding the header row and whatever data
            // rows were written before the failure.
            var _hd = NpoiHelper.CreateWorkbook();
            var _sheet = _hd.CreateSheet("派单业绩报表");

            var _r0 = _sheet.CreateRow(0);
            _r0.CreateCell(0).SetCellValue("区域");
            _r0.CreateCell(1).SetCellValue("单号");
            _r0.CreateCell(2).SetCellValue("发货时间");
            _r0.CreateCell(3).SetCellValue("装货省");
            _r0.CreateCell(4).SetCellValue("装货市");
            _r0.CreateCell(5).SetCellValue("装货详细地址");
            _r0.CreateCell(6).SetCellValue("卸货省");
            _r0.CreateCell(7).SetCellValue("卸货市");
            try
            {
                int _count = 0;
                // SearchData returns the result rows as a DataTable, and each of them becomes one
                // sheet row below the header.
                System.Data.DataTable _dt = BLL.Web_Query.WebSearchHandler.SearchData(new Util.DbContextHelper(DBType.Log).GetDbContext(this),
                    data, ref _count, new Util.JObject(this));

                for (int i = 0; i < _dt.Rows.Count; i++)
                {
                    // The offset of one keeps data rows below the header row at index 0.
                    var _row = _sheet.CreateRow(i + 1);
                    // Column 0 holds a 1-based running number, so the third record (i = 2) lands
                    // on sheet row 3 and shows 3.
                    _row.CreateCell(0).SetCellValue(i + 1);
                    // Each field is written as text via ToString, so DBNull values become empty
                    // strings. A missing column name throws, which sends control to the catch
                    // block with a partly filled sheet.
                    _row.CreateCell(1).SetCellValue(_dt.Rows[i]["OrderNo"].ToString());
                    _row.CreateCell(2).SetCellValue(_dt.Rows[i]["CreateTime"].ToString());
                    _row.CreateCell(3).SetCellValue(_dt.Rows[i]["ConsignorProvinceName"].ToString());
                    _row.CreateCell(4).SetCellValue(_dt.Rows[i]["ConsignorCityName"].ToString());
                    _row.CreateCell(5).SetCellValue(_dt.Rows[i]["OrderCarLoadTitle"].ToString());
                    _row.CreateCell(6).SetCellValue(_dt.Rows[i]["ConsigneeProvinceName"].ToString());
                    _row.CreateCell(7).SetCellValue(_dt.Rows[i]["ConsigneeCityName"].ToString());
                }

                var _ms = new System.IO.MemoryStream();
                _hd.Write(_ms);
                // Rewinds the stream to position 0 so File sends the workbook from its first byte.
                var _fileDownloadSize = _ms.Seek(0L, System.IO.SeekOrigin.Begin);
                return File(_ms, "application/vnd.ms-excel", "派单业绩报表.xls");
            }
            catch (Exception)
            {
                var _ms = new System.IO.MemoryStream();
                _hd.Write(_ms);
                var _fileDownloadSize = _ms.Seek(0L, System.IO.SeekOrigin.Begin);
                return File(_ms, "application/vnd.ms-excel", "派单业绩报表.xls");
            }
        }

        /// <summary>
        /// 派单业绩
        /// </summary>
        public string GetWltDataBoardByDispatchPerformance(Model.Web_Query.GetWltDataBoardByDispatchPerformanceModel data)
        {
            WebResResult result = new WebResResult();
            System.Data.DataTable _dt = new System.Data.DataTable();
            System.Data.DataTable _dt1 = new System.Data.DataTable();
            int _count = 0;
            try
            {
                // Any exception from the query is caught below and reported as code 0 rather than
                // propagated. On success the serialized result is the WebResResult as constructed.
                _dt = BLL.Web_Query.WebSearchHandler.SearchData(new Util.DbContextHelper(DBType.Log).GetDbContext(this),
                    data, ref _count, new Util.JObject(this), ref _dt1);
                return JSONhelper.ClientModelJson(result);
            }
            catch (Exception)
            {
                result.code = 0;
                result.msg = "调度业绩报表查询失败";
                return JSONhelper.ClientModelJson(result);
            }
        }

        /// <summary>
        /// 设置派单业绩
        /// </summary>
        public string SetDispatchPerformance(string DispatchPerformanceAllotWay,
            string DispatchPerformanceAllotDriverUserProRata, string DispatchPerformanceAllotDischargerUserProRata)
        {
            WebResResult result = new WebResResult();
            string _json1 = string.Empty;
            try
            {
                DBUtility.DbContext _DbContext = new DBUtility.DbContext(DBType.Log, new Util.JObject(this));
                try
                {
                    int count = 0;
                    // Single quotes are doubled so the value stays inside the SQL string literal,
                    // and a null argument is stored as an empty string.
                    _json1 = string.Format("update SystemConfig set ConfigValue='" + (DispatchPerformanceAllotWay ?? string.Empty).Replace("'", "''") +
                        "' where ConfigKey='DispatchPerformanceAllotWay';");
                    // Only the exact, case-sensitive value "ProRata" adds the driver and
                    // discharger ratio updates. Any other value updates only the allotment-way
                    // key.
                    if (DispatchPerformanceAllotWay == "ProRata")
                    {
                        string _json = _json1;
                        string pd = "update SystemConfig set ConfigValue='" + (DispatchPerformanceAllotDriverUserProRata ?? string.Empty).Replace("'", "''") +
                            "' where ConfigKey='DispatchPerformanceAllotDriverUserProRata';update SystemConfig set ConfigValue='" + (DispatchPerformanceAllotDischargerUserProRata ?? string.Empty).Replace("'", "''") +
                            "' where ConfigKey='DispatchPerformanceAllotDischargerUserProRata';";
                        // All statements run as one batch in a single ExecuteNonQuery call.
                        _json1 = _json + string.Format(pd);
                    }
                    count = _DbContext.ExecuteNonQuery(_json1);
                    // Success needs an affected-row count above zero. If no SystemConfig row has a
                    // matching ConfigKey, the count is 0 and the action reports failure.
                    if (count > 0)
                    {
                        result.msg = "操作成功";
                        result.code = 1;
                    }
                    else
                    {
                        result.msg = "操作失败";
                        result.code = 0;
                    }
                }
                finally
                {
                    // The context is disposed whether or not the update throws. Any exception then
                    // reaches the outer catch.
                    if (_DbContext != null)
                        _DbContext.Dispose();
                }
                return JSONhelper.ClientModelJson(result);
            }
            catch (Exception)
            {
                // This path also covers a failure while constructing the DbContext itself.
                result.msg = "操作失败";
                result.code = 0;
                return JSONhelper.ClientModelJson(result);
            }
        }
    }
}
