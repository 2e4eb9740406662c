namespace EVTAVIA
{
    /// <summary>The web program's error log under another name: forwards to the data layer's log.</summary>
    public static class ZennerexLogHelper
    {
        public static void Error(string title, string content) => DBUtility.LogHelper.Error(title, content);
    }
}
