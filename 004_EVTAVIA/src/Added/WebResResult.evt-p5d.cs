namespace EVTAVIA
{
    public static class WebResResultExtensions
    {
        /// <summary>Marks the reply successful with the given message (message).</summary>
        public static void SetSuccess(this WebResResult result, object message)
        {
            result.SetSuccess();
            result.message = message;
        }
    }
}
