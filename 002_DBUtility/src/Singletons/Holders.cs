using DBUtility;

namespace Singletons
{
    internal static class Holder0682
    {
        internal static DbContext CreateContext(IConnectionStringProvider provider, string dbName) { return new DbContext(provider, dbName); }
    }

    internal static class SingletonHolder1434
    {
        internal static void Dispose2(DbContext context) { context.Dispose(); }
    }
}
