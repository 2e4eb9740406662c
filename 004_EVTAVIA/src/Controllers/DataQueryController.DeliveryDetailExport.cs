/*
 * Two report actions share one pattern. Each runs a parameterless count stored procedure, and only
 * when that count exceeds GlobalConst.DefaultPageRecordCount does it hand the count to
 * SetDefaultPageRecordCount on the request model. It then fetches rows through a SqlHelper query
 * that also reports total and totalPage. The delivery export writes a two-row note header and the
 * rows into an .xls workbook and streams it back. The dispatch action returns the rows as a JSON
 * string with status codes.
 */
using System;
using System.Web.Mvc;
using System.Web.Routing;
using Newtonsoft.Json;
using DBUtility;
using System.Data;
using System.IO;
using BLL;
using System.Net.Http.Headers;
using Model;
using static Model.Web_Query;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace EVTAVIA.Controllers
{
    public partial class DataQueryController : BaseController
    {
        #region 导出外来数据看板送货明细统计报表
        /// <summary>
        /// Always returns an .xls file under the same name. When the query or the workbook build
        /// fails, the catch block sends a workbook that holds only the note header, so the caller
        /// cannot tell the two cases apart by the response.
        /// </summary>
        public FileResult ExportWltDataBoardByDeliveryDetailReport(GetWltDataBoardByDeliveryReportModel data)
        {
            try
            {
                //统计总条数，用于分页
                var count = GlobalConst.DefaultPageRecordCount;
                string sql = SqlHelper.WltDataBoardByDeliveryCountSql;
                using (var db = DbContext.Instance(GlobalConst.DefaultConnectionStringName, AccountId.ToString()))
                {
                    // The count procedure is called with no parameters, so it counts without
                    // regard to the filters in data.
                    count = db.ExecuteSingle<int>(sql, commandType: CommandType.StoredProcedure);
                    if (count > GlobalConst.DefaultPageRecordCount)
                    {
                        // The model is changed only when the count is larger, e.g. a count of 2500
                        // above the default passes 2500. Otherwise data keeps its own paging
                        // values.
                        this.SetDefaultPageRecordCount(data,count);
                    }
                }
                //查询所有记录
                int total = 1;
                decimal totalPage = 0M;
                string sql1 = SqlHelper.WltDataBoardByDeliverySql;
                // The export always starts from the first page, whatever page the client sent.
                data.page = 1;
                var dataTable = SqlHelper.GetWltDataBoardByDelivery(DbContext.Instance(GlobalConst.DefaultConnectionStringName, AccountId.ToString()), data, out total, out totalPage, AccountId, sql1);

                //创建Excel文件的对象
                HSSFWorkbook book = new HSSFWorkbook();
                //添加一个sheet
                ISheet sheet1 = book.CreateSheet("Sheet1");
                //添加一个备注的两行合并单元格
                CellRangeAddress region = new CellRangeAddress(0, 1, 0, 7);
                //合并备注单元格
                int a = sheet1.AddMergedRegion(region);
                //合并备注第一行设置标题
                IRow firstRowIndex = sheet1.CreateRow(0);
                // Only cell A1 gets the centered style, since a merged block shows its top-left
                // cell.
                firstRowIndex.CreateCell(0).SetCellValue("备注");
                //创建单元格样式对象
                ICellStyle style = book.CreateCellStyle();
                //给单元格样式对象设值垂直居中
                style.VerticalAlignment = VerticalAlignment.Center;
                //给单元格样式对象设值水平居中
                style.Alignment = HorizontalAlignment.Center;
                //将样式设为目标第一行首个单元格
                firstRowIndex.GetCell(0).CellStyle = style;
                //备注第二行设置值
                IRow secondRowIndex = sheet1.CreateRow(1);
                secondRowIndex.CreateCell(0).SetCellValue("退货率：退货明细（退+改）及拒收明细/运单数大于100%时表示退货单中有1票及多票退货单既退又改");
                secondRowIndex.CreateCell(1).SetCellValue("退货率：退货明细（退+改）及拒收明细/运单数大于100%时表示退货单中有1票及多票退货单既退又改");
                secondRowIndex.CreateCell(2).SetCellValue("退货率：退货明细（退+改）及拒收明细/运单数大于100%时表示退货单中有1票及多票退货单既退又改");
                secondRowIndex.CreateCell(3).SetCellValue("退货率：退货明细（退+改）及拒收明细/运单数大于100%时表示退货单中有1票及多票退货单既退又改");
                secondRowIndex.CreateCell(4).SetCellValue("退货率：退货明细（退+改）及拒收明细/运单数大于100%时表示退货单中有1票及多票退货单既退又改");
                secondRowIndex.CreateCell(5).SetCellValue("退货率：退货明细（退+改）及拒收明细/运单数大于100%时表示退货单中有1票及多票退货单既退又改");
                //循环查询记录，给Excel每行设值
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    // The offset of 2 skips the two note rows, so record 0 lands in Excel row 3.
                    IRow row = sheet1.CreateRow(i+2);
                    row.CreateCell(0).SetCellValue(dataTable.Rows[i]["NetworkName"].ToString());
                    // Counts are written through ToString, so they are stored as text cells, not
                    // numbers.
                    row.CreateCell(1).SetCellValue(dataTable.Rows[i]["WaybillCount"].ToString());
                    row.CreateCell(2).SetCellValue(dataTable.Rows[i]["DeliveryCount"].ToString());
                    row.CreateCell(3).SetCellValue(dataTable.Rows[i]["ReturnCount"].ToString());
                    row.CreateCell(4).SetCellValue(dataTable.Rows[i]["RejectCount"].ToString());
                    // Trailing ASCII commas are trimmed before full-width ones. For "A,，" the
                    // first trim finds '，' at the end and changes nothing, then the second gives
                    // "A,". A mixed tail can therefore keep a comma.
                    row.CreateCell(5).SetCellValue(dataTable.Rows[i]["NetworkRemark"].ToString().TrimEnd(',').TrimEnd('，'));
                }

                //创建内存流对象
                MemoryStream ms = new MemoryStream();
                //将对象写入内存流
                book.Write(ms);
                //流位置跳到开始
                ms.Seek(0, SeekOrigin.Begin);
                //返回FileResult文件对象
                return File(ms, "application/vnd.ms-excel", "外来数据看板送货明细统计报表.xls");
            }
            catch (System.Exception e)
            {
                //创建Excel文件的对象
                HSSFWorkbook book = new HSSFWorkbook();
                //添加一个sheet
                ISheet sheet1 = book.CreateSheet("Sheet1");
                // The fallback merges only row 0, columns 0–4 (A1:E1), unlike the two-row A1:H2
                // block of the normal export. No data rows follow the note.
                CellRangeAddress region = new CellRangeAddress(0, 0, 0, 4);
                //合并备注单元格
                int a = sheet1.AddMergedRegion(region);
                //第一行添加备注
                IRow row = sheet1.CreateRow(0);

                row.CreateCell(0).SetCellValue("备注");

                //创建单元格样式对象
                ICellStyle style = book.CreateCellStyle();
                //给单元格样式对象设值垂直居中
                style.VerticalAlignment = VerticalAlignment.Center;
                //给单元格样式对象设值水平居中
                style.Alignment = HorizontalAlignment.Center;
                //将样式设为目标第一行首个单元格
                row.GetCell(0).CellStyle = style;
                //备注第二行设置值
                IRow secondRow = sheet1.CreateRow(1);
                secondRow.CreateCell(0).SetCellValue("退货率：退货明细（退+改）及拒收明细/运单数大于100%时表示退货单中有1票及多票退货单既退又改");
                secondRow.CreateCell(1).SetCellValue("退货率：退货明细（退+改）及拒收明细/运单数大于100%时表示退货单中有1票及多票退货单既退又改");
                secondRow.CreateCell(2).SetCellValue("退货率：退货明细（退+改）及拒收明细/运单数大于100%时表示退货单中有1票及多票退货单既退又改");
                secondRow.CreateCell(3).SetCellValue("退货率：退货明细（退+改）及拒收明细/运单数大于100%时表示退货单中有1票及多票退货单既退又改");
                secondRow.CreateCell(4).SetCellValue("退货率：退货明细（退+改）及拒收明细/运单数大于100%时表示退货单中有1票及多票退货单既退又改");
                secondRow.CreateCell(5).SetCellValue("退货率：退货明细（退+改）及拒收明细/运单数大于100%时表示退货单中有1票及多票退货单既退又改");

                //创建内存流对象
                MemoryStream ms = new MemoryStream();
                //将对象写入内存流
                book.Write(ms);
                //流位置跳到开始
                ms.Seek(0, SeekOrigin.Begin);
                //返回FileResult文件对象
                return File(ms, "application/vnd.ms-excel", "外来数据看板送货明细统计报表.xls");
            }
        }
        #endregion




        #region 外来数据看板调度单统计报表 通过条件搜索获取表格数据生成JSON对象
        /// <summary>
        /// 通过条件搜索获取表格数据生成JSON对象
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public string GetWltDataBoardByDispatchReport(GetWltDataBoardByDispatchReportModel data)
        {
            // Errors are not rethrown. The caller always gets a JSON string and must check msg,
            // which is 200 or 500.
            try
            {
                //统计总条数，用于分页
                var count = GlobalConst.DefaultPageRecordCount;
                string sql = SqlHelper.WltDataBoardByDispatchCountSql;
                using (var db = DbContext.Instance(GlobalConst.DefaultConnectionStringName, AccountId.ToString()))
                {
                    count = db.ExecuteSingle<int>(sql, commandType: CommandType.StoredProcedure);
                    if (count > GlobalConst.DefaultPageRecordCount)
                    {
                        // This uses the same rule as the export: the model is changed only when
                        // the count exceeds the default.
                        this.SetDefaultPageRecordCount(data, count);
                    }
                }
                //查询记录
                int total = 1;
                decimal totalPage = 0M;
                string sql1 = SqlHelper.WltDataBoardByDispatchSql;
                // Unlike the export, page is left as the client sent it. total and totalPage are
                // filled by the helper and returned, so the client can page.
                var dataTable = SqlHelper.GetWltDataBoardByDispatch(DbContext.Instance(GlobalConst.DefaultConnectionStringName, AccountId.ToString()), data, out total, out totalPage, AccountId, sql1);
                //返回JSON对象
                return JsonResult(new
                {
                    msg = 200,
                    total = total,
                    totalPage = totalPage,
                    result = dataTable
                });
            }
            catch (Exception e)
            {
                // The exception message goes back to the client in reason, together with a fixed
                // description in detail.
                return JsonResult(new
                {
                    msg = 500,
                    reason = e.Message,
                    detail = "通过条件搜索获取外来数据看板调度单统计报表表格数据生成JSON对象异常！"
                });
            }
        }
        #endregion
    }
}
