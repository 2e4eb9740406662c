namespace DBUtility
{
    public static class StringPlus
    {
        /// <summary>Adds "and field op 'value'" (value quoted, its quotes doubled) to a where clause.</summary>
        public static string GetWhereSql(string where, string field, string value, string op)
        {
            return where + " and " + field + " " + op + " '" + (value ?? string.Empty).Replace("'", "''") + "'";
        }

        /// <summary>The text with its line breaks turned into spaces.</summary>
        public static string NoCRLF(string text)
        {
            return (text ?? string.Empty).Replace("\r\n", " ").Replace('\r', ' ').Replace('\n', ' ');
        }

        /// <summary>The second text appended to the first, a space between.</summary>
        public static string NoCRLF2(string text, string next)
        {
            return text + " " + next;
        }
    }
}
