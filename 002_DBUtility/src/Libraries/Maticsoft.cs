using DBUtility;

namespace Maticsoft.BLL
{
    /// <summary>The program library's error log: it writes to the part's log.</summary>
    public static class SYSLog
    {
        public static void ExceptionControl(string content)
        {
            LogHelper.Error(content);
        }

        public static void ExceptionControl(string title, string content)
        {
            LogHelper.Error(title, content);
        }
    }
}
