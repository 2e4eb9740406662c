/*
 * Builds a downloadable Excel 97-2003 (.xls) report of E-card account income and expense records.
 * The action turns its query arguments into a GraspPayData filter and fetches records through
 * GraspPayAction.GetAccountDataScreen. When the result code is "1000", it deserializes the JSON
 * payload. It then writes filter-summary rows, a column header row and one row per record into an
 * NPOI workbook, which is streamed back as a file. Any other result code still produces a workbook
 * with the summary and header rows but no data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Script.Serialization;
using WLT_PAY;
using Newtonsoft.Json;
using NPOI.HSSF.UserModel;
using NPOI.HPSF;
using NPOI.POIFS.FileSystem;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace EVTAVIA.Controllers
{
    /// <summary>
    /// 收发货单位E卡通交易相关接口
    /// </summary>
    public partial class WLTManageController : BaseController
    {
        #region 导出E卡通账户收支信息
        /// <summary>
        /// 导出E卡通账户收支信息
        /// </summary>
        public FileResult ExportPayAccountData(string Business_ID, string Date, string TradeBillID, string Pay_Type, string Status, string BusinessName, string TypeName, string StatusName)
        {
            WLT_PAY.GraspPayData paydata = new WLT_PAY.GraspPayData();
            paydata["EntCore_ID"] = string.Concat(Business_ID, "");//企业核心ID

            // Date must parse as a date, otherwise Convert.ToDateTime throws before any query
            // runs; the summary row below prints the raw Date string, not this normalized form.
            paydata["Date"] = Convert.ToDateTime(Date).ToString("yyyy-MM-dd");//交收日期
            paydata["TradeBillID"] = TradeBillID;//交收编号
            // The "全部" (all) choice is sent as an empty filter; any other value is passed through
            // unchanged.
            paydata["PayType"] = Pay_Type == "全部" ? "" : Pay_Type;//收支类型
            paydata["PayStatus"] = Status == "全部" ? "" : Status;//状态
            WLT_PAY.ResultMsg result = WLT_PAY.GraspPayAction.GetAccountDataScreen(paydata, WLT_PAY.GraspPayAction.PayTypeEnum.Account);
            List<ResultPayGetAccountData> resultData = new List<ResultPayGetAccountData>();
            // Only "1000" counts as success; on any other code, or null data, resultData stays an
            // empty list and the export continues with no data rows.
            if (result.Result == "1000")
            {
                if (result.ResultData != null)
                {
                    resultData = JsonConvert.DeserializeObject<List<ResultPayGetAccountData>>(result.ResultData.ToString().Trim());
                }
            }

            //创建Excel文件的对象  
            HSSFWorkbook book = new HSSFWorkbook();
            //添加一个sheet  
            ISheet sheet1 = book.CreateSheet("Sheet1");
            // i is incremented before each CreateRow, so row 0 stays blank and the three summary
            // rows land on rows 1 to 3.
            int i = 0;

            for (int k = 0; k < 3; k += 1)
            {
                i += 1;
                IRow headerrow = sheet1.CreateRow(i);
                // Each summary row merges columns 0–4 and 5–10, so the two labels each span
                // roughly half of the 11 data columns; the third row merges the right range even
                // though it leaves it empty.
                CellRangeAddress region = new CellRangeAddress(i, i, 0, 4);
                sheet1.AddMergedRegion(region);
                region = new CellRangeAddress(i, i, 5, 10);
                sheet1.AddMergedRegion(region);
                if (k == 0)
                {
                    headerrow.CreateCell(0).SetCellValue("交收日期：" + Date);
                    headerrow.CreateCell(5).SetCellValue("交收单位：" + BusinessName);
                }
                else if (k == 1)
                {
                    headerrow.CreateCell(0).SetCellValue("收支类型：" + TypeName);
                    headerrow.CreateCell(5).SetCellValue("状态：" + StatusName);
                }
                else
                {
                    headerrow.CreateCell(0).SetCellValue("交收编号：" + TradeBillID);
                }
            }

            // After the loop i is 3, so adding 2 leaves row 4 blank and puts the column titles on
            // row 5.
            i = i + 2;

            IRow rowhead = sheet1.CreateRow(i);
            rowhead.CreateCell(0).SetCellValue("交收编号");
            rowhead.CreateCell(1).SetCellValue("类型");
            rowhead.CreateCell(2).SetCellValue("备注");
            rowhead.CreateCell(3).SetCellValue("状态");
            rowhead.CreateCell(4).SetCellValue("发生时间");
            rowhead.CreateCell(5).SetCellValue("金额");
            rowhead.CreateCell(6).SetCellValue("明细编号");
            rowhead.CreateCell(7).SetCellValue("明细核心ID");
            rowhead.CreateCell(8).SetCellValue("支付账户");
            rowhead.CreateCell(9).SetCellValue("银行账号");
            rowhead.CreateCell(10).SetCellValue("银行名称");

            // Data rows start at row 6, one row per record in the order the service returned them.
            i += 1;
            foreach (var item in resultData)
            {
                IRow rowitem = sheet1.CreateRow(i);
                rowitem.CreateCell(0).SetCellValue(item.InnerTradeBillID);
                rowitem.CreateCell(1).SetCellValue(item.PayType);
                rowitem.CreateCell(2).SetCellValue(item.Note);
                rowitem.CreateCell(3).SetCellValue(item.PayStatus);
                rowitem.CreateCell(4).SetCellValue(item.HappenTime);
                rowitem.CreateCell(5).SetCellValue(item.Amount);
                rowitem.CreateCell(6).SetCellValue(item.BillID);
                rowitem.CreateCell(7).SetCellValue(item.Entcoreid);
                rowitem.CreateCell(8).SetCellValue(item.OuterAccWTID);
                rowitem.CreateCell(9).SetCellValue(item.BankAccMark);
                rowitem.CreateCell(10).SetCellValue(item.BankName);
                i += 1;
            }
            MemoryStream ms = new MemoryStream();
            // Writing leaves the stream positioned at its end; the seek below rewinds it so the
            // FileResult sends the whole workbook instead of nothing.
            book.Write(ms);


            // 设置文件流的起始位置，来重新读取它  
            ms.Seek(0, SeekOrigin.Begin);
            // The stream is handed to the result rather than disposed here, since the response
            // still has to read it.
            return File(ms, "application/ms-excel-import", "E卡通账户收支信息.xls");
        }


        #endregion

    }
}
