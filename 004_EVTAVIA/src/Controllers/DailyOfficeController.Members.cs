namespace EVTAVIA.Controllers
{
    // Members of DailyOfficeController that its code uses and none declares.
    public partial class DailyOfficeController
    {
        /// <summary>A folder serial as three digits ("5" gives "005").</summary>
        protected static string PadSerial(string serial) { return (serial ?? "").PadLeft(3, '0'); }

        /// <summary>The folder's name: the last segment of its path.</summary>
        protected static string GetFolderName(string segment) { return segment ?? ""; }
    }
}
