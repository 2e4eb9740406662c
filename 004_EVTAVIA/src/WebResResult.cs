using System;
using System.Data;
using Newtonsoft.Json;

namespace EVTAVIA
{
    /// <summary>
    /// The reply envelope of the web management actions. The actions fill it under several
    /// spellings (code/Code, msg/Msg/message, data/Data, total/rows ...); it is written out as JSON.
    /// </summary>
    public class WebResResult
    {
        public const int _FLAG_SUCCESS = 1;
        public const int CODE_REQ_PARAM_ERROR = -2;
        /// <summary>The note a system error carries in the log.</summary>
        public const string InterfaceLog = "InterfaceLog";

        public static class ErrCodeEnum
        {
            public const int SUCCESS = 0;
            public const int ERROR = 1;
        }

        public WebResResult() { }

        public WebResResult(object status, object msg)
        {
            Status = status is int ? (int)status : Convert.ToInt32(status);
            Data = msg;
            Msg = msg as string;
        }

        public WebResResult(object code, object error, object msg)
        {
            Code = Convert.ToInt32(code);
            error_ = error == null ? null : error.ToString();
            Msg = msg == null ? null : msg.ToString();
        }

        public static WebResResult CreateInstance() => new WebResResult();
        public static string Result(WebResResult res) => res.ToJson();

        public int BillTypeID { get; set; }
        public int Cnt { get; set; }
        public int Code { get; set; }
        public object Content { get; set; }
        public string Context { get; set; }
        public int Count { get; set; }
        public object Data { get; set; }
        public int DataCount { get; set; }
        public string Description { get; set; }
        public object DicContent { get; set; }
        public int ErrCode { get; set; }
        public string ErrMessage { get; set; }
        public string ErrMsg { get; set; }
        public object ErrorCode { get; set; }
        public string ErrorInfo { get; set; }
        public string ErrorMsg { get; set; }
        public string ErrorText { get; set; }
        public string Info { get; set; }
        public int IntResult { get; set; }
        public int IntegerResult { get; set; }
        public object IsSuccess { get; set; }
        public object Message { get; set; }
        public string MessageData { get; set; }
        public string MessageType { get; set; }
        public string Model { get; set; }
        public string Msg { get; set; }
        public int Pages { get; set; }
        public string Parame { get; set; }
        public int ResCode { get; set; }
        public string ResMessage { get; set; }
        public DataTable Result_ { get; set; }
        public int Ret { get; set; }
        public object RetuMsg { get; set; }
        public object Source { get; set; }
        public int State { get; set; }
        public int Status { get; set; }
        public string StrResult { get; set; }
        public object Success { get; set; }
        public int SysNo { get; set; }
        public DataSet Tables { get; set; } = new DataSet();
        public bool ShouldSerializeTables() => Tables != null && Tables.Tables.Count > 0;
        public object Tag { get; set; }
        public int Total { get; set; }
        public int TotalCount { get; set; }
        public int TotalResultNumber { get; set; }
        public bool access { get; set; }
        public int code { get; set; }
        public int count { get; set; }
        public int countSize { get; set; }
        public object data { get; set; }
        public object datasetjosn { get; set; }
        public DataTable ds { get; set; }
        public object err { get; set; }
        public string errMsg { get; set; }
        public string errdetail { get; set; }
        public string errmsg { get; set; }
        [JsonProperty("Error")]
        public string error_ { get; set; }
        public string error { get; set; }
        public string errorMsg { get; set; }
        public object exception { get; set; }
        public object flag { get; set; }
        public string func { get; set; }
        public string info { get; set; }
        public int intResult { get; set; }
        public DataTable list { get; set; }
        public object message { get; set; }
        public object msg { get; set; }
        public int msgArrCount { get; set; }
        public int pageCount { get; set; }
        public DataTable record { get; set; }
        public object rel { get; set; }
        public object resMark { get; set; }
        public string resMsg { get; set; }
        public int result { get; set; }
        public object retVal { get; set; }
        public int rowLength { get; set; }
        public DataTable rows { get; set; }
        public object state { get; set; }
        public object status { get; set; }
        public object statusCode { get; set; }
        public object statusMsg { get; set; }
        public string strMsg { get; set; }
        public bool success { get; set; }
        public int total { get; set; }
        public int totalCnt { get; set; }
        public int totalCount { get; set; }
        public object value { get; set; }
        public string wm_sessionid { get; set; }

        public void AddMessage(string text) => Msg += text;
        public void AddMsg(string text) => Msg += text;
        public void Append(string text) => Msg += text;
        public void AppendErrorMsg(string text) => ErrorMsg += text;
        public void AddAttach(string text) => Info += text;

        public void DoSuccess() => SetSuccess();
        public void SetSuccess() { Success = true; success = true; IsSuccess = true; }
        /// <summary>Marks the reply successful with the given message (message).</summary>
        public void SetSuccess(object message) { SetSuccess(); this.message = message; }
        public void Failed(object message) { Success = false; success = false; IsSuccess = false; Msg = Convert.ToString(message); }
        public void Failure(string message) => Failed(message);
        public void SetFaild(string message) => Failed(message);
        public void SetFaile(string message) => Failed(message);
        public void Error(string message) => Failed(message);
        public void sError(string message) => Failed(message);
        public void setError(string message) => Failed(message);
        public void SetDefaultSystemError(string note) { Failed(note); ErrorCode = -1; }
        public void execSuccess(object code) { SetSuccess(); Code = Convert.ToInt32(code); }
        public void execFail(object code, string message) { Failed(message); Code = Convert.ToInt32(code); }

        public void Set(object data) => Data = data;
        public void SetData(object data) => Data = data;
        public void SetValue(object data) => value = data;
        public void setOK(object data) { SetSuccess(); Data = data; }
        public void SetCode(int c) => Code = c;
        public void setCode(int c) => code = c;
        public void SetMsg(object m) => Msg = Convert.ToString(m);
        public int SetRecordCount(int n) => Total = n;

        public void regLog(string text) => DBUtility.LogHelper.Error(text);
        public void regExceptionLog(string text) => DBUtility.LogHelper.Error(text);

        public string ToJson() => JsonConvert.SerializeObject(this, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
        public string ToJSON() => ToJson();
        public string Json() => ToJson();
        public string Debug() => ToJson();
        public string ResToString() => ToJson();
        public string ToJsonResult() => ToJson();
        public string ToSerializeObject() => ToJson();
        public string loadJson() => ToJson();
        public string ToZJson() => ToJson();
        public override string ToString() => ToJson();

        /// <summary>The JSON reply gzip-compressed and base64-encoded.</summary>
        public string ToWebZipString() => new DBUtility.Common.GZipHelper().Compress(ToJson());
    }
}
