/*
 * Builds an Excel 97-2003 (.xls) loading notice for one bill with NPOI and returns it as a file
 * download. The sheet starts with a merged, centred title row whose text depends on whether line
 * is "4.6". A six-row information block follows, taken from the first row of the bill detail
 * query, with summaries of the vehicle markers filled in by reference. For line "4.6" it lists
 * each detail row and then a per-vehicle count table; for any other line it lists detail rows
 * split into groups, each with its own heading and column header. The workbook is written into a
 * memory stream that is rewound before it is returned.
 */
using BLL;
using DBUtility;
using Model;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using static EVTAVIA.Common;


namespace EVTAVIA.Controllers
{
    public partial class RalmevelDispatchController : BaseController
    {
        #region  //导出竹条车装车通知单
        /// <summary>
        /// billid selects the data for every query. Only the exact string "4.6" for line picks the
        /// flat layout and the industrial-park title; any other value, null included, picks the
        /// grouped layout.
        /// </summary>
        public FileResult ExportBelratorCarLoadBillBody(string billid, string line)
        {
            // Receives the second column of the first bill row with dashes removed and is used
            // only as the file-name suffix. It stays empty when the bill query returns no rows.
            string backhtml = "";
            string wz = "示例包装厂:示例市示例区示例工业园";
            string firstVehicle = "";
            string lastVehicle = "";
            DataTable vehicleinfo = new DataTable();

            if (line != "4.6")
            {
                wz = "示例包装厂:示例建材有限公司";
            }
            // Cursor for the next sheet row to create. Each section advances it, so the blocks
            // never write to the same row.
            int row = 0;
            HSSFWorkbook hssfworkbook = new HSSFWorkbook();
            ISheet hssfsheet = hssfworkbook.CreateSheet("装车标识信息");

            // The title is merged across columns 0–9, the same ten columns the detail tables use.
            CellRangeAddress region1 = new CellRangeAddress(0, 0, 0, 9);
            int reys = hssfsheet.AddMergedRegion(region1);
            IRow hssfrow = hssfsheet.CreateRow(row);
            hssfrow.CreateCell(0).SetCellValue(wz);
            ICellStyle cs1 = hssfworkbook.CreateCellStyle();
            cs1.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;//垂直
            cs1.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
            hssfrow.GetCell(0).CellStyle = cs1;
            // Leaves row 1 blank, so the information block begins at row 2.
            row = row + 2;
            DataTable dt = new Her_wlthydepartdetailBLL(this.GetConnection()).GetModelList(billid, this.GetUserInfo(), this.GetAppConfig());
            // Called here so that vehicleinfo is filled by reference for the marker summaries
            // below.
            DataTable ht = new Her_wlthydepartdetailBLL(this.GetConnection()).GetModelListForHuo(billid, this.GetAppConfig(), ref vehicleinfo);
            #region//添加源头标识
            // With no vehicle rows, firstVehicle and lastVehicle stay empty strings and get no
            // label prefix.
            if (vehicleinfo.Rows.Count > 0)
            {
                for (int i = 0; i < vehicleinfo.Rows.Count; i++)
                {
                    // Rows typed "双层" go to the first list and every other type goes to the last
                    // list. For example, rows (A, 3, 双层) and (B, 2, other) give "A3；" and "B2；".
                    if (vehicleinfo.Rows[i]["Blade_Type"].ToString() == "双层")
                    {
                        firstVehicle = string.Concat(firstVehicle, vehicleinfo.Rows[i]["vehiclenum"].ToString(), vehicleinfo.Rows[i]["cnumber"].ToString(), "；");
                    }
                    else
                    {
                        lastVehicle = string.Concat(lastVehicle, vehicleinfo.Rows[i]["vehiclenum"].ToString(), vehicleinfo.Rows[i]["cnumber"].ToString(), "；");
                    }
                }
                string fbb = "AppFirstVehicle | (Extended)";
                string fbc = firstVehicle.ToString();
                char[] fbd = new char[1];
                fbd[0] = '；';
                // TrimEnd drops the trailing full-width separators, so the example becomes the
                // label followed by "A3".
                firstVehicle = string.Concat(fbb, fbc.TrimEnd(fbd));
                string fbg = "AppLastVehicle | (Extended)";
                string fbh = lastVehicle.ToString();
                char[] fbi = new char[1];
                fbi[0] = '；';
                lastVehicle = string.Concat(fbg, fbh.TrimEnd(fbi));
            }
            #endregion

            // The block is written only when the bill query has rows; otherwise row stays at 2.
            if (dt.Rows.Count > 0)
            {
                for (int rr = 0; rr < 6; rr++)
                {
                    // The merge uses rr + 2 rather than row. The two agree only because row is 2
                    // on entry, so adding title rows requires changing both.
                    region1 = new CellRangeAddress(rr + 2, rr + 2, 1, 4);
                    int rz = hssfsheet.AddMergedRegion(region1);
                    IRow rt = hssfsheet.CreateRow(row);
                    // Row rr = 0 gets no value. Rows 1–5 show columns 1–5 of the first bill row,
                    // so the table needs at least six columns.
                    if (rr > 0)
                    {
                        rt.CreateCell(1).SetCellValue(dt.Rows[0][rr].ToString());
                    }
                    // The last two block rows carry the first and last vehicle summaries in column
                    // 5, beside the merged columns 1–4.
                    if (rr == 4)
                    {
                        rt.CreateCell(5).SetCellValue(firstVehicle);
                    }
                    if (rr == 5)
                    {
                        rt.CreateCell(5).SetCellValue(lastVehicle);
                    }
                    row += 1;
                    if (rr == 1)
                    {
                        backhtml = dt.Rows[0][rr].ToString().Replace("-", "");
                    }
                }
            }
            // After a full block, row is 8, and this step leaves row 8 blank so the next header
            // lands on row 9. With no block, the header lands on row 3.
            row = row + 1;

            if (line == "4.6")
            {
                // The same query runs again, this time for its returned detail rows, and
                // vehicleinfo is overwritten.
                DataTable mondata = new Her_wlthydepartdetailBLL(this.GetConnection()).GetModelListForHuo(billid, this.GetAppConfig(), ref vehicleinfo);
                DataTable cardata = new Her_wlthydepartdetailBLL(this.GetConnection()).GetVehicleList(billid, this.GetAppConfig());
                IRow azb = hssfsheet.CreateRow(row);
                azb.CreateCell(0).SetCellValue("序号");
                azb.CreateCell(1).SetCellValue("包号");
                azb.CreateCell(2).SetCellValue("车号");
                azb.CreateCell(3).SetCellValue("先出发标识");
                azb.CreateCell(4).SetCellValue("后出发标识");
                azb.CreateCell(5).SetCellValue("源头标识号");
                azb.CreateCell(6).SetCellValue("源头标识号");
                azb.CreateCell(7).SetCellValue("标识条编号");
                azb.CreateCell(8).SetCellValue("条笼类型");
                azb.CreateCell(9).SetCellValue("备注");
                row = row + 1;
                System.IO.MemoryStream ms;
                // One row per detail record, numbered from 1 in column 0.
                for (int id = 0; id < mondata.Rows.Count; id++)
                {
                    IRow yrddx = hssfsheet.CreateRow(row);
                    yrddx.CreateCell(0).SetCellValue(id + 1);
                    yrddx.CreateCell(1).SetCellValue(mondata.Rows[id]["Card_number"].ToString());
                    yrddx.CreateCell(2).SetCellValue(mondata.Rows[id]["vehiclenum"].ToString());
                    yrddx.CreateCell(3).SetCellValue(mondata.Rows[id]["FirstVehicle"].ToString());
                    yrddx.CreateCell(4).SetCellValue(mondata.Rows[id]["LastVehicle"].ToString());
                    yrddx.CreateCell(5).SetCellValue(mondata.Rows[id]["msp_tydh"].ToString());
                    yrddx.CreateCell(6).SetCellValue(mondata.Rows[id]["msp_tydx"].ToString());
                    yrddx.CreateCell(7).SetCellValue(mondata.Rows[id]["Blade_ID"].ToString());
                    yrddx.CreateCell(8).SetCellValue(mondata.Rows[id]["Blade_Type"].ToString());
                    yrddx.CreateCell(9).SetCellValue(mondata.Rows[id]["Remark"].ToString());
                    row += 1;
                }
                // One blank row separates the two tables. For example, with three detail rows the
                // header is at 9, details at 10–12, the blank at 13 and the vehicle header at 14.
                row += 1;
                azb = hssfsheet.CreateRow(row);
                azb.CreateCell(0).SetCellValue("序号");
                azb.CreateCell(1).SetCellValue("车号");
                azb.CreateCell(2).SetCellValue("包数");
                row += 1;
                for (int ix = 0; ix < cardata.Rows.Count; ix++)
                {
                    IRow yzr = hssfsheet.CreateRow(row);
                    yzr.CreateCell(0).SetCellValue(ix + 1);
                    yzr.CreateCell(1).SetCellValue(cardata.Rows[ix]["vehiclenum"].ToString());
                    yzr.CreateCell(2).SetCellValue(cardata.Rows[ix]["cnumber"].ToString());
                    row += 1;
                }
                // Rewinding the stream is required. Without it, the file result would read from
                // the end of the stream and send an empty download.
                ms = new System.IO.MemoryStream();
                hssfworkbook.Write(ms);
                long pos = ms.Seek(0, SeekOrigin.Begin);

                // The file name is the fixed title text plus the dash-free bill value, or just the
                // title when that value is empty.
                return File(ms, "application/vnd.ms-excel", string.Concat("示例包装厂:示例市示例区示例工业园", backhtml, ".xls"));
            }
            else
            {
                // Grouping below compares each row only with the one before it, so the query must
                // return rows of the same GroupNo next to each other.
                DataTable mondata = new Her_wlthydepartdetailBLL(this.GetConnection()).GetGroupDetailList(billid, this.GetAppConfig());
                // groupNo numbers the printed groups in order. serial numbers the rows within the
                // current group and restarts at 1 for each group.
                int groupNo = 1;
                int serial = 1;
                System.IO.MemoryStream ms;
                for (int id = 0; id < mondata.Rows.Count; id++)
                {
                    IRow yrddx, azb;
                    decimal weight;
                    // The first record always opens group 1 and gets no blank row before it.
                    if (id == 0)
                    {
                        azb = hssfsheet.CreateRow(row);
                        region1 = new CellRangeAddress(row, row, 1, 2);
                        hssfsheet.AddMergedRegion(region1);
                        region1 = new CellRangeAddress(row, row, 3, 5);
                        hssfsheet.AddMergedRegion(region1);
                        region1 = new CellRangeAddress(row, row, 6, 9);
                        hssfsheet.AddMergedRegion(region1);
                        azb.CreateCell(0).SetCellValue(groupNo);
                        azb.CreateCell(1).SetCellValue(string.Concat("客户：", mondata.Rows[id]["CustomerName"].ToString()));
                        azb.CreateCell(3).SetCellValue(string.Concat("车号：", mondata.Rows[id]["vehiclenum"].ToString()));
                        ICell weightCell = azb.CreateCell(6);
                        string weightLabel = "重量：";
                        // Convert.ToDecimal parses the text with the current culture and throws on
                        // an empty or non-numeric Weight, which aborts the whole export. The
                        // heading shows the weight of the group's first row only.
                        weight = Convert.ToDecimal(mondata.Rows[id]["Weight"].ToString());
                        weightCell.SetCellValue(string.Concat(weightLabel, weight.ToString()));
                        row += 1;
                        azb = hssfsheet.CreateRow(row);
                        azb.CreateCell(0).SetCellValue("序号");
                        azb.CreateCell(1).SetCellValue("包号");
                        azb.CreateCell(2).SetCellValue("车号");
                        azb.CreateCell(3).SetCellValue("先出发标识");
                        azb.CreateCell(4).SetCellValue("后出发标识");
                        azb.CreateCell(5).SetCellValue("源头标识号");
                        azb.CreateCell(6).SetCellValue("源头标识号");
                        azb.CreateCell(7).SetCellValue("标识条编号");
                        azb.CreateCell(8).SetCellValue("条笼类型");
                        azb.CreateCell(9).SetCellValue("备注");
                        row += 1;
                        serial = 1;
                    }
                    else if (mondata.Rows[id]["GroupNo"].ToString() != mondata.Rows[id - 1]["GroupNo"].ToString())
                    {
                        // A blank row separates each later group from the one above it.
                        row += 1;
                        groupNo += 1;
                        IRow azhn = hssfsheet.CreateRow(row);
                        region1 = new CellRangeAddress(row, row, 1, 2);
                        hssfsheet.AddMergedRegion(region1);
                        region1 = new CellRangeAddress(row, row, 3, 5);
                        hssfsheet.AddMergedRegion(region1);
                        region1 = new CellRangeAddress(row, row, 6, 9);
                        hssfsheet.AddMergedRegion(region1);
                        azhn.CreateCell(0).SetCellValue(groupNo);
                        azhn.CreateCell(1).SetCellValue(string.Concat("客户：", mondata.Rows[id]["CustomerName"].ToString()));
                        azhn.CreateCell(3).SetCellValue(string.Concat("车号：", mondata.Rows[id]["vehiclenum"].ToString()));
                        ICell weightCell = azhn.CreateCell(6);
                        string weightLabel = "重量：";
                        weight = Convert.ToDecimal(mondata.Rows[id]["Weight"].ToString());
                        weightCell.SetCellValue(string.Concat(weightLabel, weight.ToString()));
                        row += 1;
                        azhn = hssfsheet.CreateRow(row);
                        azhn.CreateCell(0).SetCellValue("序号");
                        azhn.CreateCell(1).SetCellValue("包号");
                        azhn.CreateCell(2).SetCellValue("车号");
                        azhn.CreateCell(3).SetCellValue("先出发标识");
                        azhn.CreateCell(4).SetCellValue("后出发标识");
                        azhn.CreateCell(5).SetCellValue("源头标识号");
                        azhn.CreateCell(6).SetCellValue("源头标识号");
                        azhn.CreateCell(7).SetCellValue("标识条编号");
                        azhn.CreateCell(8).SetCellValue("条笼类型");
                        azhn.CreateCell(9).SetCellValue("备注");
                        row += 1;
                        serial = 1;
                    }
                    // Each record gets its detail row after any heading written for it, using the
                    // current serial.
                    yrddx = hssfsheet.CreateRow(row);
                    yrddx.CreateCell(0).SetCellValue(serial);
                    yrddx.CreateCell(1).SetCellValue(mondata.Rows[id]["Card_number"].ToString());
                    yrddx.CreateCell(2).SetCellValue(mondata.Rows[id]["vehiclenum"].ToString());
                    yrddx.CreateCell(3).SetCellValue(mondata.Rows[id]["FirstVehicle"].ToString());
                    yrddx.CreateCell(4).SetCellValue(mondata.Rows[id]["LastVehicle"].ToString());
                    yrddx.CreateCell(5).SetCellValue(mondata.Rows[id]["msp_tydh"].ToString());
                    yrddx.CreateCell(6).SetCellValue(mondata.Rows[id]["msp_tydx"].ToString());
                    yrddx.CreateCell(7).SetCellValue(mondata.Rows[id]["Blade_ID"].ToString());
                    yrddx.CreateCell(8).SetCellValue(mondata.Rows[id]["Blade_Type"].ToString());
                    yrddx.CreateCell(9).SetCellValue(mondata.Rows[id]["Remark"].ToString());
                    row += 1;
                    serial += 1;
                }
                // The stream is rewound for the same reason as in the "4.6" layout.
                ms = new System.IO.MemoryStream();
                hssfworkbook.Write(ms);
                long pos = ms.Seek(0, SeekOrigin.Begin);

                // The grouped export is named with the notice title plus the dash-free bill value.
                return File(ms, "application/vnd.ms-excel", string.Concat("装车通知单", backhtml, ".xls"));
            }
        }
        #endregion
    }
}
