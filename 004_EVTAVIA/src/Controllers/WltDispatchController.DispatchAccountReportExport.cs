/*
 * Builds a one-sheet Excel 97-2003 workbook for the dispatch statistics report and returns it as a
 * download. The model supplies the chosen columns as a '|'-separated list of numeric codes. Each
 * code picks a header label and is also the column name used to read the report DataTable. A
 * running row index fixes the layout: a centred title in row 2, headers in row 3, then one sheet
 * row per table row. Decimal values in most columns are shortened, every cell is written as text,
 * and the workbook is streamed back as StatisticsReport.xls.
 */
using System;
using System.Web.Mvc;
using static Model.Web_Query;
using System.Data;
using System.IO;
using System.Web;
using NPOI.HSSF.UserModel;
using NPOI.SS.Util;
using NPOI.SS.UserModel;
using NPOI.SS.Converter;

namespace EVTAVIA.Controllers
{
    /// <summary>
    /// 调度系统静态调用
    /// </summary>
    public partial class WltDispatchController : BaseController
    {
        /// <summary>
        /// 导出统计报表
        /// </summary>
        /// <param name="model">查询条件</param>
        /// <returns></returns>
        public FileResult ExportDispatchAccountReportdata(GetUserDispatchAccountReportModel model)
        {
            // Row cursor shared by every section below. Starting at 2 leaves rows 0 and 1 free,
            // with row 0 used only by the merged region, and the cursor moves down once per row
            // written.
            int dtdataindex = 2;
            string columnCodes = DispatchReportBLL.GetEnumValue(model);
            char[] ch = "|".ToCharArray();
            ch[0] = (char)124;
            // Split keeps empty entries, so an empty code list gives one empty code. A doubled or
            // trailing separator adds a column whose code matches no header case.
            string[] dtdata = columnCodes.Split(ch); ;
            HSSFWorkbook workbook = new HSSFWorkbook();
            try
            {
                ISheet sheet = workbook.CreateSheet("统计报表");
                // Merges row 0 across as many columns as there are codes, while the title text
                // goes into cell 4 of row 2, outside this region.
                CellRangeAddress callRangeAddress = new CellRangeAddress(0, 0, 0, dtdata.Length - 1);
                int cc = sheet.AddMergedRegion(callRangeAddress);
                IRow titlerow = sheet.CreateRow(dtdataindex);
                titlerow.CreateCell(4).SetCellValue("统计报表");
                // The centred style is created once and given only to the title cell, so header
                // and data cells keep the default style.
                ICellStyle cellStyle = workbook.CreateCellStyle();
                cellStyle.VerticalAlignment = VerticalAlignment.Center;
                cellStyle.Alignment = HorizontalAlignment.Center;
                titlerow.GetCell(4).CellStyle = cellStyle;
                //创建表头列

                dtdataindex = dtdataindex + 1;
                // Declared outside the loop, so a code outside 1 to 14 matches no case and repeats
                // the previous column's label, or gets an empty label when it is the first column.
                string span = string.Empty;
                IRow tabletitleRow = sheet.CreateRow(dtdataindex);
                for (int i = 0; i < dtdata.Length; i++)
                {
                    // Header cell i and data cell k use the same index into the code list, so the
                    // code order from the model is the column order of the sheet.
                    switch (dtdata[i])
                    {
                        case "1":
                            span = "On_Dutylong";
                            break;
                        case "2":
                            span = "On_Workday";
                            break;
                        case "3":
                            span = "On_WorkLate";
                            break;
                        case "4":
                            span = "On_MorLate";
                            break;
                        case "5":
                            span = "On_BeforeWork";
                            break;
                        case "6":
                            span = "Off_Force";
                            break;
                        case "7":
                            span = "Off_EndLate";
                            break;
                        case "8":
                            span = "Off_Total";
                            break;
                        case "9":
                            span = "Off_BeforeOffwork";
                            break;
                        case "10":
                            span = "DispatchName";
                            break;
                        case "11":
                            span = "LongsDistance";
                            break;
                        case "12":
                            span = "YesORNo";
                            break;
                        case "13":
                            span = "OutDelayDays";
                            break;
                        case "14":
                            span = "On_OutDelayDays";
                            break;
                    }
                    tabletitleRow.CreateCell(i).SetCellValue(span);
                }
                dtdataindex = dtdataindex + 1;
                System.Data.DataTable dtFolder = new System.Data.DataTable();
                int cunt = 0;
                // Fetches the report rows scoped to the current account's company and admin flag.
                // The row count and the second table returned through the out parameters are not
                // read here.
                System.Data.DataTable dtNews = DispatchReportBLL.GetUserDispatchAccountReportStatus(this.CurrentAccount.CompanyId, model, this.IsAdmin, this.CurrentAccount, out cunt, out dtFolder);
                string exceldataorder = "";
                for (int x = 0; x < dtNews.Rows.Count; x++)
                {
                    IRow dataRow = sheet.CreateRow(dtdataindex);
                    for (int k = 0; k < dtdata.Length; k++)
                    {
                        // The code string is used as the DataTable column name, so each selected
                        // code needs a column with exactly that name or the indexer throws. A
                        // DBNull value becomes an empty string.
                        exceldataorder = dtNews.Rows[x][dtdata[k] ?? ""].ToString();
                        switch (dtdata[k])
                        {
                            case "4":
                                // Codes 4 to 14 drop trailing zeros and then a trailing dot from
                                // a value with a decimal point, so "12.50" becomes "12.5", "3.00"
                                // becomes "3" and "20" stays "20". Codes 1 to 3 are written
                                // unchanged.
                                exceldataorder = exceldataorder.Contains(".") ? exceldataorder.TrimEnd('0').TrimEnd('.') : exceldataorder;
                                break;
                            case "5":
                                exceldataorder = exceldataorder.Contains(".") ? exceldataorder.TrimEnd('0').TrimEnd('.') : exceldataorder;
                                break;
                            case "6":
                                exceldataorder = exceldataorder.Contains(".") ? exceldataorder.TrimEnd('0').TrimEnd('.') : exceldataorder;
                                break;
                            case "7":
                                exceldataorder = exceldataorder.Contains(".") ? exceldataorder.TrimEnd('0').TrimEnd('.') : exceldataorder;
                                break;
                            case "8":
                                exceldataorder = exceldataorder.Contains(".") ? exceldataorder.TrimEnd('0').TrimEnd('.') : exceldataorder;
                                break;
                            case "9":
                                exceldataorder = exceldataorder.Contains(".") ? exceldataorder.TrimEnd('0').TrimEnd('.') : exceldataorder;
                                break;
                            case "10":
                                exceldataorder = exceldataorder.Contains(".") ? exceldataorder.TrimEnd('0').TrimEnd('.') : exceldataorder;
                                break;
                            case "11":
                                exceldataorder = exceldataorder.Contains(".") ? exceldataorder.TrimEnd('0').TrimEnd('.') : exceldataorder;
                                break;
                            case "12":
                                exceldataorder = exceldataorder.Contains(".") ? exceldataorder.TrimEnd('0').TrimEnd('.') : exceldataorder;
                                break;
                            case "13":
                                exceldataorder = exceldataorder.Contains(".") ? exceldataorder.TrimEnd('0').TrimEnd('.') : exceldataorder;
                                break;
                            case "14":
                                exceldataorder = exceldataorder.Contains(".") ? exceldataorder.TrimEnd('0').TrimEnd('.') : exceldataorder;
                                break;
                        }
                        dataRow.CreateCell(k).SetCellValue(exceldataorder);
                    }
                    // Each table row takes the next sheet row, so table row x lands on sheet row 4
                    // + x.
                    dtdataindex += 1;
                }
                MemoryStream memoryStream = new MemoryStream();
                workbook.Write(memoryStream);
                // Write leaves the stream positioned at its end, so rewinding lets the FileResult
                // send the whole workbook from its first byte.
                memoryStream.Seek(0, SeekOrigin.Begin);
                return File(memoryStream,"application/vnd.ms-excel", "StatisticsReport.xls");
            }
            catch (Exception)
            {
                // A failure is passed on to the caller, not returned as a file of the workbook
                // built so far.
                throw;
            }
        }
    }
}
