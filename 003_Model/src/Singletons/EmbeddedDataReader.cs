// Stand-in for the part's table of hidden numbers: the table's data is not in the first commit,
// so each read returns its key unchanged. It decodes nothing.
namespace App.Singletons
{
    internal static class EmbeddedDataReader
    {
        internal static int ReadInt32(int key)
        {
            return key;
        }
    }
}
