/*
 * Serves three controller actions for store visit data. One returns image rows as JSON, with each
 * stored image path turned into a site URL if the file exists on disk. One returns a page of
 * visit-trip records wrapped in a WebResResult as a JSON string. One exports the same query to an
 * .xls workbook. The list and export actions call GetBtypeVisitTripListHN with the same model, so
 * they apply the same filters. Only the list action catches errors; the image and export actions
 * let exceptions propagate.
 */
using System;
using System.Web;
using System.Web.Mvc;
using BLL;
using System.Data;
using System.Web.Script.Serialization;
using Newtonsoft.Json;
using ICSharpCode.SharpZipLib.Zip;
using System.Data.SqlClient;
using System.IO;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using System.Web.UI;         //用来输出Javascript, Alert  
using System.Web.UI.WebControls;
using DBUtility;
using Newtonsoft.Json.Converters;
using Quartz;
using static Model.Web_Query;
using static EVTAVIA.Controllers.RalmevelZenmefenWebController;

namespace EVTAVIA.Controllers
{
    public partial class DataQueryController : BaseController
    {

        public ActionResult GetMoreBtypeImages()
        {
            GraspBaseData g = new GraspBaseData();

            // The user id comes from GetCurUserId, which takes the session user id, the custom
            // user id, the OMS app key and the REQUEST_KEY value read from the request
            // collections.
            int userid = g.GetCurUserId(GetUserIntID(), CustomUserIntID, GraspBaseDataEnum.APPKEY_OMS, Request["REQUEST_KEY"]);

            // The query text is built by placing the resolved integer user id between two fixed
            // fragments, and it runs on that user's database helper.
            DataTable tb = DbHelperFactory.GetInstance().GetUserDbHelper(GetUserIntID()).Query("BTYPE_IMAGES_SQL_HEAD" + userid.ToString() + "BTYPE_IMAGES_SQL_TAIL").Tables[0];
            foreach (DataRow row in tb.Rows)
            {
                // Only rows whose file exists under the mapped server path are rewritten; the
                // others keep the raw stored value.
                if (System.IO.File.Exists(Server.MapPath("IMAGE_PATH_PREFIX" + row["P_AFT_IMAGE"].ToString())))
                {
                    row["P_AFT_IMAGE"] = Url.Content("IMAGE_PATH_PREFIX" + row["P_AFT_IMAGE"].ToString());
                }
            }


            // The table is serialized to a JSON string before being passed to Json, so the client
            // gets a JSON string that holds the array and must parse it twice.
            return Json(JsonConvert.SerializeObject(tb));
        }


        #region

        public string GetBtypeVisitTripList(GetBtypeVisitTripListModel model)
        {
            WebResResult result = new WebResResult();
            DataTable dt = new DataTable();
            

            int totalPageCount = 0;
            int totalRecordCount = 0;

            try
            {

                // The query fills the total page and record counts through the ref arguments.
                dt = BLLFactory.CreateWebQuery(CustomUserIntID).GetBtypeVisitTripListHN(CustomResID, model, GetUserIntID(), ref totalPageCount, ref totalRecordCount);

                result.ResCode = ResultCode.OK;
                result.list = dt;
                result.pageCount = totalPageCount;
                return JsonConvert.SerializeObject(result.SetRecordCount(totalRecordCount));
            }
            catch (Exception ex)
            {
                result.message = "服务器操作失败.";
                result.ResCode = ResultCode.Error;
                // The record count sent back here is whatever the query left in it, or 0 if it
                // never set it.
                return JsonConvert.SerializeObject(result.SetRecordCount(totalRecordCount));
            }
        }
        #endregion



        #region

        /// <summary>
        /// 线下拜访行迹-导出
        /// </summary>
        public FileResult ExportBtypeVisitTripList(GetBtypeVisitTripListModel model)
        {
            int _totalPageCount = 0;
            int _totalRecordCount = 0;

            DataTable dt = BLLFactory.CreateWebQuery(CustomUserIntID).GetBtypeVisitTripListHN(CustomResID, model, GetUserIntID(), ref _totalPageCount, ref _totalRecordCount);


            #region excel

            HSSFWorkbook hssfworkbook = new HSSFWorkbook();
            ISheet sheet = hssfworkbook.CreateSheet("线下拜访行迹-实时");

            IRow hssfrow;

            // Row 0 holds the headers, so data row i is written at sheet row i + 1.
            hssfrow = sheet.CreateRow(0);
            hssfrow.CreateCell(0).SetCellValue("编号");
            hssfrow.CreateCell(1).SetCellValue("门店");
            hssfrow.CreateCell(2).SetCellValue("门店分组(自定义)");
            hssfrow.CreateCell(3).SetCellValue("拜访中实销数量");
            hssfrow.CreateCell(4).SetCellValue("拜访中实销金额");
            hssfrow.CreateCell(5).SetCellValue("拜访时间");
            hssfrow.CreateCell(6).SetCellValue("备注");
            hssfrow.CreateCell(7).SetCellValue("实销商品列表");
            hssfrow.CreateCell(8).SetCellValue("地理位置");
            hssfrow.CreateCell(9).SetCellValue("订单号");
            hssfrow.CreateCell(10).SetCellValue("拜访人员");
            hssfrow.CreateCell(11).SetCellValue("负责人");
            hssfrow.CreateCell(12).SetCellValue("追加金额");
            




            for (int i = 0; i < dt.Rows.Count; i += 1)
            {
                IRow curRow = sheet.CreateRow(i + 1);

                // Column 0 is a 1-based sequence number: the first record (i = 0) goes to sheet
                // row 1 with number 1.
                curRow.CreateCell(0).SetCellValue(i + 1);
                curRow.CreateCell(1).SetCellValue(dt.Rows[i]["B_TYPE"].ToString());
                curRow.CreateCell(2).SetCellValue(dt.Rows[i]["SHOP_GROUP_DIY"].ToString());
                // Quantities and amounts are written as text through ToString, so the cells hold
                // strings, and database nulls become empty cells.
                curRow.CreateCell(3).SetCellValue(dt.Rows[i]["P_NUMBER"].ToString());
                curRow.CreateCell(4).SetCellValue(dt.Rows[i]["P_PRICE"].ToString());
                curRow.CreateCell(5).SetCellValue(dt.Rows[i]["P_FLD_DATE"].ToString());
                curRow.CreateCell(6).SetCellValue(dt.Rows[i]["P_FLD_DESC"].ToString());
                curRow.CreateCell(7).SetCellValue(dt.Rows[i]["P_FLD_SALE"].ToString());
                curRow.CreateCell(8).SetCellValue(dt.Rows[i]["POS"].ToString());
                curRow.CreateCell(9).SetCellValue(dt.Rows[i]["P_ID"].ToString());
                curRow.CreateCell(10).SetCellValue(dt.Rows[i]["P_NAME"].ToString());
                curRow.CreateCell(11).SetCellValue(dt.Rows[i]["CHARGER"].ToString());
                curRow.CreateCell(12).SetCellValue(dt.Rows[i]["ADD_AMT"].ToString());

            }

            MemoryStream ms = new MemoryStream();
            hssfworkbook.Write(ms);

            // Writing leaves the stream position at the end, so it is rewound to the start;
            // otherwise the file sent to the client would be empty.
            long i_file_size = ms.Seek(0, SeekOrigin.Begin);

            return File(ms, "application/vnd.ms-excel",   "拜访行迹.xls");

            #endregion
        }
        #endregion

    }
}
