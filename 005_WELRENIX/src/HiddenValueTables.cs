namespace WELRENIX
{
    /// <summary>Stand-in for this part's hidden string table: the data is not in the first commit, so a key reads as its own digits.</summary>
    internal static class StringTable
    {
        public static string Get(int key)
        {
            return key.ToString();
        }
    }

    /// <summary>Stand-in for this part's hidden number table: the data is not in the first commit, so a key reads as itself.</summary>
    internal static class NumberTable
    {
        public static int Get(int key)
        {
            return key;
        }

        public static int GetNumber(int key)
        {
            return key;
        }

        public static double GetDouble(int key)
        {
            return key;
        }
    }
}
