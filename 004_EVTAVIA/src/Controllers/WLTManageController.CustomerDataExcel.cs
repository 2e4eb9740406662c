/*
 * Exports the usable records from WLTINFO_BLL as a downloadable legacy .xls workbook built with
 * NPOI. GetExcelCustomerData fetches a DataTable, writes a fixed header row, then one sheet row
 * per table row in the same column order. Two columns are derived rather than copied. The finished
 * workbook is written to a memory stream, which is rewound before being returned.
 */
using BLL;
using System.Data;
using System.IO ;
using System.Web;
using System.Web.Mvc;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        public FileResult GetExcelCustomerData()
        {
            // The filter string goes to GetList as is; the cast throws if the returned object is
            // not a DataTable.
            DataTable dt = (DataTable)new WLTINFO_BLL(this).GetList("WLT_ISUSABLE = 1");

            var hssfworkbook = new NPOI.HSSF.UserModel.HSSFWorkbook();
            var sheet1 = hssfworkbook.CreateSheet("Sheet1");
            var rowIndex = sheet1.CreateRow(0);
            // Header cells 0 to 13 must stay in the same order as the data cells written in the
            // loop below.
            rowIndex.CreateCell(0).SetCellValue("无线图序号");
            rowIndex.CreateCell(1).SetCellValue("区县");
            rowIndex.CreateCell(2).SetCellValue("核查图号");
            rowIndex.CreateCell(3).SetCellValue("无线图图名");
            rowIndex.CreateCell(4).SetCellValue("无线图提供机构");
            rowIndex.CreateCell(5).SetCellValue("专题");
            rowIndex.CreateCell(6).SetCellValue("采集范围");
            rowIndex.CreateCell(7).SetCellValue("建设类型");
            rowIndex.CreateCell(8).SetCellValue("建设面积(亩)");
            rowIndex.CreateCell(9).SetCellValue("备注");
            rowIndex.CreateCell(10).SetCellValue("无线图类型");
            rowIndex.CreateCell(11).SetCellValue("是否符合规划");
            rowIndex.CreateCell(12).SetCellValue("提交信息");
            rowIndex.CreateCell(13).SetCellValue("核查意见");
            System.IO.MemoryStream file;
            for (int i = 0; i < dt.Rows.Count; i += 1)
            {
                // Sheet rows are offset by one because row 0 holds the header, so table row 0
                // becomes sheet row 1.
                NPOI.SS.UserModel.IRow rowtemp = sheet1.CreateRow(i + 1);
                // A DBNull field turns into an empty string through ToString, so missing values
                // give blank cells.
                rowtemp.CreateCell(0).SetCellValue(dt.Rows[i]["WLT_IID"].ToString());
                rowtemp.CreateCell(1).SetCellValue(dt.Rows[i]["WLT_SQUX"].ToString());
                rowtemp.CreateCell(2).SetCellValue(dt.Rows[i]["WLT_SIGN"].ToString());
                rowtemp.CreateCell(3).SetCellValue(dt.Rows[i]["WLT_NAME"].ToString());
                rowtemp.CreateCell(4).SetCellValue(dt.Rows[i]["WLT_ORG"].ToString());
                rowtemp.CreateCell(5).SetCellValue(dt.Rows[i]["WLT_THEMATIC"].ToString());
                rowtemp.CreateCell(6).SetCellValue(dt.Rows[i]["WLT_AREA"].ToString());
                rowtemp.CreateCell(7).SetCellValue(dt.Rows[i]["WLT_CONTYPE"].ToString());
                rowtemp.CreateCell(8).SetCellValue(dt.Rows[i]["WLT_CONMJ"].ToString());
                rowtemp.CreateCell(9).SetCellValue(dt.Rows[i]["WLT_MEMO"].ToString());
                rowtemp.CreateCell(10).SetCellValue(dt.Rows[i]["WLT_TYPE"].ToString());
                NPOI.SS.UserModel.ICell cell =  rowtemp.CreateCell(11);
                string str = dt.Rows[i]["WLT_PEOPLE"].ToString();
                // The match is exact and case-sensitive, so "yes", an empty value or a null value
                // all get the second label.
                if (str == "YES")
                {
                    cell.SetCellValue("符合");
                }
               else
                {
                    cell.SetCellValue("不符合");
                }
                NPOI.SS.UserModel.ICell cell1 = rowtemp.CreateCell(12);
                string str1 = dt.Rows[i]["WLT_JCDW"].ToString();
                string str2 = dt.Rows[i]["WLT_JCSJ"].ToString();
                // The cell is filled only when both values are non-empty; for example, "A" and "B"
                // give the prefix followed by "A, B".
                cell1.SetCellValue(!string.IsNullOrEmpty(str1) && !string.IsNullOrEmpty(str2) ? "提交：" + str1 + ", " + str2 : "");
                rowtemp.CreateCell(13).SetCellValue(dt.Rows[i]["WLT_OPINION"].ToString());
                  
            }
            file = new System.IO.MemoryStream();
            hssfworkbook.Write(file);

            long length = file.Seek(0, SeekOrigin.End);
            // The stream is rewound because File reads from the current position, and Write
            // followed by the seek leaves it at the end.
            file.Seek(0, SeekOrigin.Begin);
           
           
            return File(file, "text/plain", "无线图数据.xls");

        }
    }
}
