/*
 * Exports dispatch give-back goods rows to an .xls workbook built with NPOI and returns it as a
 * file download. Separately, it returns a bill detail query as JSON. The export lays out fixed
 * header rows and fetches one set of rows from a data method. It writes each of those rows into
 * the sheet, then streams the workbook to FileContent. The JSON method wraps a service query's
 * table, total count and second table in a result object with a business status code.
 */
using System.Web.Mvc;
using System.Web.Http;
using System.Web;
using System;
using System.Data;
using Model;
using System.Data.SqlClient;
using DBUtility;
using System.Linq;

namespace EVTAVIA.Controllers
{
    public partial class WltDispatchController : BaseController
    {
        /// <summary>
        /// 导出调度给还货物报表
        /// </summary>
        public System.Web.Mvc.FileResult ExportGetDispatchGiveBackGoodsReportPtypeDetail(string PTypeID, int Page, int PageSize,string UserName, string DeliverBillDate, string BillID)
        {
            DataTable dt = new DataTable();
            // Row cursor: the first header row goes at index 5, the column header row at 15, and
            // data rows from 16 onward, one per loop pass.
            int id = 5;
            // 创建Excel
            NPOI.HSSF.UserModel.HSSFWorkbook workbook = new NPOI.HSSF.UserModel.HSSFWorkbook();
            // 创建SHEET
            NPOI.SS.UserModel.ISheet sheet = workbook.CreateSheet(ClassLibraryMD.CTMs.Service.LeaveReport.GiveHouseReportService.Report);
            // 行合并
            NPOI.SS.Util.CellRangeAddress region = new NPOI.SS.Util.CellRangeAddress(4, 0, 0, 3);
            // 创建行
            NPOI.SS.UserModel.IRow row = sheet.CreateRow(id);
            try
            {
                // Arguments are first row, last row, first column, last column, so this merges
                // columns 0 to 8 of row 6; the ranges on rows 7 to 9 follow the same pattern.
                region = new NPOI.SS.Util.CellRangeAddress(6, 6, 0, 8);
                int headRowIndex = sheet.AddMergedRegion(region);
                region = new NPOI.SS.Util.CellRangeAddress(7, 7, 0, 4);
                int headRowIndex1 = sheet.AddMergedRegion(region);
                region = new NPOI.SS.Util.CellRangeAddress(7, 7, 9, 13);
                int headRowIndex2 = sheet.AddMergedRegion(region);
                region = new NPOI.SS.Util.CellRangeAddress(8, 8, 0, 8);
                int q = sheet.AddMergedRegion(region);
                region = new NPOI.SS.Util.CellRangeAddress(8, 8, 9, 17);
                int qw = sheet.AddMergedRegion(region);
                region = new NPOI.SS.Util.CellRangeAddress(9, 9, 0, 17);
                int header10 = sheet.AddMergedRegion(region);

                (row.CreateCell(0)).SetCellValue("调度单号");
                (row.CreateCell(1)).SetCellValue("退货地址");
                (row.CreateCell(2)).SetCellValue("退货公司");
                (row.CreateCell(3)).SetCellValue("调车日期");
                (row.CreateCell(4)).SetCellValue("调车日期");
                (row.CreateCell(5)).SetCellValue("回库日期");

                // Jumps from row 5 to row 15 for the column header row, leaving the merged rows 6
                // to 9 between the two header rows.
                id = id + 10;
                row = sheet.CreateRow(id);

                (row.CreateCell(0)).SetCellValue("品种");
                (row.CreateCell(1)).SetCellValue("批次号");
                (row.CreateCell(2)).SetCellValue("调车日期");
                (row.CreateCell(3)).SetCellValue("规格型号");
                (row.CreateCell(4)).SetCellValue("净重");
                (row.CreateCell(5)).SetCellValue(ClassLibraryMD.CTMs.Service.LeaveReport.GiveHouseReportService.Kli);

                // Receives the total count from the query through its out parameter, while Page
                // and PageSize are passed in to choose the rows.
                int i1 = 0;
                id = id + 1;
                //数据拉取
                DataTable dt1 = WlStockRank.comMthod.LeaveHouseApply_Method.GetDispatchGiveBackGoodsReportPtypeDetail(DataList.GetSortKeyName(this),PTypeID, Page, PageSize, ClassLibraryMD.CTMs.Helper.CurrentStock, out i1, BillID, out dt);
                #region

                // With an empty table no data rows are written and the file holds only the header
                // rows; column 0 gets a one-based sequence number, so the fields run in columns 1
                // to 9.
                for (int i = 0; i <= dt1.Rows.Count - 1; i += 1)
                {
                    row = sheet.CreateRow(id);
                    (row.CreateCell(0)).SetCellValue(i + 1);
                    (row.CreateCell(1)).SetCellValue(dt1.Rows[i]["PointName"].ToString());
                    (row.CreateCell(2)).SetCellValue(dt1.Rows[i]["TuiCompany"].ToString());
                    (row.CreateCell(3)).SetCellValue(dt1.Rows[i]["TuiCompanyManager"].ToString());
                    (row.CreateCell(4)).SetCellValue(dt1.Rows[i]["TrainTime"].ToString());
                    (row.CreateCell(5)).SetCellValue(dt1.Rows[i]["BackHouseDate"].ToString());
                    (row.CreateCell(6)).SetCellValue(dt1.Rows[i]["PType"].ToString());
                    (row.CreateCell(7)).SetCellValue(dt1.Rows[i]["CosBillNO"].ToString());
                    (row.CreateCell(8)).SetCellValue(dt1.Rows[i]["PtypeSpec"].ToString());
                    (row.CreateCell(9)).SetCellValue(dt1.Rows[i]["PsNetWeight"].ToString());
                    id = id + 1;
                }

                #endregion

                // 输出Excel
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                // Write leaves the stream position at the end; seeking back to 0 lets the download
                // read the whole workbook instead of nothing.
                workbook.Write(ms);
                ms.Seek(0, System.IO.SeekOrigin.Begin);
                return FileContent(ms, ClassLibraryMD.CTMs.Service.LeaveReport.GiveHouseReportService.ContentType, UserName + "_" + DeliverBillDate + ClassLibraryMD.CTMs.Service.LeaveReport.GiveHouseReportService.ExportReportName);
            }
            catch (Exception e)
            {
                // On any exception the workbook is still written and returned under the same file
                // name, so the caller receives whatever rows were created before the failure.
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                workbook.Write(ms);
                ms.Seek(0, System.IO.SeekOrigin.Begin);
                return FileContent(ms, ClassLibraryMD.CTMs.Service.LeaveReport.GiveHouseReportService.ContentType, UserName + "_" + DeliverBillDate + ClassLibraryMD.CTMs.Service.LeaveReport.GiveHouseReportService.ExportReportName);
            }
        }

        public String GetDispatchGiveBackGoodsReportBillDetail(Model.Web_Query.GetDispatchGiveBackGoodsReportBillDetailModel data)
        {
            WebResResult BillREsult = new WebResResult();
            DataTable dt = new DataTable();
            DataTable dt2 = new DataTable();
            // Set by the service through its out parameter and reported as Count, the total number
            // of records.
            int intTotalCount = 0;
            try
            {
               dt =ClassLibraryMD.CTMs.Service.LeaveReport.GiveHouseReportService.TransportOrderDispatchQueryList(DataList.GetSortKeyName(this), data, ClassLibraryMD.CTMs.Helper.CurrentStock, out intTotalCount,out dt2);
                BillREsult.result = WlStockRank.comMthod.BusinessCode.OK;
                BillREsult.err = WlStockRank.comMthod.BusinessCode.Notice;
                BillREsult.Count = intTotalCount;//总记录数
                BillREsult.ds = dt;
                // The anonymous object takes its JSON keys from the member names, so the client
                // sees result, err, Count, ds and dt2.
                return Newtonsoft.Json.JsonConvert.SerializeObject(new { BillREsult.result, BillREsult.err, BillREsult.Count, BillREsult.ds, dt2 });
            }
            catch (Exception e)
            {
                // Only the status code changes here; Count, ds and dt2 are serialized as they
                // stand after the failed call.
                BillREsult.result = WlStockRank.comMthod.BusinessCode.Exception;
                BillREsult.err = WlStockRank.comMthod.BusinessCode.Notice;
                return Newtonsoft.Json.JsonConvert.SerializeObject(new { BillREsult.result, BillREsult.err, BillREsult.Count, BillREsult.ds, dt2 });
            }

        }
       
    }
}
