namespace EVTAVIA
{
    /// <summary>The status codes of the rule-setting actions' replies.</summary>
    public static class RRException
    {
        public const int SUB_STATUS_OK = 0;
        /// <summary>The failure arose in this program (not in a service it called).</summary>
        public const int SUB_STATUS_LOCAL = 1;
        public const string FAILED_TEXT = "失败";
    }
}
