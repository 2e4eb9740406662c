/*
 * Builds an .xls workbook of per-employee performance totals and returns it as a file download. A
 * merged title row and a header row are written first. The method then queries Money records
 * joined to workers, passes them to FilterPercentageRuleDetail and groups the result by employee,
 * venue and bank name. It sums three amounts per group, sorts the rows by the requested column and
 * writes them below the header. A last row holds an Excel SUM formula for each numeric column, and
 * every column is then widened to fit its longest text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Web.Mvc;
using DBUtility;
using DBUtility.Common;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using static EVTAVIA.Controllers.RALMEVELManageController;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        #region 导出员工业绩报表
        /// <summary>
        /// 导出员工业绩报表
        /// </summary>
        /// <param name="data">员工业绩报表查询条件</param>
        /// <returns>Excel</returns>
        public FileResult ExportWorkerPercentageReportData(WorkerPercentageReportListModel data)
        {
            //使用NPOI操作Excel
            HSSFWorkbook workBook = new HSSFWorkbook();
            // Any failure while building the sheet is handled by the catch below, so no partially
            // built workbook is written to the response.
            try
            {
                // Holds one report row per grouped employee. It is filled from the query result,
                // sorted, then turned into a DataTable for writing.
                var data_percentage = new List<WorkerPercentageReport>();
                var sheet = workBook.CreateSheet("员工业绩报表");
                // strHeaders and strPropertys are read by the same index, so both must keep the
                // same length and order. Index 0 is the sequence column, and indexes 3 to 6 are
                // the numeric columns that get formulas in the total row.
                var strHeaders = new[] { "序号", "员工姓名", "娱乐场名", "能量次数", "排钟次数", "体验师次数", "合计" };
                var strPropertys = new[] { "id", "salesman", "renterName", "totalenergynum", "totalworkingnum", "experiencenum", "amounts" };
                // Zero-based sheet row where data begins: row 0 is the title and row 1 is the
                // header. It advances by one per written row, so after the loop it points just
                // past the total row.
                int rowIndex = 2;

                //标题行
                var titleRow = sheet.CreateRow(0);
                // Every title cell gets the same date-range text and a centred bold style. After
                // the merge below, only the first cell's text shows across the whole row.
                for (int iCell = 0; iCell < strHeaders.Length; iCell++)
                {
                    ICell titleCell = titleRow.CreateCell(iCell);
                    titleCell.SetCellValue(data.beginDate + "至" + data.endDate + "员工业绩报表");
                    var rightAlignedCellStyle = workBook.CreateCellStyle();
                    rightAlignedCellStyle.Alignment = HorizontalAlignment.Center;
                    var rightAlignedCellFont = workBook.CreateFont();
                    rightAlignedCellFont.FontName = "黑体";
                    rightAlignedCellFont.FontHeightInPoints = 10;
                    rightAlignedCellFont.Boldweight = (short)FontBoldWeight.Bold;
                    rightAlignedCellStyle.SetFont(rightAlignedCellFont);
                    titleCell.CellStyle = rightAlignedCellStyle;
                }
                // Merges row 0 from column 0 to the last header column, so the title spans the
                // table width.
                sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, strHeaders.Length - 1));

                //表头行
                var indexRow = sheet.CreateRow(1);
                for (int iCell = 0; iCell < strHeaders.Length; iCell++)
                {
                    // Row height is in twips, one twentieth of a point, so 400 gives a 20-point
                    // header row.
                    indexRow.Height = 400;
                    ICell cell = indexRow.CreateCell(iCell);
                    ICellStyle styseIndex = workBook.CreateCellStyle();
                    styseIndex.BorderBottom = BorderStyle.Thin;
                    styseIndex.BorderLeft = BorderStyle.Thin;
                    styseIndex.BorderRight = BorderStyle.Thin;
                    styseIndex.BorderTop = BorderStyle.Thin;
                    styseIndex.Alignment = HorizontalAlignment.Center;
                    styseIndex.VerticalAlignment = VerticalAlignment.Center;
                    IFont fontIndex = workBook.CreateFont();
                    fontIndex.FontName = "宋体";
                    fontIndex.FontHeightInPoints = 10;
                    fontIndex.Boldweight = (short)FontBoldWeight.Bold;
                    styseIndex.SetFont(fontIndex);
                    cell.CellStyle = styseIndex;
                    cell.SetCellValue(strHeaders[iCell]);
                }

                // The "all" choice is turned into an empty string before it is bound as the
                // @salesman parameter.
                data.salesman = data.salesman == "全部" ? "" : data.salesman;

                IEnumerable<GetPercentageRuleDetailModel> subsidyMoneyList = new List<GetPercentageRuleDetailModel>();
                // Sums Money per part name, user and calendar month of CreateTime, keeping only
                // rows with State 2 and SchemeAuditDetailId 0. The sum is cast to decimal(18,2).
                // The worker's true name comes from a correlated subquery.
                const string sqlText = "Select partName  as rentnerNum, (select trueName from worker where id=Money.UserId), DATEPART(YEAR,CreateTime) AS years,"
                                           + "DATEPART(month, CreateTime) AS months, cast(SUM(Money) as decimal(18,2)) as amounts From Money Inner Join worker On worker.id = Money.UserId "
                                           + "and Module = @module Where 1=1 AND Money.State = 2 AND Money.SchemeAuditDetailId = 0 AND ModulePartent = @modulePartent "
                                           + "Group By partName, UserId, DATEPART(YEAR,CreateTime), DATEPART(month, CreateTime) ";
                // Values are bound as named parameters instead of being joined into the SQL text.
                // @module takes CompanyId and @modulePartent takes the begin date. The other
                // parameters are added but not referenced in this query text.
                var sqlParms = new SqlDbParameters();
                sqlParms.AddParameter("@module", CompanyId);
                sqlParms.AddParameter("@modulePartent", data.beginDate);
                sqlParms.AddParameter("@endDate", data.endDate);
                sqlParms.AddParameter("@renterName", data.renterName);
                sqlParms.AddParameter("@role", data.role);
                sqlParms.AddParameter("@salesman", data.salesman);
                sqlParms.AddParameter("@type", 0);
                sqlParms.AddParameter("@keyword", "");
                sqlParms.AddParameter("@remark", "");

                // The context is disposed as soon as the query returns. The query is called with
                // its buffered flag set to true, so the results are read before the connection
                // closes.
                using (DbContext dbContext = new DbContext(PubConstant.ConnectionString, DbName))
                {
                    subsidyMoneyList = DapperExtensions.Query<GetPercentageRuleDetailModel>(dbContext,
                            sqlText,
                            sqlParms, null, true, null, CommandType.Text);
                }
                // If there are no rows, data_percentage stays empty and the sheet gets only the
                // title, the header and a total row whose formulas are SUM(0).
                if (subsidyMoneyList != null && subsidyMoneyList.Count() > 0)
                {
                    // Groups the filtered rows on salesman, renterName and bankname. Each group
                    // becomes one output row, so monthly rows for the same employee, venue and
                    // bank fold into a single line.
                    var subsidyMoneyListResult = FilterPercentageRuleDetail(subsidyMoneyList).GroupBy(x => new { x.salesman, x.renterName, x.bankname });
                    int startingPoint = 0;
                    foreach (var subsidyMoneyResult in subsidyMoneyListResult)
                    {
                        // Counts groups to fill id. The sheet's sequence column is renumbered from
                        // the sorted order when it is written, so this value does not appear in
                        // the file.
                        startingPoint = startingPoint + 1;
                        var energyTotalMoney = subsidyMoneyResult.Sum(x => x.totalenergynum);
                        var workingTotalMoney = subsidyMoneyResult.Sum(x => x.totalworkingnum);
                        var experienceTotalMoney = subsidyMoneyResult.Sum(x => x.experiencenum);
                        // Each column total is passed through FormatDecimalNumber with the Price
                        // digit type for this DbName before it is stored.
                        energyTotalMoney = DigitHelper.FormatDecimalNumber(energyTotalMoney, DbName, DigitHelper.DigitType.Price);
                        workingTotalMoney = DigitHelper.FormatDecimalNumber(workingTotalMoney, DbName, DigitHelper.DigitType.Price);
                        experienceTotalMoney = DigitHelper.FormatDecimalNumber(experienceTotalMoney, DbName, DigitHelper.DigitType.Price);
                        // The group comes from GroupBy, so it is never empty and FirstOrDefault
                        // never returns null. amounts is the sum of the three already formatted
                        // totals.
                        data_percentage.Add(new WorkerPercentageReport()
                        {
                            id = startingPoint,
                            salesman = subsidyMoneyResult.FirstOrDefault().salesman,
                            renterName = subsidyMoneyResult.FirstOrDefault().renterName,
                            bankname = subsidyMoneyResult.FirstOrDefault().bankname,
                            totalenergynum = energyTotalMoney,
                            totalworkingnum = workingTotalMoney,
                            experiencenum = experienceTotalMoney,
                            amounts = energyTotalMoney + workingTotalMoney + experienceTotalMoney
                        });
                    }
                }
                // orderType 0 sorts ascending and any other value sorts descending. An unknown or
                // missing orderField falls back to sorting by amounts.
                string orderField = data.orderField;
                switch (orderField)
                {
                    case "totalenergynum":
                        data_percentage = (data.orderType == 0 ? data_percentage.OrderBy(x => x.totalenergynum) : data_percentage.OrderByDescending(x => x.totalenergynum)).ToList();
                        break;
                    case "totalworkingnum":
                        data_percentage = (data.orderType == 0 ? data_percentage.OrderBy(x => x.totalworkingnum) : data_percentage.OrderByDescending(x => x.totalworkingnum)).ToList();
                        break;
                    case "experiencenum":
                        data_percentage = (data.orderType == 0 ? data_percentage.OrderBy(x => x.experiencenum) : data_percentage.OrderByDescending(x => x.experiencenum)).ToList();
                        break;
                    default:
                        data_percentage = (data.orderType == 0 ? data_percentage.OrderBy(x => x.amounts) : data_percentage.OrderByDescending(x => x.amounts)).ToList();
                        break;
                }
                //取得表格开始呈现数据条数
                var startRow = rowIndex + 1;
                // Data cells read their values from this table by the names in strPropertys, so
                // those names must match columns that ToDataTable produces from
                // WorkerPercentageReport.
                var dt = JsonHelper.ToDataTable<WorkerPercentageReport>(data_percentage);
                // Every data cell shares this one style: an .xls workbook holds at most 4000 cell
                // styles, so a style per cell would fail after several hundred rows.
                ICellStyle dataStyle = workBook.CreateCellStyle();
                dataStyle.BorderBottom = BorderStyle.Thin;
                dataStyle.BorderLeft = BorderStyle.Thin;
                dataStyle.BorderRight = BorderStyle.Thin;
                dataStyle.BorderTop = BorderStyle.Thin;
                dataStyle.Alignment = HorizontalAlignment.Left;
                dataStyle.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.00");
                IFont dataFont = workBook.CreateFont();
                dataFont.FontName = "宋体";
                dataFont.FontHeightInPoints = 10;
                dataStyle.SetFont(dataFont);
                // The loop runs one step past the last data row (<= instead of <). That extra
                // step, where iRow equals Rows.Count, writes the total row.
                for (int iRow = 0; iRow <= dt.Rows.Count; iRow++)
                {
                    IRow dataRow = sheet.CreateRow(rowIndex);
                    // Here iRow equals the number of data rows, so the formulas below cover
                    // exactly the rows written so far.
                    if (iRow == dt.Rows.Count)
                    {
                        for (int iList = 0; iList < strHeaders.Length; iList++)
                        {
                            // Column 0 holds the bold "合计" label. Columns 3 to 6 get SUM formulas,
                            // and columns 1 and 2 get only borders so the merged label area stays
                            // framed.
                            if (iList == 0)
                            {
                                ICell cell = dataRow.CreateCell(iList);
                                cell.SetCellValue("合计");
                                ICellStyle styseIndex = workBook.CreateCellStyle();
                                styseIndex.BorderBottom = BorderStyle.Thin;
                                styseIndex.BorderLeft = BorderStyle.Thin;
                                styseIndex.BorderRight = BorderStyle.Thin;
                                styseIndex.BorderTop = BorderStyle.Thin;
                                styseIndex.Alignment = HorizontalAlignment.Left;
                                IFont fontIndex = workBook.CreateFont();
                                fontIndex.FontName = "宋体";
                                fontIndex.FontHeightInPoints = 10;
                                fontIndex.Boldweight = (short)FontBoldWeight.Bold;
                                styseIndex.SetFont(fontIndex);
                                cell.CellStyle = styseIndex;
                            }
                            else if (iList == 3)
                            {
                                ICell cell = dataRow.CreateCell(iList);
                                ICellStyle styseIndex = workBook.CreateCellStyle();
                                styseIndex.BorderBottom = BorderStyle.Thin;
                                styseIndex.BorderLeft = BorderStyle.Thin;
                                styseIndex.BorderRight = BorderStyle.Thin;
                                styseIndex.BorderTop = BorderStyle.Thin;
                                styseIndex.Alignment = HorizontalAlignment.Left;
                                IFont fontIndex = workBook.CreateFont();
                                fontIndex.FontName = "宋体";
                                fontIndex.FontHeightInPoints = 10;
                                styseIndex.SetFont(fontIndex);
                                cell.CellStyle = styseIndex;
                                // Builds a formula by chaining each data cell with "+", for
                                // example SUM(D3+D4+0) for two rows. The trailing 0 closes the
                                // chain after the last "+", and with no rows it yields SUM(0).
                                string sumExcel = "SUM(";
                                // startRow is the 1-based Excel number of the first data row
                                // (zero-based rowIndex 2 is Excel row 3). The loop stops before
                                // iRow + startRow, which is the total row itself.
                                for (int iRowExcel = startRow; iRowExcel < iRow + startRow; iRowExcel++)
                                {
                                    sumExcel = sumExcel + "D" + iRowExcel + "+";
                                }
                                sumExcel = sumExcel + "0)";
                                cell.SetCellFormula(sumExcel);
                            }
                            else if (iList == 4)
                            {
                                ICell cell = dataRow.CreateCell(iList);
                                ICellStyle styseIndex = workBook.CreateCellStyle();
                                styseIndex.BorderBottom = BorderStyle.Thin;
                                styseIndex.BorderLeft = BorderStyle.Thin;
                                styseIndex.BorderRight = BorderStyle.Thin;
                                styseIndex.BorderTop = BorderStyle.Thin;
                                styseIndex.Alignment = HorizontalAlignment.Left;
                                IFont fontIndex = workBook.CreateFont();
                                fontIndex.FontName = "宋体";
                                fontIndex.FontHeightInPoints = 10;
                                styseIndex.SetFont(fontIndex);
                                cell.CellStyle = styseIndex;
                                string sumExcel = "SUM(";
                                for (int iRowExcel = startRow; iRowExcel < iRow + startRow; iRowExcel++)
                                {
                                    sumExcel = sumExcel + "E" + iRowExcel + "+";
                                }
                                sumExcel = sumExcel + "0)";
                                cell.SetCellFormula(sumExcel);
                            }
                            else if (iList == 5)
                            {
                                ICell cell = dataRow.CreateCell(iList);
                                ICellStyle styseIndex = workBook.CreateCellStyle();
                                styseIndex.BorderBottom = BorderStyle.Thin;
                                styseIndex.BorderLeft = BorderStyle.Thin;
                                styseIndex.BorderRight = BorderStyle.Thin;
                                styseIndex.BorderTop = BorderStyle.Thin;
                                styseIndex.Alignment = HorizontalAlignment.Left;
                                IFont fontIndex = workBook.CreateFont();
                                fontIndex.FontName = "宋体";
                                fontIndex.FontHeightInPoints = 10;
                                styseIndex.SetFont(fontIndex);
                                cell.CellStyle = styseIndex;
                                string sumExcel = "SUM(";
                                for (int iRowExcel = startRow; iRowExcel < iRow + startRow; iRowExcel++)
                                {
                                    sumExcel = sumExcel + "F" + iRowExcel + "+";
                                }
                                sumExcel = sumExcel + "0)";
                                cell.SetCellFormula(sumExcel);
                            }
                            else if (iList == 6)
                            {
                                ICell cell = dataRow.CreateCell(iList);
                                ICellStyle styseIndex = workBook.CreateCellStyle();
                                styseIndex.BorderBottom = BorderStyle.Thin;
                                styseIndex.BorderLeft = BorderStyle.Thin;
                                styseIndex.BorderRight = BorderStyle.Thin;
                                styseIndex.BorderTop = BorderStyle.Thin;
                                styseIndex.Alignment = HorizontalAlignment.Left;
                                IFont fontIndex = workBook.CreateFont();
                                fontIndex.FontName = "宋体";
                                fontIndex.FontHeightInPoints = 10;
                                styseIndex.SetFont(fontIndex);
                                cell.CellStyle = styseIndex;
                                string sumExcel = "SUM(";
                                for (int iRowExcel = startRow; iRowExcel < iRow + startRow; iRowExcel++)
                                {
                                    sumExcel = sumExcel + "G" + iRowExcel + "+";
                                }
                                sumExcel = sumExcel + "0)";
                                cell.SetCellFormula(sumExcel);
                            }
                            else
                            {
                                ICell cell = dataRow.CreateCell(iList);
                                ICellStyle styseIndex = workBook.CreateCellStyle();
                                styseIndex.BorderBottom = BorderStyle.Thin;
                                styseIndex.BorderLeft = BorderStyle.Thin;
                                styseIndex.BorderRight = BorderStyle.Thin;
                                styseIndex.BorderTop = BorderStyle.Thin;
                                styseIndex.Alignment = HorizontalAlignment.Left;
                                IFont fontIndex = workBook.CreateFont();
                                fontIndex.FontName = "宋体";
                                fontIndex.FontHeightInPoints = 10;
                                styseIndex.SetFont(fontIndex);
                                cell.CellStyle = styseIndex;
                                if (iList == 1)
                                {
                                    // Runs once, at column 1, and merges columns 0 to 2 of the
                                    // total row. startRow + iRow - 1 equals the zero-based index
                                    // of the current row: 3 + n - 1 = n + 2 for n data rows.
                                    sheet.AddMergedRegion(new CellRangeAddress(startRow + iRow - 1, startRow + iRow - 1, 0, 2));
                                }
                            }
                        }
                    }
                    else
                    {
                        // The data row index in the DataTable matches iRow, so rows come out in
                        // the sorted order of data_percentage.
                        DataRow rows = dt.Rows[iRow];
                        for (int iList = 0; iList < strHeaders.Length; iList++)
                        {
                            ICell cell = dataRow.CreateCell(iList);
                            cell.CellStyle = dataStyle;

                            // The sequence column ignores the stored id and shows iRow + 1, so it
                            // numbers rows 1, 2, 3 in their sorted order. Every other column is
                            // read from the table as text.
                            string criterion = strPropertys[iList] != "id" ? rows[strPropertys[iList]].ToString() : (iRow + 1).ToString();
                            // Columns 3 to 6 are written as numbers so the "0.00" format applies
                            // and the SUM formulas in the total row can add them. The other
                            // columns stay as text.
                            if (iList >= 3 && iList <= 6)
                            {
                                cell.SetCellValue(Convert.ToDouble(criterion));
                            }
                            else
                            {
                                cell.SetCellValue(criterion);
                            }
                        }
                    }
                    // Advances to the next sheet row. After the total row this leaves rowIndex one
                    // past the last used row.
                    rowIndex += 1;
                }
                // For each column, starts from NPOI's auto-size width and then widens it further
                // if any cell's text is longer.
                for (var iRow = 0; iRow < strHeaders.Length; iRow++)
                {
                    sheet.AutoSizeColumn(iRow);
                    // Column widths are stored in 1/256ths of a character, so dividing by 256
                    // gives a width in characters.
                    int columnWidth = (int)sheet.GetColumnWidth(iRow) / 256;
                    // Starts at row 1 to skip the merged title row, whose long text would
                    // otherwise widen the first column. Every row up to LastRowNum has all seven
                    // cells created, so GetCell does not return null here.
                    for (var indexRows = 1; indexRows <= sheet.LastRowNum; indexRows++)
                    {
                        IRow rows = sheet.GetRow(indexRows);
                        ICell cell = rows.GetCell(iRow);
                        // Measures text by its byte count under the default encoding, so
                        // characters that encode to more than one byte count as wider than
                        // single-byte ones.
                        int length = Encoding.Default.GetBytes(cell.ToString()).Length;
                        columnWidth = columnWidth < length ? length : columnWidth;
                    }
                    // Scales the character count back to 1/256 units for SetColumnWidth.
                    sheet.SetColumnWidth(iRow, columnWidth * 256);
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and passed on, so the caller gets the error, not a
                // partial file.
                ZennerexLogHelper.Error("导出员工业绩报表出错", ex.Message);
                throw;
            }
            //Excel完成
            MemoryStream memoryStreamFile = new MemoryStream();
            // The whole workbook is serialised into memory before the response is built.
            workBook.Write(memoryStreamFile);
            // Writing leaves the position at the end of the stream, so it is moved back to the
            // start; otherwise the FileResult would send no bytes.
            memoryStreamFile.Seek(0, SeekOrigin.Begin);
            // The stream is passed to the FileResult, which sends it as a binary .xls download
            // under a fixed file name.
            return File(memoryStreamFile, "application/vnd.ms-excel", "员工业绩报表.xls");
        }
        #endregion
    }
}
