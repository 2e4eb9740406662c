/*
 * Controller actions for dispatch screens that either build an Excel download or return JSON
 * strings. The export action runs a business-layer report query, writes each row into an in-memory
 * HSSF workbook, and returns it as an .xls file. Every other action returns a WebResResult-shaped
 * JSON string in which code 0 means success and -1 means failure; errors are caught and reported
 * in that JSON rather than thrown. Data comes either from BLLFactory business objects using
 * FactoryCache.DbIndex or from raw SQL run through a DbContext opened on the main database for the
 * current user.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using DBUtility;
using BLL.Interface;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace EVTAVIA.Controllers
{
    /// <summary>
    /// 订单运单和配单管理
    /// </summary>
    public partial class WltDispatchController : BaseController
    {

       
        /// <summary>
        /// 导出惯用承运商科目
        /// </summary>
        public FileResult ExportCollectionAtypeData(Model.Web_Query.GetUserDispatchAccountReportModel model)
        {

            // The workbook is the legacy .xls format, which matches the "application/vnd.ms-excel"
            // content type and the ".xls" name given to File below.
            HSSFWorkbook book = new HSSFWorkbook();
            ISheet sheet = book.CreateSheet("运费科目报表");

            IRow row = sheet.CreateRow(0);
            row.CreateCell(0).SetCellValue("车牌号");
            row.CreateCell(1).SetCellValue("司机姓名");
            row.CreateCell(2).SetCellValue("承运商");
            try
            {
                DataTable dt = new DataTable();
                DataTable reportData = BLLFactory<WLTAccountBLL>.Instance.GetUserDispatchAccountReport(FactoryCache.DbIndex, model, this.CurrentUser);
                for (int i = 0; i < reportData.Rows.Count; i++)
                {
                    // Data rows start at sheet row 1 because row 0 holds the headers.
                    IRow r = sheet.CreateRow(i + 1);
                    // Column 0 gets the 1-based position of the data row, not a value from the
                    // report, so the first data row at sheet row 1 gets the number 1.
                    r.CreateCell(0).SetCellValue(i + 1);
                    r.CreateCell(1).SetCellValue(reportData.Rows[i]["DriverName"].ToString());


                    ICell cell_1 = r.CreateCell(2);
                    var text_1 = reportData.Rows[i]["ApporvalRemark"].ToString();
                    char[] aaatc_1 = new char[1];
                    aaatc_1[0] = (char)10;
                    // Line feeds are trimmed from both ends first, then carriage returns, each in
                    // a single pass. For example "abc\r\n" becomes "abc\r" and then "abc", while
                    // "abc\n\r" becomes "abc\n" after the second trim.
                    string aaa_1 = text_1.Trim(aaatc_1);
                    char[] bbb_1 = new char[1];
                    bbb_1[0] = (char)13;
                    cell_1.SetCellValue(aaa_1.Trim(bbb_1));
                }

                MemoryStream ms = new MemoryStream();
                book.Write(ms);
                // The stream is rewound after writing because the file result reads from the
                // current position; without this the download would start at the end of the stream
                // and be empty.
                ms.Seek(0, SeekOrigin.Begin);
                return File(ms, "application/vnd.ms-excel", "运费科目报表.xls");
            }
            catch (Exception)
            {
                // A bare throw rethrows the exception with its original stack, so export errors
                // reach the MVC pipeline instead of becoming a JSON error.
                throw;
            }
        }

        /// <summary>
        /// 获取司机列表
        /// </summary>
        public string GetDeliveryUserList()
        {
            WebResResult result = new WebResResult();
            // Code starts at -1 so any path that fails before success is reported as a failure.
            result.code = -1;
            try
            {
                using (DBUtility.DbContext dbb = DBUtility.DbContext.GetContext(WltDbContext.DbIndexArray.主库.Name, this.CurrentUser))
                {
                    // Only users whose usertype is 255 are returned, with all of their columns.
                    string sql = "select * from users where usertype=255";
                    int? timeout = null;
                    DataTable dt = dbb.ExecuteDataTable(sql, null, null, timeout, CommandType.Text);
                    result.code = 0;
                    result.data = dt;
                    return JsonHelper.ToJson(result);
                }
            }
            catch (Exception ex)
            {
                // On failure the client still gets a data field, an empty table, along with the
                // exception message.
                result.AddMessage(ex.Message);                
                result.data = new DataTable();
                return JsonHelper.ToJson(result);
            }
        }

        /// <summary>
        /// 刷新配送单体积重量
        /// </summary>
        public string RefreshVolumeWeight(string CarLoadBillID)
        {
            WebResResult result = new WebResResult();
            result.code = -1;
            try
            {
                // The business layer does the recalculation; the response carries only the code
                // and has no data.
                BLLFactory<DeliveryBLL>.Instance.RefreshVolumeWeight(FactoryCache.DbIndex, CarLoadBillID, this.CurrentUser);
                result.code = 0;
                return JsonHelper.ToJson(result);
            }
            catch (Exception ex)
            {
                result.AddMessage(ex.Message);
                result.data = "";
                return JsonHelper.ToJson(result);
            }
        }


        /// <summary>
        /// 获取订单明细
        /// </summary>
        public string GetDispatchBillDetailData(string Vchcode, string BillType, string BillTypeID)
        {
            WebResResult result = new WebResResult();
            result.code = -1;
            try
            {
                DataTable tipDt = new DataTable();
                // tipDt is filled by the business call through the ref parameter and sent back
                // alongside the detail rows.
                DataTable dt = BLLFactory<DispatchBLL>.Instance.GetDispatchBillDetailData(FactoryCache.DbIndex, Vchcode, BillType, BillTypeID, ref tipDt, this.CurrentUser);
                result.code = 0;
                result.data = dt;
                // An anonymous object is serialized here instead of result, so the success JSON
                // has only code, data and tipData and no messages.
                return JsonHelper.ToJson(new { code = 0, data = dt, tipData = tipDt });
            }
            catch (Exception ex)
            {
                result.AddMessage(ex.Message);
                result.data = new DataTable();
                return JsonHelper.ToJson(result);
            }
        }


        /// <summary>
        /// 获取系统从那天开始计费
        /// </summary>
        public string GetNumberPDate()
        {
            WebResResult result = new WebResResult();
            result.code = -1;
            try
            {
                using (DbContext dbb = DbContext.GetContext(WltDbContext.DbIndexArray.主库.Name, this.CurrentUser))
                {
                    string sql = @"select TCWDate from dbo.TComputingWeight";
                    int? timeout = null;
                    result.code = 0;
                    // Reads a single TCWDate value as a string; code is set to 0 before the read,
                    // and a failure here is caught and code is set back to -1 with the literal
                    // "TCWDate" as data.
                    result.data = DBUtility.DapperExtensions.ExecuteSingle<string>(dbb, "TCWDate", sql, null, null, timeout, CommandType.Text);
                    return JsonHelper.ToJson(result);
                }
            }
            catch (Exception e)
            {
                result.AddMessage(e.Message);
                result.code = -1;
                result.data = "TCWDate";
                return JsonHelper.ToJson(result);
            }
        }


        /// <summary>
        /// 获取默认的查询天数
        /// </summary>
        public string GetDefaultQueryDays()
        {
            WebResResult result = new WebResResult();
            DataTable dt = new DataTable();
            try
            {
                using (DbContext dbb = DbContext.GetContext(WltDbContext.DbIndexArray.主库.Name, this.CurrentUser))
                {
                    string sql = @"select QueryDateRange from dbo.TComputingWeight";
                    int? timeout = null;
                    // Every row of TComputingWeight is returned as a table, not just a single
                    // value.
                    dt = dbb.ExecuteDataTable(sql, null, null, timeout, CommandType.Text);
                }
                // Code is set only after the using block has disposed the context, so a failure
                // while closing the connection is still reported as an error.
                result.code = 0;
                result.data = dt;
                return JsonHelper.ToJson(result);
            }
            catch (Exception e)
            {
                // On failure data is left at its default, and only the message and code -1 are
                // sent.
                result.AddMessage(e.Message);
                result.code = -1;
                return JsonHelper.ToJson(result);
            }
        }


        /// <summary>
        /// 查询客户发给当前承运商退货单
        /// </summary>
        public string GetDispatchGiveBackGoodsReport(Model.Web_Query.GetDispatchGiveBackGoodsReportDataModel data)
        {
            WebResResult result = new WebResResult();
            DataTable r = new DataTable();
            int total = 0;
            try
            {
                // total is filled through the ref parameter with the count the business layer
                // reports, for the client's paging.
                r = BLLFactory<PDACenterBLL>.Instance.GetDispatchGiveBackGoodsReport(FactoryCache.DbIndex, data,this.CurrentUser, ref total);
                result.code = 0;
                // A fixed "msg" message is added even when the call succeeds.
                result.AddMessage("msg");
                result.total = total;
                result.data = r;
                return JsonHelper.ToJson(result);
            }
            catch (Exception)
            {
                // The exception's own message is discarded and replaced by a fixed key, so every
                // failure looks the same to the client.
                result.AddMessage("DidNotFundDeta");
                result.code = -1;
                return JsonHelper.ToJson(result);
            }
        }

    }

}
