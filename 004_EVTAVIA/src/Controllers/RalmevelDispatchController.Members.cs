namespace EVTAVIA.Controllers
{
    // Members of RalmevelDispatchController that its part files use and none declares.
    public partial class RalmevelDispatchController
    {
        protected string GetConnection() { return ConnectionString; }
        protected AppConfig GetAppConfig() { return new AppConfig(); }

        /// <summary>The dispatcher's stall: the account set.</summary>
        protected string StallID { get { return DBName; } }

        /// <summary>The car the page chose (request values CarId, CarUser, CarName).</summary>
        protected string CarId { get { return Request["CarId"]; } }
        protected string CarUser { get { return Request["CarUser"]; } }
        protected string CarName { get { return Request["CarName"]; } }
    }
}
