/*
 * Serves the source-bill detail rows of a car-load bill in two forms: a downloadable .xls workbook
 * built with NPOI, and a JSON ResponseData string. Both read the rows through
 * CarongeneralBLL.GetBelratorCarLoadSourceBillBodyDetail, limited by the logged-in user's
 * SubCompanyNum. The export also reads a summary table, and the first row of that table fills
 * merged lines above the detail grid. The sheet is written top to bottom with one rowIndex
 * counter, so each merged region must use the same row number as the row created for it.
 */
using System;
using System.Data;
using System.IO;
using System.Web;
using System.Web.Mvc;
using BLL;
using Model;
using DBUtility;
using System.Data.SqlClient;
using System.Data.OleDb;
using EVTAVIA.App_Start;
using System.Web.Script.Serialization;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.HSSF.Util;
using NPOI.HSSF.UserModel;
using Newtonsoft.Json;

namespace EVTAVIA.Controllers
{
    public partial class RalmevelDispatchController : BaseController
    {
        /// <summary>
        /// carloadbillid selects the data; billcode is used only to build the download file name.
        /// </summary>
        public FileResult ExportBelratorCarLoadSourceBillBodyReport(string carloadbillid,string billcode)
        {
            int rowIndex = 0;
            HSSFWorkbook workbook = new HSSFWorkbook();
            ISheet sheet = workbook.CreateSheet("来源单");
            // The title in row 0 is merged across columns 0 to 3, so it spans the first four
            // columns of the grid.
            CellRangeAddress range = new CellRangeAddress(0, 0, 0, 3);
            int index = sheet.AddMergedRegion(range);
            IRow row0 = sheet.CreateRow(rowIndex);
            row0.CreateCell(0).SetCellValue("合并的明细表");
            ICellStyle style08 = workbook.CreateCellStyle();             //单元格样式 
            style08.VerticalAlignment = VerticalAlignment.Center;
            style08.Alignment = HorizontalAlignment.Center;
            row0.GetCell(0).CellStyle = style08;
            rowIndex += 1;
            CarongeneralBLL catbll = new CarongeneralBLL(base.loginUser);
            DataTable dt = catbll.GetBelratorCarLoadSourceBillBody(carloadbillid, this.loginUser.USER_ID,this.loginUser.SubCompanyNum);
            CellRangeAddress range1; 
            if (dt.Rows.Count > 0)
            {
                // Copies the first seven columns of the summary's first row, one per line, so the
                // summary table must have at least seven columns. Any further rows in it are
                // ignored.
                for (int i = 0; i < 7; i++)
                {
                    // The range row i + 1 matches rowIndex because the title took row 0. For
                    // example, i = 0 merges and fills row 1, and i = 6 fills row 7.
                    range1 = new CellRangeAddress(i + 1, i + 1, 0, 3);
                    index = sheet.AddMergedRegion(range1);
                    IRow row1 = sheet.CreateRow(rowIndex);
                    row1.CreateCell(0).SetCellValue(dt.Rows[0][i].ToString());
                    rowIndex += 1;
                }

            }
            // Leaves one blank row before the column headers. With a summary, the headers land on
            // row 9; with an empty summary, they land on row 2.
            rowIndex += 1;

            DataTable dtbody = catbll.GetBelratorCarLoadSourceBillBodyDetail(carloadbillid, this.loginUser.SubCompanyNum);
            IRow row = sheet.CreateRow(rowIndex);
            row.CreateCell(0).SetCellValue("子订单号");
            row.CreateCell(1).SetCellValue("客户名称");
            row.CreateCell(2).SetCellValue("运行证号");
            row.CreateCell(3).SetCellValue("车牌");
            row.CreateCell(4).SetCellValue("挂牌");
            row.CreateCell(5).SetCellValue("品名");
            row.CreateCell(6).SetCellValue("件数");
            row.CreateCell(7).SetCellValue("毛重(kg)");
            row.CreateCell(8).SetCellValue("体积(m³)");
            row.CreateCell(9).SetCellValue("始发地");
            row.CreateCell(10).SetCellValue("目的地");
            rowIndex += 1;
            for (int ii = 0; ii < dtbody.Rows.Count; ii++)
            {
                IRow rowbody = sheet.CreateRow(rowIndex); 
                // Column 0 gets a running number starting at 1, not a value from the data row.
                rowbody.CreateCell(0).SetCellValue(ii + 1);
                rowbody.CreateCell(1).SetCellValue(dtbody.Rows[ii]["SENDCOMPANY"].ToString());
                rowbody.CreateCell(2).SetCellValue(dtbody.Rows[ii]["SENDPLANTCODE"].ToString());
                rowbody.CreateCell(3).SetCellValue(dtbody.Rows[ii]["CARNUM"].ToString());
                rowbody.CreateCell(4).SetCellValue(dtbody.Rows[ii]["ATTACHEDNUM"].ToString());
                rowbody.CreateCell(5).SetCellValue(dtbody.Rows[ii]["GOODSNAME"].ToString());
                rowbody.CreateCell(6).SetCellValue(dtbody.Rows[ii]["GOODSNUM"].ToString());
                // Trims trailing zeros and then a trailing dot from the decimal text, so "12.500"
                // becomes "12.5" and "3.000" becomes "3".
                rowbody.CreateCell(7).SetCellValue(dtbody.Rows[ii]["GOODSGROSSWEIGHT"].ToString().TrimEnd('0').TrimEnd('.'));
                rowbody.CreateCell(8).SetCellValue(dtbody.Rows[ii]["GOODSFACTVOLUME"].ToString().TrimEnd('0').TrimEnd('.'));
                rowbody.CreateCell(9).SetCellValue(dtbody.Rows[ii]["STARTSITEN"].ToString());
                rowbody.CreateCell(10).SetCellValue(dtbody.Rows[ii]["ENDSITEN"].ToString());
                rowIndex += 1;
            }

            MemoryStream ms = new MemoryStream();
            workbook.Write(ms);
            // Rewinds the stream after Write; otherwise File would start reading at the end and
            // send an empty body.
            ms.Seek(0, SeekOrigin.Begin);
            return File(ms, "application/vnd.ms-excel", "合并的明细表" + billcode + ".xls");
        }

        public string GetBelratorCarLoadSourceBillBody(string carloadbillid)
        {
            ResponseData res = new ResponseData();
            // Without a login user in the session, the method returns a failed response and never
            // queries the data.
            if (Session[AppConstants.CONST_SESSION_RALMEVEL_LOGINUSER] == null)
            {
                RedirectToAction("V_Login", "Login");
                res.success = WebConstant.CONST_ERROR_FAILED;
                return res.ToJson();
            }
            try
            {
                CarongeneralBLL bll = new CarongeneralBLL(base.loginUser);
                // The whole DataTable is put in ResultDataValue and serialized by ToJson.
                DataTable dt = bll.GetBelratorCarLoadSourceBillBodyDetail(carloadbillid, this.loginUser.SubCompanyNum);
                res.ResultDataValue = dt;
                res.success = WebConstant.CONST_ERROR_SUCCESS;
                return res.ToJson();
            }
            catch (Exception e)
            {
                // On any exception, the client gets a failed flag and the message from
                // CommonUtil.GetMessage instead of an error page.
                res.success = WebConstant.CONST_ERROR_FAILED;
                res.resultMessage = Tools.CommonUtil.GetMessage(e);
                return res.ToJson();
            } 

        }
        
    } 
}
