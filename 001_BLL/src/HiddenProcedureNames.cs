// Stand-in for the program's table of hidden procedure names: its data isn't in the first commit,
// so a name is returned as its key's digits (shared/DECISIONS.md, hidden values).
namespace BLL
{
    /// <summary>The keys of the hidden procedure names the web pages run.</summary>
    public static class Other
    {
        public const int ProName771 = 771;
        public const int ProName772 = 772;
        public const int ProName785 = 785;
        public const int ProName789 = 789;
    }

    public static class CommonClass
    {
        public static class txDXSercsh
        {
            /// <summary>The procedure name of the key (stand-in: the key's digits).</summary>
            public static string ProName(int key) { return key.ToString(); }
        }
    }
}
