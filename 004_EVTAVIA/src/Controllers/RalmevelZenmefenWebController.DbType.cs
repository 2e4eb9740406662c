using DBUtility;

namespace EVTAVIA.Controllers
{
    public partial class RalmevelZenmefenWebController
    {
        /// <summary>The kind of the portal's database (SQL Server).</summary>
        protected DataBaseKind DBType { get { return BaseController.DbType; } }
    }
}
