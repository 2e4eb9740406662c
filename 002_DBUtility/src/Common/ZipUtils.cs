namespace DBUtility.Common
{
    /// <summary>
    /// The zip helper the document-management controller keeps as a field. Its callers use none of
    /// its members, so it has none.
    /// </summary>
    public class ZipUtils
    {
    }
}
