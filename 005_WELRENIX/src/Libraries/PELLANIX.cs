namespace PELLANIX.Comm
{
    internal class Plus
    {
        public static readonly Plus Instance = new Plus();

        public string AddWithEncode(string first, string second)
        {
            return string.Concat(first, second);
        }
    }
}
