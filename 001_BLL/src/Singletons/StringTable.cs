namespace Singletons
{
    /// <summary>
    /// Stand-in for this part's table of hidden strings and numbers: their data is not in the
    /// first commit, so each read returns its key unchanged (its digits as text for a string, the
    /// key itself for a number). It decodes nothing.
    /// </summary>
    internal static class StringTable
    {
        internal static string GetString(int key) { return key.ToString(); }
    }

    /// <summary>Stand-in for the value getters of this part's hidden numbers (see StringTable).</summary>
    internal static class IntConstants
    {
        internal static int GetInt(int key) { return key; }

        internal static double GetDouble(int key) { return key; }
    }
}
