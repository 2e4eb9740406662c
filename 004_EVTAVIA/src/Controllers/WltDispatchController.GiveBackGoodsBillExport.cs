using System;
using System.Web;
using System.Web.Mvc;
using Model;
using static Model.Web_Query;
using BLL;
using System.Web.Http;
using BaseHash;
using System.Data;
using System.IO;
using DBUtility;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace EVTAVIA.Controllers
{
    /// <summary>
    /// 单据相关操作类
    /// 什么是单据：由各用户在系统中实际操作时产生的表格类型的数据
    /// </summary>
    public partial class WltDispatchController : BaseController
    {
        #region 导出返货执行对账明细
        /// <summary>
        /// Builds an .xls sheet starting at row index 4 (rows 0-3 stay empty): two header rows,
        /// then one numbered row per record. A failure is passed on to the caller, not returned
        /// as a partial workbook.
        /// </summary>
        public FileResult ExportGetDispatchGiveBackGoodsReportBillDetail(GetDispatchGiveBackGoodsReportBillDetailModel data)
        {
            //获取问题数据
            DataTable WrongdataTable = new DataTable();
            //行索引
            int myRowIndex = 4;
            //表格
            HSSFWorkbook workbook = new HSSFWorkbook();
            //工作表
            ISheet sheet = workbook.CreateSheet("返货执行对账明细");
            //合并单元格
            NPOI.SS.Util.CellRangeAddress range = new NPOI.SS.Util.CellRangeAddress(0, 0, 0, 10);
            //行
            IRow row = sheet.CreateRow(myRowIndex);
            // The merges span rows 0-1, but the header cells below are written to rows 4 and 5, so
            // the merged regions cover empty cells and do not join the two header rows.
            try
            {
                //合并单元格
                range = new NPOI.SS.Util.CellRangeAddress(0, 1, 0, 0);
                //开始合并单元格
                sheet.AddMergedRegion(range);

                //合并单元格
                range = new NPOI.SS.Util.CellRangeAddress(0, 1, 1, 1);
                //开始合并单元格
                sheet.AddMergedRegion(range);

                //合并单元格
                range = new NPOI.SS.Util.CellRangeAddress(0, 1, 2, 2);
                //开始合并单元格
                sheet.AddMergedRegion(range);

                //合并单元格
                range = new NPOI.SS.Util.CellRangeAddress(0, 1, 3, 3);
                //开始合并单元格
                sheet.AddMergedRegion(range);

                //合并单元格
                range = new NPOI.SS.Util.CellRangeAddress(0, 1, 4, 4);
                //开始合并单元格
                sheet.AddMergedRegion(range);

                //合并单元格
                range = new NPOI.SS.Util.CellRangeAddress(0, 1, 5, 5);
                //开始合并单元格
                sheet.AddMergedRegion(range);

                //合并单元格
                range = new NPOI.SS.Util.CellRangeAddress(0, 1, 6, 6);
                //开始合并单元格
                sheet.AddMergedRegion(range);

                //标题
                ICell cell = row.CreateCell(1);
                cell.SetCellValue("品牌");

                // Header columns 1-7 stand over data columns 1-7 (Brand to WHCode); data column 0
                // is the row number.
                cell = row.CreateCell(2);
                cell.SetCellValue("年份");

                cell = row.CreateCell(3);
                cell.SetCellValue("月份");

                cell = row.CreateCell(4);
                cell.SetCellValue("省份");

                cell = row.CreateCell(5);
                cell.SetCellValue("客户ID");

                cell = row.CreateCell(6);
                cell.SetCellValue("客户编码");

                cell = row.CreateCell(7);
                cell.SetCellValue("客户名称");

                //升行
                myRowIndex += 1;
                // The second header row writes only columns 11-16, which lie past the last data
                // column (10).
                row = sheet.CreateRow(myRowIndex);

                //标题
                cell = row.CreateCell(11);
                cell.SetCellValue("状态");

                //标题
                cell = row.CreateCell(12);
                cell.SetCellValue("暂存点");

                //标题
                cell = row.CreateCell(13);
                cell.SetCellValue("暂存点名称");

                //标题
                cell = row.CreateCell(14);
                cell.SetCellValue("库房ID");

                //标题
                cell = row.CreateCell(15);
                cell.SetCellValue("库房名称");

                //标题
                cell = row.CreateCell(16);
                cell.SetCellValue("库房编号");

                //行索引加一次
                myRowIndex += 1;

                //获取数据
                int dataCount = 0;
                // dataCount and WrongdataTable are filled by reference but not read afterwards.
                DataTable dt = BLLOtherNr.GetDispatchGiveBackGoodsReportBillDetail(BLLSessionWeb.Instance.GetBLLSession(this), data, Request, ref dataCount, ref WrongdataTable);

                //数据索引
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    //行
                    row = sheet.CreateRow(myRowIndex);

                    // Row numbers are 1-based, so the first record shows 1 even though its sheet
                    // row index is 6.
                    row.CreateCell(0).SetCellValue(i + 1);
                    // Each field is converted with JsonTo<string>() before being written as text,
                    // so years, months and IDs land as text cells, not numbers.
                    row.CreateCell(1).SetCellValue(dt.Rows[i]["Brand"].JsonTo<string>());
                    row.CreateCell(2).SetCellValue(dt.Rows[i]["OrderYear"].JsonTo<string>());
                    row.CreateCell(3).SetCellValue(dt.Rows[i]["OrderMonth"].JsonTo<string>());
                    row.CreateCell(4).SetCellValue(dt.Rows[i]["Province"].JsonTo<string>());
                    row.CreateCell(5).SetCellValue(dt.Rows[i]["WHType"].JsonTo<string>());
                    row.CreateCell(6).SetCellValue(dt.Rows[i]["WHTypeName"].JsonTo<string>());
                    row.CreateCell(7).SetCellValue(dt.Rows[i]["WHCode"].JsonTo<string>());
                    row.CreateCell(8).SetCellValue(dt.Rows[i]["PlanID"].JsonTo<string>());
                    row.CreateCell(9).SetCellValue(dt.Rows[i]["PlanNo"].JsonTo<string>());
                    row.CreateCell(10).SetCellValue(dt.Rows[i]["GiveBackBillNo"].JsonTo<string>());

                    //行索引加一次
                    myRowIndex += 1;
                }

                // The stream is not disposed here because File() reads it after the action
                // returns.
                MemoryStream ms = new MemoryStream();
                workbook.Write(ms);

                //重设stream索引
                long OldPosition = ms.Seek(0, SeekOrigin.Begin);//写入之前的流位置

                // The name parts are start time, end time, a fixed title, the bill number and the
                // ".xls" extension.
                return File(ms, "application/octet-stream", CommonNr.Instance.GetExportFileName(new string[] { data.StartTime, data.EndTime, "返货执行对账明细", data.BillNo, ".xls" }));
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
    }
}
