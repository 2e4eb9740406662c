using DBUtility;

namespace EVTAVIA.Controllers
{
    // Members of RALMEVELManageController that its part files use and none declares.
    public partial class RALMEVELManageController
    {
        /// <summary>A context on the signed-in user's account set (the business call that takes it disposes it).</summary>
        protected DbContext DbContext { get { return new DbContext(ConnectionString); } }
    }
}
