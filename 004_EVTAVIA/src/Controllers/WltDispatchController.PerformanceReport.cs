/*
 * Exports per-user dispatch statistics as an Excel 97-2003 (.xls) download, and serves two JSON
 * endpoints for performance report data. The export builds a header row, fetches a DataTable from
 * BLL.WltDispatchManage for the current Model.Common login name and company ID, writes one sheet
 * row per table row, derives the last column, and streams the workbook back. Both JSON methods
 * pass the query model to the business layer. They wrap the returned table and record count in a
 * WebResResult serialized with Json.NET. On an exception they return an error payload instead of
 * throwing.
 */
using Model;
using Newtonsoft.Json;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System;
using System.Data;
using System.IO;
using System.Net.Http;
using System.Web;
using System.Web.Mvc;

namespace EVTAVIA.Controllers
{
    /// <summary>
    /// 发货单
    /// </summary>
    public partial class WltDispatchController : BaseController
    {

        /// <summary>
        /// 导出发货统计
        /// </summary>
        public FileResult ExportDispatchReportExcel(string DispatchDate_Begin, 
            string DispatchDate_End, string DispatchUserID, int Page, int PageSize)
        {
            HSSFWorkbook hssfworkbook = new HSSFWorkbook();
            
            // Row 0 holds the ten column titles, so data rows start at index 1.
            ISheet sheet1 = hssfworkbook.CreateSheet("发货统计报表");
            IRow rowTitle = sheet1.CreateRow(0);
            rowTitle.CreateCell(0).SetCellValue("序号");
            rowTitle.CreateCell(1).SetCellValue("客服");
            rowTitle.CreateCell(2).SetCellValue("发货订单数");
            rowTitle.CreateCell(3).SetCellValue("发货的产品数");
            rowTitle.CreateCell(4).SetCellValue("发货金额");
            rowTitle.CreateCell(5).SetCellValue("销售金额");
            rowTitle.CreateCell(6).SetCellValue("采购金额");
            rowTitle.CreateCell(7).SetCellValue("运费");
            rowTitle.CreateCell(8).SetCellValue("操作费");
            rowTitle.CreateCell(9).SetCellValue("盈利");

            try
            { 
                int recordCount = 0;
                // The date range, user filter and paging values are passed through unchanged,
                // together with the login name and company ID held in Model.Common.
                DataTable dtDispatch = BLL.WltDispatchManage.GetDispatchReportData(Model.Common.LogoutName, DispatchDate_Begin,
                        DispatchDate_End, DispatchUserID, Page, PageSize, Model.Common.CompanyID, out recordCount);

                for (int i = 0; i < dtDispatch.Rows.Count; i++)
                {
                    // Sheet row i + 1 leaves the title row intact, and column 0 gets a 1-based
                    // serial number.
                    IRow rowL = sheet1.CreateRow(i + 1);
                    rowL.CreateCell(0).SetCellValue(i + 1);
                    // Columns 1–8 copy the table's columns through ToolHelper.CheckNull, in the
                    // same order as the titles.
                    rowL.CreateCell(1).SetCellValue(ToolHelper.CheckNull(dtDispatch.Rows[i]["DispatchUserName"]));
                    rowL.CreateCell(2).SetCellValue(ToolHelper.CheckNull(dtDispatch.Rows[i]["OrderCount"]));
                    rowL.CreateCell(3).SetCellValue(ToolHelper.CheckNull(dtDispatch.Rows[i]["GoodsCount"]));
                    rowL.CreateCell(4).SetCellValue(ToolHelper.CheckNull(dtDispatch.Rows[i]["Amount"]));
                    rowL.CreateCell(5).SetCellValue(ToolHelper.CheckNull(dtDispatch.Rows[i]["Price"]));
                    rowL.CreateCell(6).SetCellValue(ToolHelper.CheckNull(dtDispatch.Rows[i]["PurchasePrice"]));
                    rowL.CreateCell(7).SetCellValue(ToolHelper.CheckNull(dtDispatch.Rows[i]["ShippingFee"]));
                    rowL.CreateCell(8).SetCellValue(ToolHelper.CheckNull(dtDispatch.Rows[i]["OperateFee"]));
                    ICell cellRate = rowL.CreateCell(9);
                    string rate;
                    if (Convert.ToDouble(dtDispatch.Rows[i]["OrderCount"]) != 0)
                    {
                        // For example, GoodsCount 3, Amount 7 and OrderCount 5 give (3 + 7) / 5 *
                        // 100 = 200, written as "200%". Math.Round keeps at most two decimals.
                        double rateValue = Math.Round((Convert.ToDouble(dtDispatch.Rows[i]["GoodsCount"])
                            + Convert.ToDouble(dtDispatch.Rows[i]["Amount"]))
                            / Convert.ToDouble(dtDispatch.Rows[i]["OrderCount"]) * 100, 2);
                        rate = rateValue.ToString() + "%";
                    }
                    else
                    {
                        // Rows with zero orders get the text "0.0000" with no percent sign, so
                        // this column mixes two formats.
                        rate = "0.0000";
                    }
                    // The rate is stored as a string cell, so Excel treats it as text rather than
                    // a number.
                    cellRate.SetCellValue(rate);
                }

                MemoryStream ms = new MemoryStream();
                hssfworkbook.Write(ms);
                // The stream must be rewound after Write, or the FileResult would start reading at
                // the end and send an empty file.
                long pos = ms.Seek(0, System.IO.SeekOrigin.Begin);
                // Every export is downloaded under the fixed name excel.xls.
                return File(ms, "application/vnd.ms-excel", "excel.xls");

            }
            catch (Exception)
            {
                // A failure is passed on to the caller, not returned as a file of the titles and
                // the rows written so far.
                throw;
            }

        }

        /// <summary>
        /// 获取绩效报表 - 客服查询
        /// </summary>
        /// <param name="data">json</param>
        public string GetPerformanceReportData(Model.Web_Query.GetPerformanceReportDataModel data)
        {
            // The flag is preset to success and only reset inside the catch.
            WebResResult res = new WebResResult();
            res.flag = WebResResult._FLAG_SUCCESS;

            try
            {
                int recordCount = 0;
                // The business layer returns the rows and reports the total count through the out
                // parameter.
                System.Data.DataTable DtAllLogangular = BLL.WltDispatchManage.GetPerformanceReportData(Model.Common.LogoutName, data, out recordCount, Model.Common.CompanyID);

                //封装返回信息
                res.flag = WebResResult._FLAG_SUCCESS;
                // Json.NET serializes a DataTable as an array of objects, with one property per
                // column.
                res.data = DtAllLogangular;
                res.totalCnt = recordCount;

                return JsonConvert.SerializeObject(res);

            }
            catch (Exception ex)
            {
                // The full exception text, including the stack trace, goes into the JSON response,
                // without the success flag set above.
                res.flag = null;
                res.info = ex.ToString();
                res.data = "获取数据发生异常";
                return JsonConvert.SerializeObject(res);
            }
        }

        /// <summary>
        /// 获取绩效报表 - 查询详情
        /// </summary>
        /// <param name="data">json</param>
        public string GetPerformanceReportDetailData(Model.Web_Query.GetPerformanceReportDataModel data)
        {
            WebResResult res = new WebResResult();
            res.flag = WebResResult._FLAG_SUCCESS;

            try
            {
                int recordCount = 0;
                // The detail query uses the same model type as the summary and differs only in the
                // business-layer method it calls.
                System.Data.DataTable DtAllLogangular = BLL.WltDispatchManage.GetPerformanceReportDetailData(Model.Common.LogoutName, data, out recordCount, Model.Common.CompanyID);

                //封装返回信息
                res.flag = WebResResult._FLAG_SUCCESS;
                res.data = DtAllLogangular;
                res.totalCnt = recordCount;

                return JsonConvert.SerializeObject(res);

            }
            catch (Exception ex)
            {
                // Errors are handled as in the summary method: the flag is cleared, and the
                // exception text and a fixed message are returned.
                res.flag = null;
                res.info = ex.ToString();
                res.data = "获取数据发生异常";
                return JsonConvert.SerializeObject(res);
            }
        }
    }
}
