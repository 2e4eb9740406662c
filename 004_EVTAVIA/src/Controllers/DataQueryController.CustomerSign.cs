/*
 * Customer sign-off queries for the web front end. Each list action gets a DataTable from
 * PublicBll, built for the current Loginer, puts it in a WebResResult with any page count and
 * returns it as a JSON string. On any exception the action returns Success false, the exception
 * message and a fixed failure text in Source. The export action runs the same query as the sign
 * list and streams the rows back as an in-memory .xls workbook.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Web.Mvc;
using Newtonsoft.Json;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using static Model.Web_Query;
using BLL;
namespace EVTAVIA.Controllers
{

	public partial class DataQueryController : BaseController
	{
		#region 客户签收查询
		/// <summary>
		/// 客户签收记录列表
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		public string GetWltCusPhoneSign(GetWltCusPhoneSignModel data)
		{
			WebResResult wRes = new WebResResult();
			// Success starts false, so the catch path serializes a failure without having to reset
			// it.
			wRes.Success = false;

			try
			{
				// pages is passed by ref and the query may overwrite it; 1 is what gets reported
				// if it does not.
				int pages = 1;
				DataTable dt = PublicBll.Instance(Loginer).GetWltCusPhoneSign(data, ref pages, LogType);
                wRes.Pages = pages;
                wRes.Source = dt;
				wRes.Success = true;
				return JsonConvert.SerializeObject(wRes);
			}
			catch (Exception ex)
			{
				wRes.ErrorMsg = ex.Message;
				wRes.Source = "查询失败";
				return JsonConvert.SerializeObject(wRes);
			}
		}
		/// <summary>
		/// There is no try/catch here, so a failing query or a missing column propagates out of the
		/// action instead of producing a JSON error.
		/// </summary>
		public FileResult ExportWltCusPhoneSignExcel(GetWltCusPhoneSignModel data)
		{
			int pages = 1;
			DataTable dt = PublicBll.Instance(Loginer).GetWltCusPhoneSign(data, ref pages, LogType);
			HSSFWorkbook workbook = new HSSFWorkbook();
			ISheet sheet = workbook.CreateSheet("Sheet1");
			IRow headerRow = sheet.CreateRow(0);

			#region 设置标题
			//设置标题
			headerRow.CreateCell(0).SetCellValue("车牌");
			headerRow.CreateCell(1).SetCellValue("单号");
			headerRow.CreateCell(2).SetCellValue("重量");
			headerRow.CreateCell(3).SetCellValue("体积");
			headerRow.CreateCell(4).SetCellValue("件数");
			headerRow.CreateCell(5).SetCellValue("发件人(市)");
			#endregion

			//渲染数据  
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				// Row 0 holds the headers, so DataTable row i is written to sheet row i+1; for
				// example, i=0 lands on sheet row 1 with sequence number 1 in column 0.
				IRow dataRow = sheet.CreateRow(i + 1);
				dataRow.CreateCell(0).SetCellValue(i + 1);
				// Convert.ToString turns DBNull into an empty string, so a null field gives an
				// empty cell. Every value, including weight and volume, is stored as text.
				dataRow.CreateCell(1).SetCellValue(Convert.ToString(dt.Rows[i]["UniqueNumber"]));
				dataRow.CreateCell(2).SetCellValue(Convert.ToString(dt.Rows[i]["Weight"]));
				dataRow.CreateCell(3).SetCellValue(Convert.ToString(dt.Rows[i]["Volume"]));
				dataRow.CreateCell(4).SetCellValue(Convert.ToString(dt.Rows[i]["GoodsPieceNumber"]));
				dataRow.CreateCell(5).SetCellValue(Convert.ToString(dt.Rows[i]["SenderName"]));
			}

			MemoryStream ms = new MemoryStream();
			workbook.Write(ms);
			// Write leaves the position at the end, so rewinding is required or the file result
			// would send no bytes.
			ms.Seek(0, SeekOrigin.Begin);
			return File(ms, "application/vnd.ms-excel", "客户签收.xls");
		}
		/// <summary>
		///  客户签收列表
		/// </summary>
		/// <param name="data">GetCusSignDataModel</param>
		/// <returns></returns>
		public string GetCusSignData(GetCusSignDataModel data)
		{
			WebResResult wRes = new WebResResult();
			wRes.Success = false;

			try
			{
				int pages = 1;
				DataTable dt = PublicBll.Instance(Loginer).GetCusSignData(data, ref pages, LogType);
				wRes.Success = true;
				wRes.Source = dt;
				wRes.Pages = pages;
				return JsonConvert.SerializeObject(wRes);
			}
			catch (Exception ex)
			{
				wRes.ErrorMsg = ex.Message;
				wRes.Source = "查询失败";
				return JsonConvert.SerializeObject(wRes);
			}
		}
		/// <summary>
		/// 客户签收明细列表
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		public string GetCusSignBillData(GetCusSignBillDataModel data)
		{
			WebResResult wRes = new WebResResult();
			wRes.Success = false;
			try
			{
				GetCheckTableDataModel Model = new GetCheckTableDataModel();
				// The check-table id is looked up from the login and the request. Only the user
				// and receiver region codes are copied across, and other request fields are not
				// passed on.
				Model.CheckTableId = (new DataQueryBll()).GetSignCheckTableId(Loginer, data);//获取签收考核表信息
				Model.UserId = data.UserId;
				Model.ReceiverProvinceCode = data.ReceiverProvinceCode;
				Model.ReceiverCityCode = data.ReceiverCityCode;
				Model.ReceiverCountyCode = data.ReceiverCountyCode;

				// This query has no paging, so Pages is left unset in the response.
				DataTable dt = PublicBll.Instance(Loginer).GetCusSignBillData(Model, LogType);
				wRes.Source = dt;
				wRes.Success = true;
				return JsonConvert.SerializeObject(wRes);
			}
			catch (Exception ex)
			{
				wRes.ErrorMsg = ex.Message;
				wRes.Source = "查询失败";
				return JsonConvert.SerializeObject(wRes);
			}
		}
		#endregion

		#region 客户签收图片查询
		/// <summary>
		/// 客户签收图片列表
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		public string GetCusSignImageData(GetCusSignImageDataModel data)
		{
			WebResResult wRes = new WebResResult();
			wRes.Success = false;
			try
			{
				int pages = 1;
				DataTable dt = PublicBll.Instance(Loginer).GetCusSignImageData(data, ref pages, LogType);
				wRes.Success = true;
				wRes.Source = dt;
				wRes.Pages = pages;
				return JsonConvert.SerializeObject(wRes);
			}
			catch (Exception ex)
			{
				wRes.ErrorMsg = ex.Message;
				wRes.Source = "查询失败";
				return JsonConvert.SerializeObject(wRes);
			}
		}
		#endregion

		private bool CheckAccess(string path)
		{
			// Server.MapPath turns the virtual path into a physical one, and the method reports
			// whether a file exists there.
			return System.IO.File.Exists(Server.MapPath(path));
		}

		public class PostData
		{
			public string Method { get; set; }
			public string Date { get; set; }
			public string Token { get; set; }
			/// <summary>
			/// ReqData carries the request fields as name-value pairs of any type.
			/// </summary>
			public Dictionary<string, object> ReqData { get; set; }
		}

		public class GetBatckTrackingModel
		{
			/// <summary>
			/// DeviceImeis is an untyped Array, so element types are not checked when the model is
			/// bound.
			/// </summary>
			public Array DeviceImeis { get; set; }
			public string Map_Type { get; set; }
			public string HasDayMileage { get; set; }
			public string HasAddress { get; set; }
		    public string BillId { get; set; }
		    public string Stamp { get; set; }
		    public string SubmitType { get; set; }
		    public string SysId { get; set; }
		}
	}
}
