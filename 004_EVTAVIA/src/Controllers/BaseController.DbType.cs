namespace EVTAVIA.Controllers
{
    public partial class BaseController
    {
        /// <summary>The kind of the program's databases.</summary>
        public static DBUtility.DataBaseKind DbType { get { return DBUtility.DataBaseKind.SqlServer; } }
    }
}
