namespace DBUtility.WEBEditionName
{
    internal partial class BTypeQuery
    {
        /// <summary>The base-data ID lookups (GraspBaseData).</summary>
        private static GraspBaseData Instance() { return GraspBaseData.Instance(); }

        /// <summary>The server link of the customer (customers table) queries.</summary>
        private readonly BtypeDbLink dBLink = new BtypeDbLink();

        private DbContext GetDbContext(BtypeDbLink link, string DBName) { return new DbContext(link.Server, DBName); }
    }
}
