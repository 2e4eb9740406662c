/*
 * Builds a downloadable .xls report from a template workbook. Three header rows show the filter
 * labels, a fixed caption row follows, and each record of the first table returned by
 * BLL.Balance.GetShareListAccuntData fills one sheet row. Rows are fetched with GetRow rather than
 * created, so the template's SHEET1 must already contain every row and cell that gets written. A
 * running infoRow index carries the position from the header to the captions to the data.
 */
using BLL;
using Newtonsoft.Json;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using System.Data;
using System.IO;
using System.Web;
using System.Web.Mvc;

namespace EVTAVIA.Controllers
{
	public partial class RALMEVELManageController : BaseController
	{
        /// <summary>
        /// Business_ID, ShareUser, BtypeID and PayStatus go only to the query, and StatusName,
        /// UserName, BtypeName and BusinessName only label the header. BeginDate and EndDate are
        /// used for both.
        /// </summary>
        public FileResult ExportShareAccuntData(string Business_ID, string BeginDate, string EndDate, string ShareUser, string BtypeID,string PayStatus,string StatusName,string UserName,string BtypeName,string BusinessName)
        {
            //1.读取文件模板
            HSSFWorkbook workbook = ExcelHelper.GetWorkbook();
            ISheet sheet = workbook.GetSheet("SHEET1");
            int infoRow = 0;
            //写报表头
            for (int i = 1; i <= 3; i++)
            {
                // Incrementing first makes the header rows zero-based indices 1, 2 and 3, leaving
                // index 0 untouched.
                infoRow += 1;
                IRow info1 = sheet.GetRow(infoRow);
                // Each header row gets two merged blocks, columns 1–5 and 7–11, and their first
                // cells (1 and 7) take the text. Row 3 also merges 7–11, though only column 1 is
                // written there.
                CellRangeAddress Address1 = new CellRangeAddress(infoRow, infoRow, 1, 5);//获取需要合并的区域
                int region1 = sheet.AddMergedRegion(Address1);//合并第几行
                CellRangeAddress Address2 = new CellRangeAddress(infoRow, infoRow, 7, 11);//获取需要合并的区域
                int region2 = sheet.AddMergedRegion(Address2);//合并第几行
                if (i == 1)
                {
                    ExcelHelper.SetCell(info1.GetCell(1), string.Format("时间:{0} 到 {1}", BeginDate, EndDate));
                    ExcelHelper.SetCell(info1.GetCell(7), string.Format("商户ID:{0}", BusinessName));
                }
                else if (i == 2)
                {
                    ExcelHelper.SetCell(info1.GetCell(1), string.Format("筛选人:{0}", UserName));
                    ExcelHelper.SetCell(info1.GetCell(7), string.Format("结算类型ID:{0}", BtypeName));
                }
                else
                {
                    ExcelHelper.SetCell(info1.GetCell(1), string.Format("状态:{0}", StatusName));
                }
            }
            //设置数据统计
            infoRow += 2;
            IRow dataInfo = sheet.GetRow(infoRow);
            ExcelHelper.SetCell(dataInfo.GetCell(1), "数据统计");
            ExcelHelper.SetCell(dataInfo.GetCell(2), "已分润");
            ExcelHelper.SetCell(dataInfo.GetCell(3), "未分润");
            ExcelHelper.SetCell(dataInfo.GetCell(4), "待结算");
            ExcelHelper.SetCell(dataInfo.GetCell(5), "商户ID");
            ExcelHelper.SetCell(dataInfo.GetCell(6), "订单数");
            ExcelHelper.SetCell(dataInfo.GetCell(7), "交易总金额");
            ExcelHelper.SetCell(dataInfo.GetCell(8), "交易总手续费");
            ExcelHelper.SetCell(dataInfo.GetCell(9), "进件费");
            //写数据
            infoRow += 1;
            int DataRow = 1003;
            DataTable dt = new DataTable();
            DataSet ds = BLL.Balance.GetShareListAccuntData(Business_ID, BeginDate, EndDate, ShareUser, BtypeID, PayStatus, out DataRow,out dt);
            // Only the first table is read, and each record fills columns 1 to 12. A DBNull field
            // becomes an empty string through ToString().
            foreach (DataRow item in ds.Tables[0].Rows)
            {
                IRow row = sheet.GetRow(infoRow);
                ExcelHelper.SetCell(row.GetCell(1), item["PayStatus_INT"].ToString());
                ExcelHelper.SetCell(row.GetCell(2), item["oFF_PayTime"].ToString());
                ExcelHelper.SetCell(row.GetCell(3), item["oFF_id"].ToString());
                ExcelHelper.SetCell(row.GetCell(4), item["Business_ID"].ToString());
                ExcelHelper.SetCell(row.GetCell(5), item["RegisterMobile"].ToString());
                ExcelHelper.SetCell(row.GetCell(6), item["RegisterName"].ToString());
                ExcelHelper.SetCell(row.GetCell(7), item["OrderCount"].ToString());
                ExcelHelper.SetCell(row.GetCell(8), item["Amount"].ToString());
                ExcelHelper.SetCell(row.GetCell(9), item["PlatProfit_INT"].ToString());
                ExcelHelper.SetCell(row.GetCell(10), item["ServiceAmount"].ToString());
                ExcelHelper.SetCell(row.GetCell(11), item["ServiceRate"].ToString());
                ExcelHelper.SetCell(row.GetCell(12), item["StatusName"].ToString());
                infoRow = infoRow + 1;//向后移动一行
            }
            MemoryStream output = new MemoryStream();
            workbook.Write(output);
            // Rewinding is needed because Write leaves the position at the end of the stream, and
            // without it the response would send no bytes.
            output.Seek(0, SeekOrigin.Begin);
            return File(output, "application/vnd.ms-excel", "商户分润结算表.xls");
        }
    }
}
