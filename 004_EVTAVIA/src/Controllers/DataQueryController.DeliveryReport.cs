/*
 * Serves an hourly loading summary and a detail table as paged JSON, plus the summary as an .xls
 * download. Each action first runs PROC_GetWltDataBoardByDeliveryReport through an OMS context
 * built from the connection string and the user's projects, and uses its result to set the model's
 * TotalRows. The model then goes to a DataQueryService method, which returns a DataTable and fills
 * pageCount and totalCount by ref. The JSON actions wrap either that table or the exception
 * message in a ResultStatus. The export writes the rows into an NPOI HSSF workbook; if any step
 * throws, it returns a workbook with only the title and headers.
 */
using System;
using System.Data;
using System.IO;
using System.Web;
using System.Web.Mvc;
using DBUtility;
using NPOI.HSSF.Util;
using static Model.Web_Query;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using System.Data.SqlClient;

namespace EVTAVIA.Controllers
{
    public partial class DataQueryController : BaseController
    {
        /// <summary>
        /// 获取小时配载汇总表数据
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public string GetWltDataBoardByDeliveryReport(GetWltDataBoardByDeliveryReportModel data)
        {
            try
            {
                int count = 0;
                string procName = "CALL PROC_GetWltDataBoardByDeliveryReport()";
                using (DbContext context = DbHelper.CreateOMSContext(DbHelper.ConnectionString, GetUserProjects()))
                {
                    // Reads one int from the procedure; TotalRows is overwritten only when it is
                    // above zero, so a zero or negative result leaves the caller's value in place.
                    count = context.ExecuteSingle<int>(0, procName, null, null, null, CommandType.StoredProcedure);
                    if (count > 0)
                    {
                        data.TotalRows = count;
                    }
                }
                int pageCount = 0;
                decimal totalCount = 0;
                string where = String.Empty;
                // The filter string is empty, so only the model and project list shape the query;
                // pageCount and totalCount start at 0 and are sent back as the service leaves
                // them.
                DataTable result = new DataQueryService(base.CurrentUser).GetWltDataBoardByDeliveryReport(data, ref pageCount, ref totalCount, GetUserProjects(), where);
                return JSONHelper.Serialize(new Common.Entity.ResultStatus(Convert.ToInt32(Common.Enums.Status.Success), pageCount, totalCount, result));
            }
            catch (Exception ex)
            {
                // On failure the client gets the exception message and no table.
                return JSONHelper.Serialize(new Common.Entity.ResultStatus(Convert.ToInt32(Common.Enums.Status.Failed), ex.Message, ""));
            }
        }

        /// <summary>
        /// 导出小时配载汇总表
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public FileResult ExportWltDataBoardByDeliveryReport(GetWltDataBoardByDeliveryReportModel data)
        {
            DataTable dt = new DataTable();

            try
            {
                string procName = "CALL PROC_GetWltDataBoardByDeliveryReport()";
                using (DbContext context = DbHelper.CreateOMSContext(DbHelper.ConnectionString, GetUserProjects()))
                {
                    // Only the first result set returned by the procedure is kept.
                    dt = context.SqlQuery(procName, null, null, null, CommandType.StoredProcedure)[0];
                }
                // TotalRows is taken from the first cell of the first row only when more than 500
                // rows came back; otherwise the incoming value stays.
                if(dt.Rows.Count > 500)
                {
                    data.TotalRows = Convert.ToInt32(dt.Rows[0][0]);
                }
                int pageCount = 0;
                decimal totalCount = 0;

                // A page size of Int32.MaxValue makes the service return every row in one page for
                // the file.
                data.PageSize = Int32.MaxValue;
                string where = String.Empty;
                DataTable result = new DataQueryService(base.CurrentUser).GetWltDataBoardByDeliveryReport(data, ref pageCount, ref totalCount, GetUserProjects(), where);

                HSSFWorkbook workbook = new HSSFWorkbook();
                ISheet sheet = workbook.CreateSheet("小时配载汇总表");

                //合并首行单元格为一行
                CellRangeAddress cra = new CellRangeAddress(0, 0, 0, 8);
                int i = sheet.AddMergedRegion(cra);

                // Despite its name, this is the title row, and its cell 0 holds the text shown
                // across the merged range.
                var titleStyle = sheet.CreateRow(0);
                titleStyle.CreateCell(0).SetCellValue("小时配载汇总表");

                //设置字体水平垂直居中
                ICellStyle style = workbook.CreateCellStyle();
                style.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
                style.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
                // The centered style is applied to the title cell only; header and data cells keep
                // the default style.
                titleStyle.GetCell(0).CellStyle = style;

                // Row 1 stays empty as a gap; column headers go on row 2.
                IRow row = sheet.CreateRow(2);
                row.CreateCell(0).SetCellValue("配载时间段");
                row.CreateCell(1).SetCellValue("配载车数");

                for (int j = 0; j < result.Rows.Count; j += 1)
                {
                    // Data starts at row 3, so result row j lands on sheet row j + 3 (j = 0 gives
                    // row 3).
                    IRow row4 = sheet.CreateRow(j + 3);
                    row4.CreateCell(0).SetCellValue(Convert.ToString(result.Rows[j]["PeriodDate"]));
                    ICell countCell = row4.CreateCell(1);
                    string vehicleCount = Convert.ToString(result.Rows[j]["VehicleCount"]);
                    char[] zeroChars = new char[1];
                    zeroChars[0] = '0';
                    // Trailing zeros are cut first, then a trailing point, so "12.00" becomes
                    // "12." and then "12", while "12.50" becomes "12.5"; the cell receives this as
                    // text.
                    string trimmedCount = vehicleCount.TrimEnd(zeroChars);
                    char[] pointChars = new char[1];
                    pointChars[0] = '.';
                    countCell.SetCellValue(trimmedCount.TrimEnd(pointChars));
                }
                
                System.IO.MemoryStream ms = new MemoryStream();
                workbook.Write(ms);
                // Rewinds the stream to position 0 so File reads the workbook from its start.
                long size = ms.Seek(0, SeekOrigin.Begin);
                // The stream is handed to the FileResult, which writes it to the response.
                return File(ms, "application/vnd.ms-excel", "小时配载汇总表.xls");

            }catch(Exception)
            {
                // Builds the same title and header layout with no data rows, so a failed export
                // still downloads a file and the error is not reported.
                HSSFWorkbook workbook = new HSSFWorkbook();
                ISheet sheet = workbook.CreateSheet("小时配载汇总表");

                //合并首行单元格为一行
                CellRangeAddress cra = new CellRangeAddress(0, 0, 0, 8);
                int i = sheet.AddMergedRegion(cra);

                var titleStyle = sheet.CreateRow(0);
                titleStyle.CreateCell(0).SetCellValue("小时配载汇总表");

                //设置字体水平垂直居中
                ICellStyle style = workbook.CreateCellStyle();
                style.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
                style.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
                titleStyle.GetCell(0).CellStyle = style;

                IRow row = sheet.CreateRow(2);
                row.CreateCell(0).SetCellValue("配载时间段");
                row.CreateCell(1).SetCellValue("配载车数");
                
                System.IO.MemoryStream ms = new MemoryStream();
                workbook.Write(ms);
                long size = ms.Seek(0, SeekOrigin.Begin);
                return File(ms, "application/vnd.ms-excel", "小时配载汇总表.xls");
            }
        }
        /// <summary>
        /// 获取小时配载明细表数据
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public string GetWltDataBoardByDeliveryDetailReport(GetWltDataBoardByDeliveryReportModel data)
        {
            try
            {
                int count = 0;
                // The detail view takes its row count from the same procedure as the summary.
                string procName = "CALL PROC_GetWltDataBoardByDeliveryReport()";
                using (DbContext context = DbHelper.CreateOMSContext(DbHelper.ConnectionString, GetUserProjects()))
                {
                    count = context.ExecuteSingle<int>(0, procName, null, null, null, CommandType.StoredProcedure);
                    if (count > 0)
                    {
                        data.TotalRows = count;
                    }
                }
                int pageCount = 0;
                decimal totalCount = 0;
                string where = String.Empty;
                // Only the service method differs from the summary action; paging and the response
                // shape are the same.
                DataTable result = new DataQueryService(base.CurrentUser).GetWltDataBoardByDeliveryDetailReport(data, ref pageCount, ref totalCount, GetUserProjects(), where);
                return JSONHelper.Serialize(new Common.Entity.ResultStatus(Convert.ToInt32(Common.Enums.Status.Success), pageCount, totalCount, result));
            }
            catch (Exception ex)
            {
                return JSONHelper.Serialize(new Common.Entity.ResultStatus(Convert.ToInt32(Common.Enums.Status.Failed), ex.Message, ""));
            }
        }
    }
}
