// Stand-in for the part's table of hidden strings: the table's data is not in the first commit,
// so each read returns its key unchanged, as text. It decodes nothing.
namespace App.Singletons
{
    internal static class EmbeddedStringReader
    {
        internal static string ReadString(int key)
        {
            return key.ToString();
        }
    }
}
