namespace Model
{
    public static partial class Define
    {
        /// <summary>The kind of database server the program's contexts run on (SQL Server).</summary>
        public const string USEversionType = "SqlServer";
    }
}
