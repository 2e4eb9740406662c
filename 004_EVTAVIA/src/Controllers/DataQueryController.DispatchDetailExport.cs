/*
 * Builds an Excel export of item bill-back detail rows and serves two JSON endpoints that return
 * paged bill-back data. The export first counts rows of
 * Web_Query_WltDataBoardByDispatchReportProcedure and saves a history entry when any exist. It
 * then fetches the rows through GetData with the page reset to 1 and an "Export" type, and writes
 * them into an NPOI .xls workbook. If any step fails, the catch block still returns a workbook
 * with the same name, holding an error row. The JSON endpoints wrap helper results in
 * ResponseData, with Result set to 1 on success or 0 plus the exception message on failure.
 */
using System;
using System.Linq;
using System.Data;
using System.Dynamic;
using System.Web.Security;
using System.Data.SqlClient;
using System.IO;
using Model;
using BLL;
using DBUtility;
using NPOI.HSSF.Util;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using System.Web.Http;
using System.Net.Http;
using System.Data.OleDb;
using System.Web.UI.WebControls;
using System.Web;
using static Model.Web_Query;
using System.Web.Mvc;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace EVTAVIA.Controllers
{
    public partial class DataQueryController : BaseController
    {
        /// <summary>
        /// 导出1美团报表明细
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public FileResult ExportWltDataBoardByDispatchDetailReport(GetWltDataBoardByDispatchReportModel data)
        {
            try
            {
                int count = 0;
                string SqlCount = "SELECT count(*) from Web_Query_WltDataBoardByDispatchReportProcedure";
                using (DbContext _db = new DbContext())
                {
                    // The scalar count runs as plain text on a DbContext that is disposed as soon
                    // as the using block ends, before the report data is fetched.
                    count = DapperExtensions.ExecuteSingle<int>(_db, 0, SqlCount, null, null, null, System.Data.CommandType.Text);
                    // A history entry is saved only when the count is positive, so an empty result
                    // set leaves no history record.
                    if (count > 0)
                    {
                        SaveHistory(data, count);
                    }
                }

                int paginationCount = 0;
                decimal paginationRow = 0;
                // The page is forced to 1 and exportType is "Export" before the fetch, so every
                // export starts from the first page whatever page the caller was viewing.
                data.page = 1;
                string exportType = "Export";
                DataTable result = GetData(OMSUtil.GetDbDataSource(this), data, ref paginationCount, ref paginationRow, this, exportType);
                HSSFWorkbook book = new HSSFWorkbook();
                var sheet = book.CreateSheet("报表");
                // Row 0 is merged across columns 0 to 16 (17 cells). The title goes in row 1,
                // headers in row 2, and data starts in row 3.
                CellRangeAddress range = new CellRangeAddress(0, 0, 0, 16);
                var index = sheet.AddMergedRegion(range);
                var columnheader = sheet.CreateRow(1);
                columnheader.CreateCell(0).SetCellValue("美团接单日期及回单明细");

                var style = book.CreateCellStyle();
                style.VerticalAlignment = VerticalAlignment.Center;
                style.Alignment = HorizontalAlignment.Center;
                columnheader.GetCell(0).CellStyle = style;

                var row1 = sheet.CreateRow(2);
                row1.CreateCell(0).SetCellValue("商品ID");
                row1.CreateCell(1).SetCellValue("单号");
                row1.CreateCell(2).SetCellValue("单据日期");
                row1.CreateCell(3).SetCellValue("录单时间");
                row1.CreateCell(4).SetCellValue("回单数量");
                row1.CreateCell(5).SetCellValue("理赔回调时间");

                // DataTable row i is written to sheet row i + 3, so the first result row (i = 0)
                // lands in sheet row 3, directly under the headers. ToString makes every cell
                // text, and a DBNull value becomes an empty string.
                for (int i = 0; i < result.Rows.Count; i++)
                {
                    var f = sheet.CreateRow(i + 3);
                    f.CreateCell(0).SetCellValue(result.Rows[i]["item_id"].ToString());
                    f.CreateCell(1).SetCellValue(result.Rows[i]["bill_code"].ToString());
                    f.CreateCell(2).SetCellValue(result.Rows[i]["bill_date"].ToString());
                    f.CreateCell(3).SetCellValue(result.Rows[i]["entry_time"].ToString());
                    f.CreateCell(4).SetCellValue(result.Rows[i]["BillBackNum"].ToString());
                    f.CreateCell(5).SetCellValue(result.Rows[i]["BackTime"].ToString());
                }

                MemoryStream ms = new MemoryStream();
                book.Write(ms);
                // Rewinding to position 0 lets the FileResult read the whole workbook. Without it,
                // the stream would be read from its end and the download would be empty.
                long len = ms.Seek(0, SeekOrigin.Begin);
                return this.File(ms, "application/ms-excel", "美团接单日期及回单明细.xls");
            }
            catch (Exception ex)
            {
                // Any exception from the count query, the history save, the data fetch or the
                // sheet building ends here, so the caller still gets a file with the same name
                // holding the title, the headers and a row stating that the export failed.
                HSSFWorkbook book = new HSSFWorkbook();
                var sheet = book.CreateSheet("报表");
                CellRangeAddress range = new CellRangeAddress(0, 0, 0, 17);
                var index =sheet.AddMergedRegion(range);
                var columnheader = sheet.CreateRow(1);
                columnheader.CreateCell(0).SetCellValue("美团接单日期及回单明细");

                var style = book.CreateCellStyle();
                style.VerticalAlignment = VerticalAlignment.Center;
                style.Alignment = HorizontalAlignment.Center;
                columnheader.GetCell(0).CellStyle = style;

                var row1 = sheet.CreateRow(2);
                row1.CreateCell(0).SetCellValue("商品ID");
                row1.CreateCell(1).SetCellValue("单号");
                row1.CreateCell(2).SetCellValue("单据日期");
                row1.CreateCell(3).SetCellValue("录单时间");
                row1.CreateCell(4).SetCellValue("回单数量");
                row1.CreateCell(5).SetCellValue("理赔回调时间");
                // The error message occupies sheet row 3, where the first data row would otherwise
                // go, prefixed with the Chinese label for "export failed".
                sheet.CreateRow(3).CreateCell(0).SetCellValue("导出失败：" + ex.Message);

                MemoryStream ms = new MemoryStream();
                book.Write(ms);
                long len = ms.Seek(0, SeekOrigin.Begin);
                return this.File(ms, "application/ms-excel", "美团接单日期及回单明细.xls");
            }
        }

        /// <summary>
        /// This action shares its name with the data helper it calls, but not its parameters. It
        /// receives paginationCount and allcount back by ref from that helper.
        /// </summary>
        public string GetWltLiBangByBillBack(string ktypeID, string stypeID, int page, int pageSize, string begindate, string enddate)
        {
            ResponseData res = new ResponseData(); 
            try
            {
                int paginationCount = 0;
                int allcount = 0;
                DataTable result = GetWltLiBangByBillBack(OMSUtil.GetDbDataSource(this), ktypeID, stypeID, ref paginationCount, page, pageSize, this, ref allcount, begindate, enddate);
                res.Result = 1;
                res.TotalCount = paginationCount;
                res.Data = result;
                // On success the JSON is an object with res and allcount side by side, while the
                // catch block returns res alone. Clients therefore see a different top-level shape
                // on success than on failure.
                return JsonHelper.ObjectToJSON(new { res, allcount });
            }
            catch (System.Exception ex)
            {
                res.Result = 0;
                res.ErrorInfo = ex.Message;
                return JsonHelper.ObjectToJSON(res);
            }
           
        }
        /// <summary>
        /// Takes the filter values as strings and passes them unchanged, together with the paging
        /// values, to GetLiBangByBillBackData. The helper sets allcount through its ref parameter.
        /// </summary>
        public string GetWltLiBangByBillBackReport(string extendedDays, string beginDate, string endDate, string dispatchUserID, string btypeID, string billCode, string ktypeID, int page, int pageSize)
        {
            ResponseData res = new ResponseData(); 
            try
            {
                int allcount = 0;
                DataTable result = GetLiBangByBillBackData(OMSUtil.GetDbDataSource(this), extendedDays, beginDate, endDate, dispatchUserID, btypeID, billCode, ktypeID, ref allcount, page, pageSize, this);
                res.Result = 1;
                // TotalCount here comes from allcount, whereas the previous endpoint fills it from
                // paginationCount.
                res.TotalCount = allcount;
                res.Data = result;
                // Unlike the previous endpoint, success returns res directly, so success and
                // failure share the same JSON shape.
                return JsonHelper.ObjectToJSON(res); 
            }
            catch (System.Exception ex)
            {
                res.Result = 0;
                res.ErrorInfo = ex.Message;
                return JsonHelper.ObjectToJSON(res);
            }
        }       
    }
}
