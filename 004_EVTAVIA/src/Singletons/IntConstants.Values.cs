#pragma warning disable 1591

namespace Singletons
{
    /// <summary>
    /// Stand-in for the value getters of the part's table of hidden numbers: its data is not in
    /// the first commit, so each read returns its key unchanged. Decode (IntConstants.cs) stays as it is.
    /// </summary>
    public partial class IntConstants
    {
        public static int Get(int key) => key;

        public static int GetInt(int key) => key;
    }
}
#pragma warning restore 1591
