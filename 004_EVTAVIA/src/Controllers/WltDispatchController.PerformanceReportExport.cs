/*
 * Exports vehicle performance assessment detail rows to an .xls file and cancels a car load bill.
 * The export writes a header row into an in-memory HSSF workbook, adds one row per record from
 * WltDispatchService.GetPerformanceReportDetailData and passes the rewound stream to ExportExcel.
 * The cancel resolves the bill code to an Id, runs an update and a status select in one SQL batch,
 * and returns a JSON-serialized WebResResult.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Mvc;
using System.Data;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System.Web.Http;
using static Model.Web_Query;
using NPOI.HSSF.Util;

using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.IO;
using System.Data.SqlClient;
using DBUtility;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

using System.Web;
using static Model.Web_Query;
using System.Data;

namespace EVTAVIA.Controllers
{
    public partial class WltDispatchController : BaseController
    {
        #region 绩效考核

        /// <summary>
        /// 绩效考核明细报表导出
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public FileResult ExportPerformanceReportDetailData(GetPerformanceReportDataModel data)
        {

            var wk = new HSSFWorkbook();
            ISheet sheet = wk.CreateSheet("车辆绩效考核明细表");
            //创建第一行
            IRow row = sheet.CreateRow(0);
            // The header has eleven columns, indexes 0 through 10, and the data loop below writes
            // the same indexes in the same order.
            row.CreateCell(0).SetCellValue("序号");
            row.CreateCell(1).SetCellValue("司机姓名");
            row.CreateCell(2).SetCellValue("装车单号");
            row.CreateCell(3).SetCellValue("装货单位");
            row.CreateCell(4).SetCellValue("产品名称");
            row.CreateCell(5).SetCellValue("化验单编号");
            row.CreateCell(6).SetCellValue("水份");
            row.CreateCell(7).SetCellValue("全硫");
            row.CreateCell(8).SetCellValue("高位热量");
            row.CreateCell(9).SetCellValue("灰变形温度");
            row.CreateCell(10).SetCellValue("总和");

            // If the query or the row loop throws, the catch block still returns the workbook as
            // built so far: the header plus any rows written before the failure.
            try
            {
                int count1 = 0;
                //数据查询
                DataTable dt1 = WltDispatchService.GetPerformanceReportDetailData(WltDispatchService.GetLimsWltDbContext(this.HttpContext), data, out count1, this.LoginUserName);
                for (int i = 0; i < dt1.Rows.Count; i++)
                {
                    //绑定数据行
                    IRow rowData = sheet.CreateRow(i + 1);
                    // Sheet row 0 is the header, so record i goes to row i + 1 with serial i + 1;
                    // the first record lands on row 1 with serial 1.
                    rowData.CreateCell(0).SetCellValue(i + 1);
                    rowData.CreateCell(1).SetCellValue(dt1.Rows[i]["Truck_DriverName"].ToString());
                    rowData.CreateCell(2).SetCellValue(dt1.Rows[i]["Truck_FromBillCode"].ToString());
                    rowData.CreateCell(3).SetCellValue(dt1.Rows[i]["Lims_SampleSource"].ToString());
                    rowData.CreateCell(4).SetCellValue(dt1.Rows[i]["Truck_ProductBrand"].ToString());
                    rowData.CreateCell(5).SetCellValue(dt1.Rows[i]["Lims_LimsCode"].ToString());
                    rowData.CreateCell(6).SetCellValue(dt1.Rows[i]["Lims_Mad"].ToString());
                    rowData.CreateCell(7).SetCellValue(Convert.ToDouble(dt1.Rows[i]["Lims_Std"].ToString()));
                    rowData.CreateCell(8).SetCellValue(Convert.ToDouble(dt1.Rows[i]["Lims_Qgrd_Ad"].ToString()));
                    rowData.CreateCell(9).SetCellValue(dt1.Rows[i]["Lims_ST"].ToString());
                    rowData.CreateCell(10).SetCellValue(Convert.ToDouble(dt1.Rows[i]["SumVal"].ToString()));
                }

                MemoryStream stream = new MemoryStream();
                wk.Write(stream);
                // Write leaves the position at the end of the stream; rewinding lets ExportExcel
                // read from the first byte.
                stream.Seek(0, SeekOrigin.Begin);

                return ExportExcel(stream, "车辆绩效考核明细表", ".xls");
            }
            catch (Exception)
            {
                MemoryStream stream = new MemoryStream();
                wk.Write(stream);
                stream.Seek(0, SeekOrigin.Begin);

                return ExportExcel(stream, "车辆绩效考核明细表", ".xls");
            }


        }
        #endregion


        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="BillCode"></param>
        /// <returns></returns>
        public string CancelCarLoadBill(string BillCode)
        {
            // The code starts at -1 and is set to 0 only when the update reports a changed row.
            WebResResult resultMessage = new WebResResult();
            resultMessage.code = -1;
            try
            {

                // A null BillCode throws at Trim and is reported through the catch block with the
                // exception message.
                if (string.IsNullOrEmpty(BillCode.Trim()))
                {
                    resultMessage.data = "参数为空";
                    return JsonHelper.SerializeObject(resultMessage);
                }
                object BillId = WltGJBLLService.GetCarLoadBillIdByBillCode(BillCode.Trim());
                using (DbContext WLTDbConn = WltDispatchController.GetWltDbContext(WltDispatchService.GetWltConnectionName(), this.LoginUserName))
                {
                    // The batch reads @@ROWCOUNT right after the update, so one matched row gives
                    // Cnt 1, Result 'ok' and an empty Message, while no match gives Cnt 0, 'fail'
                    // and the cancel-failed message.
                    string sql = string.Format("  UPDATE  SendBill SET Status = 0,Reserved3=-1 , Reserved1='' WHERE  ID=@ID ; DECLARE @Cnt INT = @@ROWCOUNT; SELECT @Cnt AS Cnt, CASE WHEN @Cnt > 0 THEN 'ok' ELSE 'fail' END AS Result, CASE WHEN @Cnt > 0 THEN '' ELSE '取消失败' END AS Message ");
                    DataTable[] dt = WltDispatchService.DbDataExecuteCommand(WLTDbConn, sql, BillId, null, null, CommandType.Text);
                    if (dt[0].Rows[0]["Result"].ToString() == "ok")
                    {
                        resultMessage.code = 0;
                        // Column 0 of the status row is Cnt, the number of rows the update
                        // changed.
                        resultMessage.count = Convert.ToInt32(dt[0].Rows[0][0]);
                        resultMessage.data = dt[0];
                        return JsonHelper.SerializeObject(resultMessage);
                    }
                    resultMessage.data = dt[0].Rows[0]["Message"];
                    return JsonHelper.SerializeObject(resultMessage);
                }
            }
            catch (Exception ex)
            {
                // msg receives the exception text, data is cleared and code stays -1.
                resultMessage.msg = ex.Message;
                resultMessage.data = "";
                return JsonHelper.SerializeObject(resultMessage);
            }
        }
    }
}
