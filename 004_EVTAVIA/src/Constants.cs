namespace EVTAVIA
{
    // Status codes and names of the web management replies. Flags read 1 for success and 0 for
    // failure; names of texts and keys that the first commit does not hold carry their own names.

    public static class AppConst
    {
        public const int SUCCESS = 1;
        public const int FAILD = 0;
        public const int Success = 1;
        public const int Failed = 0;
        public const int IntZero = 0;
        public const int IntOne = 1;
    }

    public static class ReturnDataCode
    {
        public const int b000 = 0;
        public const int b001 = 1;
    }

    public enum StatusCode { OK = 0, ERROR = 1, NotFoundData = 2, SYSTEMERROR = 3 }

    public enum EnumWebResut
    {
        error = 0,
        success = 1,
        SetPasswordByIDCardErrorCardIDNull = 2,
        SetPasswordByIDCardErrorNoDriver = 3,
        Validate_AddedError = 4
    }

    public enum EWMSEnums { Fail = 0, Success = 1 }

    public enum WebResStatus { Fail = 0, Success = 1, ok = 2, aboundnostast = 3 }

    public static class WebResCode
    {
        public const int OK = 0;
        public const int Success = 0;
        public const int Fail = 1;
    }

    public static class WebResMsg
    {
        public const string OPERATION_SUCCESS = "OPERATION_SUCCESS";
        public const string OPERATION_FAILED = "OPERATION_FAILED";
        public const string ADD_SUCCESS = "ADD_SUCCESS";
        public const string ADD_FAILED = "ADD_FAILED";
    }

    public static class EnumStatus
    {
        public enum Types { 处理成功 = 0, 严重错误 = 1 }
    }

    public static class GlobalConstant
    {
        public const int AjaxResult_Success = 1;
        public const int AjaxResult_Failure = 0;
        /// <summary>Seconds a database command may run.</summary>
        public const int GetCommandTimeout = 30;
    }

    public static class ResponseStatus
    {
        public const string Success = "Success";
        public const string Failure = "Failure";
    }

    public static class SysConst
    {
        public const string ProductLinkKeyName = "ProductLinkKeyName";
        public const string ReturnRESRight = "ReturnRESRight";
        public const string ReturnRESLess = "ReturnRESLess";
        public const string W_NotConfigedTips = "W_NotConfigedTips";
    }

    public static class SystemParam
    {
        public const string APIKEY = "APIKEY";
        public const string APIKEYNOHO = "APIKEYNOHO";
        public const string BillId = "BillId";
        public const string BillPhysicsSubmitType = "BillPhysicsSubmitType";
        public const string CanNotOpen_BillType = "CanNotOpen_BillType";
        public const string CanNotOpen_IMEI = "CanNotOpen_IMEI";
        public const string Existimei = "Existimei";
        public const string Stamp = "Stamp";
        public const string SysId = "SysId";
        public const string True = "True";
        public const string 签收流程模型Id = "签收流程模型Id";
    }
}
