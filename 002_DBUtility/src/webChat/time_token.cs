using System;

namespace DBUtility.webChat
{
    /// <summary>Login tokens carry their issue time (Unix seconds) before a '|'; a token lives one day.</summary>
    public static class time_token
    {
        public static bool TimesTamp_Token(string token)
        {
            if (string.IsNullOrEmpty(token)) return false;
            long seconds;
            if (!long.TryParse(token.Split('|')[0], out seconds)) return false;
            DateTime issued = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(seconds);
            return DateTime.UtcNow - issued < TimeSpan.FromDays(1);
        }
    }
}
