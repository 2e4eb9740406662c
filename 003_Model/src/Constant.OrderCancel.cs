namespace Model
{
    // The ordering platform's order cancellation (WltZenmefenWebController.ZENMEFENCancel): the values its
    // reply carries when the platform names none.
    public static partial class Constant
    {
        /// <summary>The file name of the cancellation's log.</summary>
        public const string strLog = "Log";
        /// <summary>The database a SQL Server login opens by default.</summary>
        public const string strDefaultDataBaseName = "master";
    }
}
