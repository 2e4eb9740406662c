/*
 * Two controller actions serve the logistics data board grouped by dispatch: one returns an .xls
 * workbook and the other returns a JSON string. Both first run a count query on the WLGJ
 * connection and pass that count to the PublicClass helper when it exceeds 10000. They then run
 * the main query through FileExport.FileTransDtDict_ConvertDT with a Dapper connection, which
 * yields a DataTable plus execution time and page index through out parameters. The export writes
 * a two-row header followed by the first two columns of each record. The detail action wraps the
 * table or the exception in DataSetByJson.
 */
using DBUtility;
using static Model.Web_Query;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Web;
using System.Web.Mvc;

using DBUtility.Common;
using Dapper;
using System.Data.OleDb;
using Model;
using System.Web.Http;
using Newtonsoft.Json;

namespace EVTAVIA.Controllers
{
    public partial class DataQueryController : BaseController
    {

        /// <summary>
        /// 导出物流通数据看板（按调度）
        /// </summary>
        /// <returns></returns>
        public FileResult ExportWltDataBoardByDispatchReport(GetWltDataBoardByDispatchReportModel data)
        {
            // Any exception in counting, querying or building the sheet goes to the catch, so a
            // failure still yields a header-only workbook rather than an error response.
            try
            {
                int resultExport;
                string executeSQLExport = SQL_WLGJ.WLT_GetDataBoardData_ByDispatch_Count;
                using (DbContext dbContext = new DbContext(SystemConfig.ConnStr_WLGJ, this))
                {
                    // The count query gets no parameters, so the count does not depend on the
                    // filters carried in data.
                    resultExport = dbContext.ExecuteSingle<int>(0, executeSQLExport, null, null, null, CommandType.Text);
                }

                // Only counts strictly above 10000 reach the helper; a count of exactly 10000
                // skips it.
                if (resultExport > 10000)
                {
                    //数据源超过一万条
                    PublicClass.SetSalaryStatement_ReturnJsonResultModel(data, resultExport);
                }
                int executetime = 0;
                decimal datapageIndex = 0;
                //默认读取所有数据
                PublicClass.SetSalaryStatement_ReturnJsonResultModel(data, 1);
                string executeSQL = SQL_WLGJ.WLT_GetDataBoardData_ByDispatch;
                var dt = FileExport.FileTransDtDict_ConvertDT(
                DapperHelper.GetData(this)
                , data, out executetime, out datapageIndex, this, executeSQL);//executeSQL传参执行导出最终sql执行的时间

                //创建Excel文件的对象
                HSSFWorkbook book = new HSSFWorkbook();
                //添加一个sheet
                ISheet sheet1 = book.CreateSheet("Sheet1");

                //创建一数据行
                NPOI.SS.Util.CellRangeAddress region = new NPOI.SS.Util.CellRangeAddress(0, 0, 0, 8);
                //合并列头
                sheet1.AddMergedRegion(region);
                // The merged region spans columns 0 to 8 of row 0, so the centered title in cell 0
                // sits across nine columns.
                IRow row1 = sheet1.CreateRow(0);
                row1.CreateCell(0).SetCellValue("不含税");

                //列头的样式
                ICellStyle headerStyle = book.CreateCellStyle();
                headerStyle.VerticalAlignment = VerticalAlignment.Center;
                headerStyle.Alignment = HorizontalAlignment.Center;
                row1.GetCell(0).CellStyle = headerStyle;

                // Only columns 0 and 1 get labels, matching the two columns copied from each
                // record below.
                IRow row2 = sheet1.CreateRow(1);
                row2.CreateCell(0).SetCellValue("采销");
                row2.CreateCell(1).SetCellValue("调度");

                //将数据逐步写入sheet1各个行
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Records start below the two header rows: record i goes to sheet row i + 2,
                    // so the first record lands on row 2, the third Excel row.
                    IRow rowtemp = sheet1.CreateRow(i + 2);
                    rowtemp.CreateCell(0).SetCellValue(dt.Rows[i][0].ToString());
                    rowtemp.CreateCell(1).SetCellValue(dt.Rows[i][1].ToString());
                }
                MemoryStream ms = new MemoryStream();
                book.Write(ms);

                // Rewinding to position 0 lets File stream the workbook from its start; after
                // Write the position is at the end, so the response would otherwise read nothing.
                long outlong = ms.Seek(0, SeekOrigin.Begin);
                return File(ms, "application/vnd.ms-excel", "物流通数据看板（按调度）.xls");
            }
            catch (Exception)
            {
                // Builds the same title and header rows as the success path, but with no data
                // rows.
                HSSFWorkbook book = new HSSFWorkbook();
                //添加一个sheet
                ISheet sheet1 = book.CreateSheet("Sheet1");

                //创建一数据行
                NPOI.SS.Util.CellRangeAddress region = new NPOI.SS.Util.CellRangeAddress(0, 0, 0, 8);
                //合并列头
                sheet1.AddMergedRegion(region);
                IRow row1 = sheet1.CreateRow(0);
                row1.CreateCell(0).SetCellValue("不含税");

                //列头的样式
                ICellStyle headerStyle = book.CreateCellStyle();
                headerStyle.VerticalAlignment = VerticalAlignment.Center;
                headerStyle.Alignment = HorizontalAlignment.Center;
                row1.GetCell(0).CellStyle = headerStyle;

                IRow row2 = sheet1.CreateRow(1);
                row2.CreateCell(0).SetCellValue("采销");
                row2.CreateCell(1).SetCellValue("调度");

                MemoryStream _ms = new MemoryStream();
                book.Write(_ms);

                long outlong = _ms.Seek(0, SeekOrigin.Begin);
                return File(_ms, "application/vnd.ms-excel", "物流通数据看板（按调度）.xls");
            }

        }

        /// <summary>
        /// 获取物流通数据看板（按调度）明细
        /// </summary>
        /// <returns></returns>
        public string GetWltDataBoardByDispatchDetailReport(GetWltDataBoardByDispatchReportModel data)
        {
            try
            {
                int resultExport;
                string executeSQLExport = SQL_WLGJ.WLT_GetDataBoardData_ByDispatch_Count;
                using (DbContext dbContext = new DbContext(SystemConfig.ConnStr_WLGJ, this))
                {
                    resultExport = dbContext.ExecuteSingle<int>(0, executeSQLExport, null, null, null, CommandType.Text);
                }

                if (resultExport > 10000)
                {
                    //数据源超过一万条
                    PublicClass.SetSalaryStatement_ReturnJsonResultModel(data, resultExport);
                }
                int executetime = 0;
                decimal datapageIndex = 0;
                // Unlike the export, this path does not call the helper with 1 before running the
                // main query.
                string executeSQL = SQL_WLGJ.WLT_GetDataBoardData_ByDispatch;
                var dt = FileExport.FileTransDtDict_ConvertDT(
                DapperHelper.GetData(this)
                , data, out executetime, out datapageIndex, this, executeSQL);//executeSQL传参执行导出最终sql执行的时间

                // Status 0 marks success and carries the execution time, page index and table.
                return JsonConvert.SerializeObject(new DataSetByJson(0, executetime, datapageIndex, dt));
            }
            catch (Exception ex)
            {
                // Status 1 uses another DataSetByJson constructor that carries the full exception
                // text in place of timing and data.
                return JsonConvert.SerializeObject(new DataSetByJson(1, ex.ToString(), ""));

            }

        }

    }
}
