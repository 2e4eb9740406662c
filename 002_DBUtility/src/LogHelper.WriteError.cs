namespace DBUtility
{
    public partial class LogHelper
    {
        public static void WriteError(string content) { Error(content); }
    }
}
