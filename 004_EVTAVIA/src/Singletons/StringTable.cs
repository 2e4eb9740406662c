#pragma warning disable 1591

namespace Singletons
{
    /// <summary>
    /// Stand-in for the part's table of hidden strings: its data is not in the first commit, so
    /// each read returns its key unchanged, as text. It decodes nothing.
    /// </summary>
    public static class StringTable
    {
        public static string Get(int key) => key.ToString();

        public static string GetString(int key) => key.ToString();

        public static string c8011d9e4618abc1f0a0157b0048a1ca1(int key) => key.ToString();
    }
}
#pragma warning restore 1591
