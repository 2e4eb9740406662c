/*
 * Builds a give-back-goods report in two forms: an .xls export and a paged JSON detail view. Both
 * actions pass the current StallID and LoginName to RalmevelDispatchBll. Both still return a
 * response when the query throws: the export returns the workbook as built so far, and the detail
 * call returns a warning result.
 */
using System;
using System.Data;
using System.IO;
using System.Web;
using System.Web.Mvc;
using DBUtility;
using static Model.Web_Query;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.HPSF;
using NPOI.POIFS.FileSystem;
using NPOI.SS.UserModel;
using BLL;

namespace EVTAVIA.Controllers
{
    public partial class RalmevelDispatchController : BaseController
    {
        /// <summary>
        /// Row 0 holds only the title and four label cells at columns 9 to 19, with no values
        /// written next to the labels.
        /// </summary>
        public FileResult ExportGetDispatchGiveBackGoodsReport(GetDispatchGiveBackGoodsReportDataModel data)
        {
            HSSFWorkbook hssfworkbook = new HSSFWorkbook();

            NPOI.SS.UserModel.ISheet sheet = hssfworkbook.CreateSheet("回单登记汇总");
            IRow rowAA = sheet.CreateRow(0);
            rowAA.CreateCell(9).SetCellValue("回单登记汇总表");
            rowAA.CreateCell(13).SetCellValue("开始日期：");
            rowAA.CreateCell(15).SetCellValue("结束日期：");
            rowAA.CreateCell(17).SetCellValue("打印时间：");
            rowAA.CreateCell(19).SetCellValue("打印人：");
            try
            {
                int intOutTotal = 0;
                DataTable dtpt = RalmevelDispatchBll.GetDispatchGiveBackGoodsReportExport(this.StallID, data, this.LoginName,ref intOutTotal);
                for (int i = 0; i < dtpt.Rows.Count; i++)
                {
                    // Data starts at sheet row 1 and column 0 holds a 1-based sequence number, so
                    // DataTable row 2 lands on sheet row 3 with number 3.
                    IRow row = sheet.CreateRow(i + 1);
                    row.CreateCell(0).SetCellValue(i+1);
                    row.CreateCell(1).SetCellValue(dtpt.Rows[i]["InDate"].ToString());
                    row.CreateCell(2).SetCellValue(dtpt.Rows[i]["TransBillID"].ToString());
                    row.CreateCell(3).SetCellValue(dtpt.Rows[i]["BillID"].ToString());
                    row.CreateCell(4).SetCellValue(dtpt.Rows[i]["ReceiveUnit"].ToString());
                }
                MemoryStream ms = new MemoryStream();
                hssfworkbook.Write(ms);
                // Write leaves the stream positioned at its end, so it is rewound; otherwise File
                // would send an empty body.
                long lctetets = ms.Seek(0, SeekOrigin.Begin);
                return File(ms, "application/vnd.ms-excel", "回单登记汇总.xls");
            }
            catch(Exception e)
            {
                // The fallback file holds the header row plus any data rows added before the
                // failure.
                MemoryStream ms = new MemoryStream();
                hssfworkbook.Write(ms);
                long lctests = ms.Seek(0, SeekOrigin.Begin);
                return File(ms, "application/vnd.ms-excel", "回单登记汇总.xls");
            }
            
        }
        public string GetDispatchGiveBackGoodsReportPtypeDetail(string PTypeID, int Page, int PageSize, string BillID)
        {
            WebResResult result = new WebResResult();
            DataTable dt = new DataTable();
            DataTable dt1 = new DataTable();
            int intOutTotal = 0; ;
            try
            {
                // Page and PageSize go straight to the business layer; intOutTotal and dt1 come
                // back by ref as the total count and the footer table.
                dt = RalmevelDispatchBll.GetDispatchGiveBackGoodsReportPtypeDetail(this.StallID, PTypeID, Page, PageSize, this.LoginName, ref intOutTotal, BillID, ref dt1);
                result.resMark = ResultType.success;
                result.countSize = 100;
                result.total = intOutTotal;
                result.rows = dt;
                return JsonHandle.SerializeObject(new { resMark = result.resMark, countSize = result.countSize, total = result.total, rows = result.rows, footer = dt1 });
            }
            catch (Exception ee)
            {
                // On failure total and rows keep their WebResResult defaults, and footer is dt1,
                // still the empty table unless the call reassigned it before throwing.
                result.resMark = ResultType.warning;
                result.countSize = 102;
                return JsonHandle.SerializeObject(new { resMark = result.resMark, countSize = result.countSize, total = result.total, rows = result.rows, footer = dt1 });
            }
        }
    }
}
