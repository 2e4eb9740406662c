namespace DBUtility.WEBEditionName
{
    internal partial class BtypeTagUpdater
    {
        /// <summary>The configured server, for the account-set database to follow.</summary>
        protected IConnectionStringProvider constr { get { return ConnectionStringProvider.GetConnection(); } }
    }
}
