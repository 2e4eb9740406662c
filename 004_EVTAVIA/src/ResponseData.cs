using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json;

namespace EVTAVIA
{
    /// <summary>The reply of the dispatch and query actions, filled under several spellings and written out as JSON.</summary>
    public class ResponseData
    {
        public bool BoolResult { get; set; }
        public int Code { get; set; }
        public DataTable Content { get; set; }
        public DataTable Data { get; set; }
        public DataTable DataList { get; set; }
        public object DataSet { get; set; }
        public int ErrorCode { get; set; }
        public string ErrorInfo { get; set; }
        public int IntResult { get; set; }
        public bool IsSuccess { get; set; }
        public object ItemList { get; set; }
        public string Message { get; set; }
        public string MessageData { get; set; }
        public string MessageType { get; set; }
        public object Msg { get; set; }
        public int Result { get; set; }
        public DataTable ResultDataValue { get; set; }
        public int Ret { get; set; }
        public object ReturnStatus { get; set; }
        public object Status { get; set; }
        public object StrResult { get; set; }
        public bool Success { get; set; }
        public int Total { get; set; }
        public int TotalCount { get; set; }
        public int TotalItems { get; set; }
        public int code { get; set; }
        public int count { get; set; }
        public DataTable data { get; set; }
        public string description { get; set; }
        public string errMsg { get; set; }
        public int errNum { get; set; }
        public int error_code { get; set; }
        public DataTable list { get; set; }
        public object message { get; set; }
        public string msg { get; set; }
        public object resultMessage { get; set; }
        public object resultMsg { get; set; }
        public object resultType { get; set; }
        public object rowsinfo { get; set; }
        public int rstCount { get; set; }
        public DataTable rstObject { get; set; }
        public int status { get; set; }
        public object success { get; set; }
        public int total { get; set; }
        public int totalCount { get; set; }

        public void SetData(DataTable dt) { Data = dt; IsSuccess = true; }
        public void SetError(int code) { ErrorCode = code; IsSuccess = false; }
        public void SetErrorCode(int code) => ErrorCode = code;
        public void SetFailed(object message) { IsSuccess = false; Msg = message; }
        public void SetInfo(object info) => ErrorInfo = info == null ? null : info.ToString();
        public string loadJson() => JsonConvert.SerializeObject(this, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
    }

    /// <summary>A grid's reply: its rows, their count and the outcome, written out as JSON.</summary>
    public partial class AjaxTableResult<T>
    {
        public int Count { get; set; }
        public DataTable Data { get; set; }
        public bool IsDesc { get; set; }
        public bool IsHavaLastTime { get; set; }
        public bool IsSuccess { get; set; }
        public DataTable List { get; set; }
        public List<T> Rows { get; set; } = new List<T>();
        public bool Success { get; set; }
        public object Table { get; set; }
        public int Total { get; set; }
        public int TotalRecordCount { get; set; }
        public DataTable aData { get; set; }
        public int count { get; set; }
        public object data { get; set; }
        public int iTotalRecords { get; set; }
        public bool isOk { get; set; }
        public int records { get; set; }
        public int recordsFiltered { get; set; }
        public int recordsTotal { get; set; }
        public DataTable rows { get; set; }
        public bool status { get; set; }
        public bool success { get; set; }
        public DataTable table { get; set; }
        public int total { get; set; }
        public int totalcount { get; set; }
        public int totalrecords { get; set; }
        public bool Visible { get; set; }
        public bool IsHaveBar { get; set; }
        public bool IsCommitPhoneCheck { get; set; }
        public DataTable Logo { get; set; }

        public void Add(DataTable dt) => data = dt;
        public void AddRows(DataTable dt) => rows = dt;
        public void Fill(object d) => data = d;
        public void SetData(object d) => data = d;
        public void SetRows(DataTable dt) => rows = dt;
        public void AjaxToJson(DataTable dt) => data = dt;
        public void AddTotal(int n) => total = n;
        public void AppendCount(int n) => count += n;
        public void SetTotal(int n) => total = n;
        public void setTotal(int n) => total = n;
        public void SetRecordCount(int n) => recordsTotal = n;
        public void SetRecordsTotal(int n) => recordsTotal = n;
        public void AppendResult(bool ok) => success = ok;
        public void SetResult(bool ok) => success = ok;
        public void SetSuccess(bool ok) => success = ok;
        public void SetAeSuccess(bool ok) => success = ok;
        public void setIsSuccess(bool ok) => IsSuccess = ok;
        public void SetVisible(bool v) => Visible = v;
        public void SetIsHaveBar(bool v) => IsHaveBar = v;
        public void SetIsCommitPhoneCheck(bool v) => IsCommitPhoneCheck = v;
        public void setLogo(DataTable dt) => Logo = dt;

        public string ToJSON() => JsonConvert.SerializeObject(this, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
        public string ToTableResult() => ToJSON();
    }
}
