using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using EVTAVIA.Controllers;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace EVTAVIA
{
    public enum RetCode { 成功 = 0, 分页查询成功 = 1, 参数错误 = 2, 系统错误 = 3 }

    /// <summary>Fills a WebResResult: a code sets its code, text its message, a number its total, anything else its data.</summary>
    public static class DataTools
    {
        public static void SetWebResResult(WebResResult res, RetCode code) { res.Code = (int)code; res.Success = code == RetCode.成功 || code == RetCode.分页查询成功; }
        public static void SetWebResResult(WebResResult res, string msg) => res.Msg = msg;
        public static void SetWebResResult(WebResResult res, int total) => res.Total = total;
        public static void SetWebResResult(WebResResult res, DataTable data) => res.Data = data;
        public static void SetWebResResult(WebResResult res, IEnumerable data) => res.Data = data;
    }

    public static class WebResHelper
    {
        public static void Success(WebResResult res) => res.SetSuccess();
        public static void Failed(WebResResult res, string msg) => res.Failed(msg);
    }

    public static class OOUtils
    {
        public static WebResResult GetResResult() => new WebResResult();
        public static bool IsEmptyguid(string id) => string.IsNullOrEmpty(id) || id.Trim('0', '-', '{', '}', ' ').Length == 0;
        public static void SetSuccessed(WebResResult res, bool ok) { if (ok) res.SetSuccess(); else res.Success = false; }
        public static void SetMainData(WebResResult res, object data) => res.Data = data;
        public static void SetBigDataMessage(WebResResult res, string msg) => res.Message = msg;
        public static void AppendError(WebResResult res, string msg) => res.AppendErrorMsg(msg);
        public static string GetSuccessedJsonValue(WebResResult res) => res.ToJson();
        public static string GetExceptionMessage(Exception ex) => ex.Message;

        /// <summary>The account set the request works on.</summary>
        public static string GetSiteID(Controller controller) => controller is BaseController b ? b.DBName : "";

        public static WebUser GetLoginUser() => BaseController.ReadUser(HttpContext.Current.Request.Cookies);

        /// <summary>Each id of the list put into the template, joined again by the separator.</summary>
        public static string FormatIds(string ids, string template, string separator)
        {
            return string.Join(separator, (ids ?? "").Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries).Select(id => string.Format(template, id)));
        }

        public static string FormatWlt03PodExecProcedureName(string name) => "Wlt03PodExec" + name;
    }

    public static class ExcelHelper
    {
        public static HSSFWorkbook GetWorkbook() => new HSSFWorkbook();
        public static void SetCell(ICell cell, string value) => cell.SetCellValue(value);
    }

    /// <summary>Writes a job's outcome (as JSON) or its error to the program's log.</summary>
    public static class LogService
    {
        public static void Logger(object result, string logName) => DBUtility.LogHelper.Error(logName, JsonHelper.ToJson(result));
        public static void Logger(object result, Exception ex) => DBUtility.LogHelper.Error(ex.ToString());
    }
}
