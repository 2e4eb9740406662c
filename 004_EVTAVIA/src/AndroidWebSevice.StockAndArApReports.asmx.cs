/*
 * Exposes stock, virtual-stock, visit-count and receivable/payable reports as ASMX web methods
 * that take one JSON string and return JSON. Each method deserializes the string into a request
 * type from JsonClass, makes a new BillsABP, XNOrderABP or TJ_SaleABP for the call, and returns
 * that object's result serialized with Newtonsoft.Json. Most methods first return an empty string
 * when the user or login name is empty, and several also do so when it is the literal "string".
 * The stock and virtual-stock methods turn any caught exception into an empty string, while the
 * receivable/payable and visit-count methods let exceptions propagate. GetPTypeStockQty also times
 * its backend call and appends a record to a daily log file.
 */
using Model;
using static Model.JsonClass;
using System;
using System.IO;
using System.Text;
using System.Web;
using System.Web.Services;
using Newtonsoft.Json;

namespace EVTAVIA
{
    /// <summary>
    /// AndroidWebSevice 的摘要说明
    /// </summary>
    public partial class AndroidWebSevice : System.Web.Services.WebService
    { 
        #region 库存

        /// <summary>
        ///     库存分布表
        /// </summary>
        [WebMethod(Description = "库存分布表")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetStockAreaReport(string BelratorValue)
        {
            try
            {
                // If the body is the JSON literal null, a is null and reading a.UserName throws;
                // the catch below turns that into an empty string as well.
                GetStockAreaReportRootObject a = (GetStockAreaReportRootObject)JsonConvert.DeserializeObject(BelratorValue, typeof(GetStockAreaReportRootObject));
                // The user name must be non-empty and not the literal text "string"; otherwise the
                // result is an empty string rather than a report.
                if (string.IsNullOrEmpty(a.UserName) || a.UserName == "string")
                {
                    return string.Empty;
                }
                return JsonConvert.SerializeObject(new BillsABP().GetStockAreaReport(a));
            }
            catch
            {
                // Malformed JSON, a null request and backend errors all end here, so callers get
                // the same empty string as for a rejected user name.
                return string.Empty;
            }
        }

        /// <summary>
        /// 商品在线库存
        /// </summary>
        [WebMethod(Description = "商品在线库存")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetPTypeStockQty(string BelratorValue)
        {
            string str = string.Empty;
            // Deserialization sits outside the try, so malformed JSON escapes this method as an
            // exception instead of producing an empty string.
            GetPTypeStockQtyObject a = JsonConvert.DeserializeObject<GetPTypeStockQtyObject>(BelratorValue);
            try
            {
                if (string.IsNullOrEmpty(a.LoginName))
                {
                    return string.Empty;
                }
                // The start time is taken after the login check, so the logged duration covers
                // only the backend query and its serialization.
                DateTime dateTimeStart = DateTime.Now;
                BillsABP bll = new BillsABP();
                // The comparison is exact and case-sensitive: "NEW" selects
                // GetSuperNewPTypeStockQty, and any other value, including null or "new", falls
                // through to GetNewPTypeStockQty.
                if (a.BatchPTypeStockQtyType == "NEW")
                {
                    str = JsonConvert.SerializeObject (bll.GetSuperNewPTypeStockQty(a));
                }
                else
                {
                    str = JsonConvert.SerializeObject(bll.GetNewPTypeStockQty(a));
                }

                DateTime dateTimeEnd = DateTime.Now;
                // Logging failures are swallowed here so that a successfully built result is still
                // returned to the caller.
                try
                {
                    // The request object is serialized again for the log, so the log shows the
                    // parsed fields rather than the raw input string.
                    this.WriteLogByGetPTypeStockQty(dateTimeStart, dateTimeEnd, Newtonsoft.Json.JsonConvert.SerializeObject(a));
                }
                catch
                {
                }
            }
            catch
            {
                string s = Newtonsoft.Json.JsonConvert.SerializeObject(a);
                // Any failure in the lookup or serialization discards partial output and returns
                // an empty string.
                str = string.Empty;
            }
            return str;
        }

        /// <summary>
        /// Appends one record per call to Log\GetPTypeStockQty_yyyyMMdd.txt under the application
        /// base directory, creating the folder if needed. Each record holds the start time, the
        /// elapsed milliseconds, a slow-request note when needed, and the request JSON, followed by
        /// a dashed separator line.
        /// </summary>
        private void WriteLogByGetPTypeStockQty(DateTime dateTimeStart, DateTime dateTimeEnd, string content)
        {
            TimeSpan timeSpan = dateTimeEnd - dateTimeStart;
            // The cast truncates, so 1234.9 ms is logged as 1234.
            long TotalMilliseconds = (long)timeSpan.TotalMilliseconds;
            string directoryPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
            if (!Directory.Exists(directoryPath))
            {
                DirectoryInfo directoryInfo = Directory.CreateDirectory(directoryPath);
            }
            // The file name uses the time of writing, not dateTimeStart, so a request that starts
            // at 23:59:59 and ends after midnight goes into the next day's file.
            DateTime dt = DateTime.Now;
            string FileFullName = directoryPath + "\\GetPTypeStockQty_" + dt.ToString("yyyyMMdd") + ".txt";
            StringBuilder sb1 = new StringBuilder();
            sb1.Append("开始请求时间：" + dateTimeStart.ToString("yyyy-MM-dd HH:mm:ss:fff") + " \r\n\r\n");
            sb1.Append("请求时间至响应结束耗时：" + TotalMilliseconds + "(毫秒) \r\n\r\n");
            // The check is strictly greater than 5000, so a 5000 ms call is not flagged. A call
            // from 10:00:00.000 to 10:00:06.250 logs 6250 and gets the extra line.
            if (TotalMilliseconds > (long)5000)
            {
                sb1.Append("请求时间查过5秒 \r\n\r\n");
            }
            sb1.Append("开始请求参数：" + content + " \r\n");
            sb1.Append("---------------------------------------- \r\n\r\n\r\n");
            StreamWriter fileStream = null;
            // File.AppendText also creates a missing file, so both branches end up writing at the
            // end of the file.
            if (!File.Exists(FileFullName))
            {
                fileStream = File.CreateText(FileFullName);
            }
            else
            {
                fileStream = File.AppendText(FileFullName);
            }
            fileStream.Write(sb1.ToString());
            fileStream.Close();
        }

        /// <summary>
        /// 批量获取商品在线库存数据
        /// </summary>
        [WebMethod(Description = "批量获取商品库存数据")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetBatchPTypeStockQty(string BelratorValue)
        {
            string str = string.Empty;
            try
            {
                // Unlike GetPTypeStockQty, deserialization is inside the try, so malformed JSON
                // returns an empty string here.
                GetBatchPTypeStockQtyObject json = JsonConvert.DeserializeObject<GetBatchPTypeStockQtyObject>(BelratorValue);
                if (string.IsNullOrEmpty(json.LoginName))
                {
                    return string.Empty;
                }
                // The same case-sensitive "NEW" switch as the single-item method chooses between
                // the batch variants of the two stock queries.
                if (json.BatchPTypeStockQtyType == "NEW")
                {
                    str = JsonConvert.SerializeObject(new BillsABP().BatchGetSuperNewPTypeStockQty(json));
                }
                else
                {
                    str = JsonConvert.SerializeObject(new BillsABP().BatchGetPTypeStockQty(json));
                }
            }
            catch (Exception ex)
            {
                // Every exception becomes an empty string, the same value returned for a missing
                // login name.
                str = string.Empty;
            }
            return str;
        }
        #endregion

        #region 虚拟库存

        /// <summary>
        ///    虚拟库存状况报表
        /// </summary>
        [WebMethod(Description = "虚拟库存状况报表")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetXNStockReport(string BelratorValue)
        {
            try
            {
                // Follows the same deserialize, check and serialize pattern as GetStockAreaReport,
                // but the report comes from XNOrderABP.
                var a = (GetXNStockReportRootObject)JsonConvert.DeserializeObject(BelratorValue, typeof(GetXNStockReportRootObject));
                if (string.IsNullOrEmpty(a.UserName) || a.UserName == "string")
                {
                    return string.Empty;
                }
                return JsonConvert.SerializeObject(new XNOrderABP().GetXNStockReport(a));
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        ///   虚拟库存分布表
        /// </summary>
        [WebMethod(Description = "虚拟库存分布表")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetXNStockAreaReport(string BelratorValue)
        {
            try
            {
                // The request type here is named GetXNStockAreaReport, without the RootObject
                // suffix the other request types carry.
                var a = (GetXNStockAreaReport)JsonConvert.DeserializeObject(BelratorValue, typeof(GetXNStockAreaReport));
                if (string.IsNullOrEmpty(a.UserName) || a.UserName == "string")
                {
                    return string.Empty;
                }
                return JsonConvert.SerializeObject(new XNOrderABP().GetXNStockAreaReport( a));
            }
            catch
            {
                return string.Empty;
            }
        }
        #endregion
        #region 应收应付

        /// <summary>
        ///   统计拜访数
        /// </summary>
        [WebMethod(Description = "统计拜访数")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string BaiFangCount(string BelratorValue)
        {
            // There is no try here, so invalid JSON or a null request throws to the web service
            // runtime instead of returning an empty string.
            var a = (BaiFangCountRootObject)JsonConvert.DeserializeObject(BelratorValue, typeof(BaiFangCountRootObject));
            if (string.IsNullOrEmpty(a.UserName))
            {
                // Both branches make the same call, so the user name does not change the result
                // and no request is rejected.
                return JsonConvert.SerializeObject(new TJ_SaleABP().BaiFangCount(a));
            }
            else
            {
                return JsonConvert.SerializeObject(new TJ_SaleABP().BaiFangCount(a));
            }
        }

        /// <summary>
        ///   应收应付报表
        /// </summary>
        [WebMethod(Description = "应收应付报表")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetBTypeAPTotalReport(string BelratorValue)
        {
            // The receivable/payable methods have no try, so deserialization and backend
            // exceptions propagate to the caller as service faults.
            var a = (GetBTypeAPTotalReportRootObject)JsonConvert.DeserializeObject(BelratorValue, typeof(GetBTypeAPTotalReportRootObject));
            if (string.IsNullOrEmpty(a.UserName) || a.UserName == "string")
            {
                return string.Empty;
            }
            return JsonConvert.SerializeObject(new BillsABP().GetBTypeAPTotalReport(a));
        }
        /// <summary>
        ///   应收应付报线性表
        /// </summary>
        [WebMethod(Description = "应收应付报线性表")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetBTypeAPTotalLinearReport(string BelratorValue)
        {
            // The linear variant applies the same user-name rule as GetBTypeAPTotalReport but uses
            // its own request type and backend query.
            var a = (GetBTypeAPTotalLinearReportRootObject)JsonConvert.DeserializeObject(BelratorValue, typeof(GetBTypeAPTotalLinearReportRootObject));
            if (string.IsNullOrEmpty(a.UserName) || a.UserName == "string")
            {
                return string.Empty;
            }
            return JsonConvert.SerializeObject(new BillsABP().GetBTypeAPTotalLinearReport(a));
        }
        /// <summary>
        ///   应收明细报表
        /// </summary>
        [WebMethod(Description = "应收明细报表")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetReceivableListReport(string BelratorValue)
        {
            // Returns receivable detail rows from BillsABP for the filter carried in the request.
            var a = (GetReceivableListReportRootObject)JsonConvert.DeserializeObject(BelratorValue, typeof(GetReceivableListReportRootObject));
            if (string.IsNullOrEmpty(a.UserName) || a.UserName == "string")
            {
                return string.Empty;
            }
            return JsonConvert.SerializeObject(new BillsABP().GetReceivableListReport(a));
        }
        /// <summary>
        ///   应付明细报表
        /// </summary>
        [WebMethod(Description = "应付明细报表")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetPayableListReport(string BelratorValue)
        {
            // The payable report reuses the receivable request type
            // GetReceivableListReportRootObject, so both reports accept the same JSON shape.
            var a = (GetReceivableListReportRootObject)JsonConvert.DeserializeObject(BelratorValue, typeof(GetReceivableListReportRootObject));
            if (string.IsNullOrEmpty(a.UserName) || a.UserName == "string")
            {
                return string.Empty;
            }
            return JsonConvert.SerializeObject(new BillsABP().GetPayableListReport(a));
        }
        #endregion
        
    }
}
