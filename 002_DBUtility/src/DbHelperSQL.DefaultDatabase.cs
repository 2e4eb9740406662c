namespace DBUtility
{
    public partial class DbHelperSQL
    {
        /// <summary>The link name of the configured server, on which contexts open an account set (DbContext.Create(link, dbName)).</summary>
        public static string DefaultDatabase { get { return DbContext.ConnName; } }
    }
}
