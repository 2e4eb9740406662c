namespace DBUtility.WEBEditionName
{
    /// <summary>Contexts on the databases of one server.</summary>
    internal sealed class DataBaseService
    {
        private readonly IConnectionStringProvider server;

        internal DataBaseService(IConnectionStringProvider server) { this.server = server; }

        internal DbContext GetDB(string dbName) { return WebDb.Context(server, dbName); }
    }
}
