namespace EVTAVIA.Controllers
{
    // Members of RalmevelDispatchController that its part files use and none declares.
    public partial class RalmevelDispatchController
    {
        protected string GetConnection() { return ConnectionString; }
        protected AppConfig GetAppConfig() { return new AppConfig(); }

        /// <summary>The dispatcher's stall: the account set.</summary>
        protected string StallID { get { return DBName; } }
    }
}
