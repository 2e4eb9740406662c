namespace Model.webform
{
    // The web pages' session keys and reply codes (WltDispatchController).
    public static class ExtAttribute
    {
        public static class SystemKey
        {
            /// <summary>The session entry of the signed-in user.</summary>
            public const string Session_User = "Session_User";
        }
    }

    /// <summary>The status codes of the dispatch pages' replies (sent by name).</summary>
    public enum StatusCodeStatistical
    {
        /// <summary>Some chosen dispatch bills already have a loading bill or waybill.</summary>
        F466 = 466,
        /// <summary>Some chosen dispatch bills were already returned or paid.</summary>
        F476 = 476,
        /// <summary>Not cancelled (the reply's initial state).</summary>
        F492 = 492
    }
}
