namespace DBUtility
{
    public partial class DbHelperFactory
    {
        /// <summary>The context of the running web request's account set; the caller's name is for its log.</summary>
        public DbContext Create(string callerName) { return WEBEditionName.WebRequestAccount.Open(); }
    }
}
