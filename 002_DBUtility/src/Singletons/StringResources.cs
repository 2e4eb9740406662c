// Stand-in for the part's tables of hidden strings and numbers: their data is not in the first
// commit, so each read returns its key unchanged (its digits as text for a string, the key itself
// for a number). It decodes nothing.
global using Singletons;

namespace Singletons
{
    internal static class StringResources
    {
        internal static string GetString(int key)
        {
            return key.ToString();
        }
    }

    internal static class IntConstants
    {
        internal static int GetInt(int key)
        {
            return key;
        }

        internal static double GetDouble(int key)
        {
            return key;
        }

        internal static decimal GetDecimal(int key)
        {
            return key;
        }
    }
}
