namespace DBUtility
{
    public partial class LogHelper
    {
        public static void WriteInfo(string content)
        {
            logError.Info(content);
        }
    }
}
