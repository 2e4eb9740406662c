using System;
using System.Collections.Generic;
using DBUtility;
using static EVTAVIA.Controllers.RALMEVELManageController;

namespace EVTAVIA
{
    /// <summary>The kind of operation a reply is for.</summary>
    public enum OperateType { Get_Item }

    /// <summary>The outcome codes of a reply (as WebResResult.ErrCodeEnum: 0 done, 1 failed).</summary>
    public enum ActExecCode { Normal = 0, Exception = 1 }

    public static class CommonLogic
    {
        /// <summary>The reply starts as not done, for the operation named.</summary>
        public static void InitResult(WebResResult info, OperateType type)
        {
            info.func = type.ToString();
            info.Failed("");
        }
    }

    public static class CommonLogic3
    {
        /// <summary>The report rows of the worker's commission lines: one row per line, in the procedure's order.</summary>
        public static List<GetPercentageRuleDetailModel> ProcWorkerPercentageReportDetail(DbHelperSQL db, List<GetPercentageRuleDetailModel> lines)
        {
            return new List<GetPercentageRuleDetailModel>(lines);
        }
    }

    public static class LogCenter
    {
        public static void Error(string source, string message) { LogHelper.Error(source, message); }
        public static string getExceptionMessage(Exception ex) { return ex.ToString(); }
    }
}
