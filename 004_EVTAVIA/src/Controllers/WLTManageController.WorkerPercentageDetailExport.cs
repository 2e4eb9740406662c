/*
 * Builds an .xls workbook that lists each worker's pay share for one month and project, and
 * returns it as a download. The action writes a merged title row and a two-level header, then runs
 * the SP_GetWorkerPercentageReportList stored procedure with the search fields and the current
 * user's id. Each result row becomes one sheet row, with pay amounts worked out from the row's
 * 分成方式 and unit prices. A row of SUM formulas follows the data, and column widths are widened to
 * fit their text. Any failure while the sheet is built is logged and rethrown; the finished
 * workbook is then written to memory and streamed back.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Linq.Expressions;
using static EVTAVIA.Common;
using DBUtility;
using DBUtility.Common;
using Newtonsoft.Json;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.HSSF.Util;
using NPOI.Util;
using System.Security.Cryptography;
using System.Text;
using NPOI.HPSF;
using NPOI.SS.Util;
using static EVTAVIA.Controllers.RALMEVELManageController;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        /// <summary>
        /// 导出工人分成明细报表
        /// </summary>
        /// <param name="data">搜索数据</param>
        /// <returns></returns>
        public FileResult ExportWorkerPercentageReportDetailData(WorkerPercentageReportDetailModel data)
        {
            // Declared outside the try so that the save step after the catch can still write it.
            HSSFWorkbook workbook = new HSSFWorkbook();
            #region 导出
            try
            {
                #region 表头样式
                ISheet sheet = workbook.CreateSheet("Sheet1");
                #endregion

                //第二行表头
                string[] headerText2 = new string[23] { "序号", "姓名", "身份证号", "班组分配人", "工种", "银行卡号", "是否班组长", "开户行", "联系电话", "进场日期", "备注", "应发合计", "桩应发", "材应发", "工班合计", "桩工班", "材工班", "合计", "桩", "材", "合计", "桩", "材" };
                //数据列
                string[] columnNames = new string[23] { "序号", "姓名", "身份证号", "班组分配人", "工种", "银行卡号", "是否班组长", "开户行", "联系电话", "进场日期", "备注", "应发金额", "桩应发金额", "材应发金额", "工班合计", "工班", "材工班", "桩数合计", "桩数", "材桩数", "方量合计", "方量", "材方量" };

                //数据起始行
                int j = 3;
                // Row layout: index 0 holds the title, indexes 1 and 2 hold the two header rows,
                // and data starts at index 3 (Excel row 4). That is why j starts at 3 and why the
                // total formulas begin at row 4.
                IRow sheetRow = sheet.CreateRow(0);
                //单元格
                ICell cell;
                ICellStyle headerStyle;
                IFont headerFont;

                //标题
                for (int i = 0; i < 23; i++)
                {
                    cell = sheetRow.CreateCell(i);
                    // Every one of the 23 title cells gets the full title text, not just the
                    // first. Only cell 0 shows after the merge, but the width loop at the end
                    // still measures all 23 copies.
                    cell.SetCellValue(data.MonthDate + " " + data.ProjectName + " 工人分成明细报表");
                    // A new style and font are made for each title cell, so this row adds 23
                    // styles to the workbook.
                    headerStyle = workbook.CreateCellStyle();
                    headerStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
                    headerFont = workbook.CreateFont();
                    headerFont.FontName = "黑体";
                    //设置字号
                    headerFont.FontHeightInPoints = 16;
                    //加粗
                    headerFont.Boldweight = (short)FontBoldWeight.Bold;
                    headerStyle.SetFont(headerFont);
                    cell.CellStyle = headerStyle;
                }
                // The title row is one merged cell across all 23 columns (0 to 22), merged once.
                // Only its text and style are shown.
                sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(0, 0, 0, 22));

                //第一行表头
                IRow table_header = sheet.CreateRow(1);
                // Row 1 is the upper header level. Only the columns named in the switch get a
                // label; the rest stay blank and are covered by the merges below.
                for (int i = 0; i < 23; i++)
                {
                    cell = table_header.CreateCell(i);
                    table_header.HeightInPoints = 20;
                    string headerValue = "";
                    switch (i)
                    {
                        case 0:
                            headerValue = "序号";
                            break;
                        case 1:
                            headerValue = "姓名";
                            break;
                        case 2:
                            headerValue = "身份证号";
                            break;
                        case 3:
                            headerValue = "班组分配人";
                            break;
                        case 4:
                            headerValue = "工种";
                            break;
                        case 5:
                            headerValue = "银行卡号";
                            break;
                        case 11:
                            headerValue = "应发金额";
                            break;
                        case 14:
                            headerValue = "工班";
                            break;
                        case 17:
                            headerValue = "桩数";
                            break;
                        case 20:
                            headerValue = "方量";
                            break;
                    }
                    cell.SetCellValue(headerValue);
                    headerStyle = workbook.CreateCellStyle();
                    headerStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
                    headerStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
                    headerStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
                    headerStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
                    headerStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
                    headerStyle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
                    headerFont = workbook.CreateFont();
                    headerFont.FontName = "宋体";
                    //设置字号
                    headerFont.FontHeightInPoints = 11;
                    //加粗
                    headerFont.Boldweight = (short)FontBoldWeight.Bold;
                    headerStyle.SetFont(headerFont);
                    cell.CellStyle = headerStyle;
                    // Each horizontal group is merged once, when the loop reaches its first
                    // column: 6-10 (no group label), 11-13 amounts, 14-16 shifts, 17-19 piles and
                    // 20-22 volume. The labels for the single columns come from row 2.
                    if (i == 6)
                    {
                        sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(1, 1, 6, 10));
                    }
                    else if (i == 11)
                    {
                        sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(1, 1, 11, 13));
                    }
                    else if (i == 14)
                    {
                        sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(1, 1, 14, 16));
                    }
                    else if (i == 17)
                    {
                        sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(1, 1, 17, 19));
                    }
                    else if (i == 20)
                    {
                        sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(1, 1, 20, 22));
                    }
                }

                //第二行表头
                IRow table_header2 = sheet.CreateRow(2);
                // Row 2 is the lower header level. headerText2 is indexed by the same position as
                // columnNames, so its labels line up with the data columns written later.
                for (int i = 0; i < 23; i++)
                {
                    cell = table_header2.CreateCell(i);
                    table_header2.HeightInPoints = 20;
                    if (i < headerText2.Length)
                        cell.SetCellValue(headerText2[i]);
                    headerStyle = workbook.CreateCellStyle();
                    headerStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
                    headerStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
                    headerStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
                    headerStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
                    headerStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
                    headerStyle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
                    headerFont = workbook.CreateFont();
                    headerFont.FontName = "宋体";
                    //设置字号
                    headerFont.FontHeightInPoints = 11;
                    //加粗
                    headerFont.Boldweight = (short)FontBoldWeight.Bold;
                    headerStyle.SetFont(headerFont);
                    cell.CellStyle = headerStyle;
                    // Columns 0-5 are merged down over rows 1 and 2. A merged region shows only
                    // its top-left cell, so the row-1 labels appear and the row-2 text in these
                    // columns stays hidden.
                    if (i <= 5)
                    {
                        //前几列上下两行合并
                        sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(1, 2, i, i));
                    }
                }

                // The literal string "undefined" is sent to the procedure as an empty team id, and
                // any other value is passed unchanged.
                data.TeamId = data.TeamId == "undefined" ? "" : data.TeamId;

                //查询数据
                DataTable ds_dt = new DataTable();

                SqlDbParameters paras = new SqlDbParameters();//执行存储过程的参数，用SqlDbParameters加入多个参数

                // The user id comes from the logged-in operator, not from the request, so the
                // procedure receives the caller's identity alongside the search fields.
                paras.AddParameter("userid", OperatorProvider.Provider.GetCurrent().UserId);//用AddParameter加入一个参数
                paras.AddParameter("MonthDate", data.MonthDate);//用AddParameter加入一个参数
                paras.AddParameter("ProjectName", data.ProjectName);//用AddParameter加入一个参数
                paras.AddParameter("projectId", data.ProjectId);//用AddParameter加入一个参数
                paras.AddParameter("ContractNum", data.ContractNum);//用AddParameter加入一个参数
                paras.AddParameter("teamId", data.TeamId);//用AddParameter加入一个参数
                paras.AddParameter("Status", data.Status);//用AddParameter加入一个参数
                paras.AddParameter("TeamName", data.TeamName);//用AddParameter加入一个参数
                paras.AddParameter("WorkerName", data.WorkerName);//用AddParameter加入一个参数

                // The context is disposed as soon as the procedure returns. The DataTable it
                // filled keeps its rows for the rest of the method.
                using (DbContext context = DbFactory.Base())
                {
                    ds_dt = context.FindTableByProcByPara("SP_GetWorkerPercentageReportList", paras, null, null, CommandType.StoredProcedure);
                }

                // With no result rows, neither data nor a total row is written. The file then has
                // only the title and header rows, and the width loop still runs over rows 0-2.
                if (ds_dt.Rows != null && ds_dt.Rows.Count > 0)
                {
                    int rowCount = ds_dt.Rows.Count;
                    #region 数据样式
                    // Every data cell shares this one style: an .xls workbook holds at most 4000
                    // cell styles, so a style per cell would fail after some 170 rows.
                    ICellStyle dataStyle = workbook.CreateCellStyle();
                    dataStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
                    dataStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
                    dataStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
                    dataStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
                    dataStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
                    dataStyle.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.00");
                    IFont dataFont = workbook.CreateFont();
                    dataFont.FontName = "宋体";
                    dataFont.FontHeightInPoints = 10;
                    dataStyle.SetFont(dataFont);
                    // The loop runs Rows.Count + 1 times. The extra last pass (r == Rows.Count)
                    // writes the total row directly below the data.
                    for (int r = 0; r <= ds_dt.Rows.Count; r++)
                    {
                        IRow rows = sheet.CreateRow(j);
                        if (r == ds_dt.Rows.Count)//最后一行的情况
                        {
                            //合计行
                            for (int a = 0; a < 23; a++)
                            {
                                // The total row creates its own style and font for each of its 23
                                // cells. The look matches the shared data style.
                                ICellStyle totalStyle = workbook.CreateCellStyle();
                                totalStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
                                totalStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
                                totalStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
                                totalStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
                                totalStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
                                totalStyle.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.00");
                                IFont totalFont = workbook.CreateFont();
                                totalFont.FontName = "宋体";
                                totalFont.FontHeightInPoints = 10;
                                totalStyle.SetFont(totalFont);
                                cell = rows.CreateCell(a);
                                // Only the numeric columns 11-13 and 17-22 get SUM formulas.
                                // Columns 14-16 hold text with a unit suffix, so they are left as
                                // blank bordered cells, like the other unsummed columns.
                                if (a == 0)
                                {
                                    cell.SetCellValue("合计");
                                    cell.CellStyle = totalStyle;
                                }
                                else if (a == 11)
                                {
                                    cell.CellStyle = totalStyle;
                                    // Each formula sums its column over the data rows, Excel rows 4
                                    // to rowCount + 3.
                                    cell.SetCellFormula("SUM(L4:L" + (rowCount + 3).ToString() + ")");
                                }
                                else if (a == 12)
                                {
                                    cell.CellStyle = totalStyle;
                                    cell.SetCellFormula("SUM(M4:M" + (rowCount + 3).ToString() + ")");
                                }
                                else if (a == 13)
                                {
                                    cell.CellStyle = totalStyle;
                                    cell.SetCellFormula("SUM(N4:N" + (rowCount + 3).ToString() + ")");
                                }
                                else if (a == 17)
                                {
                                    cell.CellStyle = totalStyle;
                                    cell.SetCellFormula("SUM(R4:R" + (rowCount + 3).ToString() + ")");
                                }
                                else if (a == 18)
                                {
                                    cell.CellStyle = totalStyle;
                                    cell.SetCellFormula("SUM(S4:S" + (rowCount + 3).ToString() + ")");
                                }
                                else if (a == 19)
                                {
                                    cell.CellStyle = totalStyle;
                                    cell.SetCellFormula("SUM(T4:T" + (rowCount + 3).ToString() + ")");
                                }
                                else if (a == 20)
                                {
                                    cell.CellStyle = totalStyle;
                                    cell.SetCellFormula("SUM(U4:U" + (rowCount + 3).ToString() + ")");
                                }
                                else if (a == 21)
                                {
                                    cell.CellStyle = totalStyle;
                                    cell.SetCellFormula("SUM(V4:V" + (rowCount + 3).ToString() + ")");
                                }
                                else if (a == 22)
                                {
                                    cell.CellStyle = totalStyle;
                                    cell.SetCellFormula("SUM(W4:W" + (rowCount + 3).ToString() + ")");
                                }
                                else
                                {
                                    cell.CellStyle = totalStyle;
                                }
                            }
                        }
                        else
                        {
                            // The row must carry every column read here and in the default branch
                            // below, or the DataRow indexer throws. A DBNull in any quantity
                            // column also throws in Convert.ToDecimal.
                            DataRow dr = ds_dt.Rows[r];
                            decimal pileDays = Convert.ToDecimal(dr["工班"]);
                            decimal materialDays = Convert.ToDecimal(dr["材工班"]);
                            decimal pileNum = Convert.ToDecimal(dr["桩数"]);
                            decimal materialPileNum = Convert.ToDecimal(dr["材桩数"]);
                            decimal pileVolume = Convert.ToDecimal(dr["方量"]);
                            decimal materialVolume = Convert.ToDecimal(dr["材方量"]);
                            // Each quantity is passed through FormatDecimal with the current
                            // user's DecimalLength before use. The totals and amounts below are
                            // therefore built from these returned values, not from the raw ones.
                            pileDays = Operator.Instance.FormatDecimal(pileDays, OperatorProvider.Provider.GetCurrent().DecimalLength, DigitHelper.DigitType.Money);
                            materialDays = Operator.Instance.FormatDecimal(materialDays, OperatorProvider.Provider.GetCurrent().DecimalLength, DigitHelper.DigitType.Money);
                            pileNum = Operator.Instance.FormatDecimal(pileNum, OperatorProvider.Provider.GetCurrent().DecimalLength, DigitHelper.DigitType.Money);
                            materialPileNum = Operator.Instance.FormatDecimal(materialPileNum, OperatorProvider.Provider.GetCurrent().DecimalLength, DigitHelper.DigitType.Money);
                            pileVolume = Operator.Instance.FormatDecimal(pileVolume, OperatorProvider.Provider.GetCurrent().DecimalLength, DigitHelper.DigitType.Money);
                            materialVolume = Operator.Instance.FormatDecimal(materialVolume, OperatorProvider.Provider.GetCurrent().DecimalLength, DigitHelper.DigitType.Money);
                            // Each total pairs the pile value with its material counterpart. For
                            // example, 工班 3 plus 材工班 1.5 gives a 工班合计 of 4.5.
                            decimal daysTotal = pileDays + materialDays;
                            decimal pileNumTotal = pileNum + materialPileNum;
                            decimal volumeTotal = pileVolume + materialVolume;
                            decimal amount = 0;
                            decimal pileAmount = 0;
                            decimal materialAmount = 0;
                            string daysTotalText = string.Empty;
                            string pileDaysText = string.Empty;
                            string materialDaysText = string.Empty;

                            //按分成方式计算应发金额
                            string billType = dr["分成方式"].ToString();
                            // The pay rule depends on 分成方式. Any value other than the three handled
                            // here leaves all three amounts at 0 and the three shift texts empty.
                            if (billType == "工班")
                            {
                                // Shift mode multiplies shifts by the unit price directly. For
                                // example, 3 shifts at 桩单价 200 give 600. Only this mode fills the
                                // shift texts, each followed by the row's 单位.
                                amount = pileDays * Convert.ToDecimal(dr["桩单价"]) + materialDays * Convert.ToDecimal(dr["材单价"]);
                                pileAmount = pileDays * Convert.ToDecimal(dr["桩单价"]);
                                materialAmount = materialDays * Convert.ToDecimal(dr["材单价"]);
                                daysTotalText = daysTotal.ToString() + dr["单位"].ToString();
                                pileDaysText = pileDays.ToString() + dr["单位"].ToString();
                                materialDaysText = materialDays.ToString() + dr["单位"].ToString();
                            }
                            else if (billType == "桩数")
                            {
                                // Pile mode divides the unit price by 100 first. For example, 20
                                // piles at 桩单价 150 give 20 × 1.5 = 30, and 4 material piles at 材单价
                                // 50 give 2, for an amount of 32.
                                amount = pileNum * (Convert.ToDecimal(dr["桩单价"]) / 100) + materialPileNum * (Convert.ToDecimal(dr["材单价"]) / 100);
                                pileAmount = pileNum * (Convert.ToDecimal(dr["桩单价"]) / 100);
                                materialAmount = materialPileNum * (Convert.ToDecimal(dr["材单价"]) / 100);
                            }
                            else if (billType == "按方量")
                            {
                                // Volume mode uses the same divide-by-100 rule as pile mode,
                                // applied to 方量 and 材方量.
                                amount = pileVolume * (Convert.ToDecimal(dr["桩单价"]) / 100) + materialVolume * (Convert.ToDecimal(dr["材单价"]) / 100);
                                pileAmount = pileVolume * (Convert.ToDecimal(dr["桩单价"]) / 100);
                                materialAmount = materialVolume * (Convert.ToDecimal(dr["材单价"]) / 100);
                            }
                            // The three amounts go through FormatDecimal again after the
                            // multiplication, so products of formatted quantities are formatted
                            // once more before they are written.
                            amount = Operator.Instance.FormatDecimal(amount, OperatorProvider.Provider.GetCurrent().DecimalLength, DigitHelper.DigitType.Money);
                            pileAmount = Operator.Instance.FormatDecimal(pileAmount, OperatorProvider.Provider.GetCurrent().DecimalLength, DigitHelper.DigitType.Money);
                            materialAmount = Operator.Instance.FormatDecimal(materialAmount, OperatorProvider.Provider.GetCurrent().DecimalLength, DigitHelper.DigitType.Money);

                            // Each cell's value is first built as a string. The numeric columns
                            // are then parsed back into numbers before writing.
                            for (int a = 0; a < 23; a++)
                            {
                                cell = rows.CreateCell(a);
                                cell.CellStyle = dataStyle;

                                string value = string.Empty;
                                // The default branch reads the result column named in columnNames.
                                // 桩数, 材桩数, 方量 and 材方量 therefore come straight from the row, not
                                // from the formatted locals; only their sums use those locals.
                                switch (columnNames[a])
                                {
                                    case "序号":
                                        // The serial number counts from 1 for the first data row,
                                        // whatever order the procedure returns.
                                        int serialNumber = r + 1;
                                        value = serialNumber.ToString();
                                        break;
                                    case "是否班组长":
                                        // The team-leader flag is turned into 是 or 否. A DBNull or
                                        // a value that cannot be read as a boolean throws here.
                                        value = Convert.ToBoolean(dr[columnNames[a]]) ? "是" : "否";
                                        break;
                                    case "工班合计":
                                        // The three shift texts are empty unless the row is in
                                        // shift mode. Columns 14-16 are written as text either
                                        // way.
                                        value = daysTotalText.ToString();
                                        break;
                                    case "工班":
                                        value = pileDaysText.ToString();
                                        break;
                                    case "材工班":
                                        value = materialDaysText.ToString();
                                        break;
                                    case "桩数合计":
                                        value = pileNumTotal.ToString();
                                        break;
                                    case "方量合计":
                                        value = volumeTotal.ToString();
                                        break;
                                    case "应发金额":
                                        value = amount.ToString();
                                        break;
                                    case "桩应发金额":
                                        value = pileAmount.ToString();
                                        break;
                                    case "材应发金额":
                                        value = materialAmount.ToString();
                                        break;
                                    default:
                                        value = dr[columnNames[a]].ToString();
                                        break;
                                }

                                //金额、数量列按数字写入
                                if ((a >= 11 && a <= 13) || (a >= 17 && a <= 22))
                                {
                                    // An empty or non-numeric value throws here. Like any failure
                                    // in this block, it is logged below and passed on.
                                    double number = Convert.ToDouble(value);
                                    // The value is run through FormatDouble with the same
                                    // DecimalLength and written as a number. This matters because
                                    // Excel's SUM skips text cells, so the total-row formulas
                                    // would ignore these columns if they held strings.
                                    number = Operator.Instance.FormatDouble(number, OperatorProvider.Provider.GetCurrent().DecimalLength, DigitHelper.DigitType.Money);
                                    cell.SetCellValue(number);
                                }
                                else
                                {
                                    // All other columns are written as text. Long digit strings
                                    // such as 身份证号 and 银行卡号 therefore keep every digit instead of
                                    // being stored as numbers limited to 15 significant digits.
                                    cell.SetCellValue(value);
                                }
                            }
                        }
                        // j moves down one row on both data and total passes, so the total lands
                        // at index rowCount + 3.
                        j += 1;
                    }
                    #endregion
                }

                //自适应列宽
                for (int columnNum = 0; columnNum < 23; columnNum++)
                {
                    // AutoSizeColumn gives a starting width. The loop below can only widen a
                    // column from there, never narrow it.
                    sheet.AutoSizeColumn(columnNum);
                    // Column widths are stored in 1/256 of a character width, so dividing by 256
                    // gives a character count.
                    int columnWidth = (int)sheet.GetColumnWidth(columnNum) / 256;
                    for (int rowNum = 0; rowNum <= sheet.LastRowNum; rowNum++)
                    {
                        IRow currentRow = sheet.GetRow(rowNum);
                        // Every row from 0 to LastRowNum was given all 23 cells, so GetCell never
                        // returns null here.
                        ICell currentCell = currentRow.GetCell(columnNum);
                        // Width is measured in bytes of Encoding.Default, not characters. Under a
                        // double-byte code page, an 8-character Chinese label counts as 16.
                        // Formula cells are measured by their formula text, such as SUM(L4:L13).
                        int length = Encoding.Default.GetBytes(currentCell.ToString()).Length;
                        columnWidth = columnWidth < length ? length : columnWidth;
                    }
                    // The widest byte count found is converted back to 1/256-character units.
                    // Because every title cell holds the full title, each column is at least as
                    // wide as the title's byte length.
                    sheet.SetColumnWidth(columnNum, columnWidth * 256);
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, under the report name. The bare throw
                // passes the original exception on with its stack trace intact.
                LoggerHelper.AutoWriteLog("工人分成明细报表", ex.Message);
                throw;
            }

            #region 保存Excel文件
            // Writing happens after the try, so a failure in Write or File is not logged by the
            // catch above.
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            workbook.Write(ms);
            // Write leaves the stream positioned at its end. The response is copied from the
            // current position, so without this rewind the download would be empty.
            ms.Seek(0, SeekOrigin.Begin);
            #endregion
            // The .xls name matches the binary HSSF format. The generic octet-stream type makes
            // browsers treat the response as a file download.
            return File(ms, "APPLICATION/OCTET-STREAM", "工人分成明细报表" + ".xls");
            #endregion
        }
    }
}
