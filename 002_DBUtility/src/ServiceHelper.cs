namespace DBUtility
{
    /// <summary>The program's data services: the configured server (one link for the A8 editions).</summary>
    internal sealed class ServiceHelper
    {
        internal static ServiceHelper GetService() { return new ServiceHelper(); }

        internal IConnectionStringProvider ERPA8TopConnectSingle() { return ConnectionStringProvider.GetConnection(); }
    }
}
