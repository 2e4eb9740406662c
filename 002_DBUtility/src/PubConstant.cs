namespace DBUtility
{
    public static partial class PubConstant
    {
        /// <summary>The connection of the program's own database on the configured server.</summary>
        public static string ConnectionString { get { return GetConnectionString(); } }

        public static string GetConnectionString()
        {
            return new ConnectionStringProvider().GetWltMasterDbConnection();
        }
    }
}
