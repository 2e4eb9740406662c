using System.Data.SqlClient;
using System.Linq.Expressions;
using System.Web;

namespace DBUtility.WEBEditionName
{
    /// <summary>
    /// A8 顶级企业版（新72版）20151202
    /// </summary>
    class ERPA8Top_99_4 : ERPA8Top_99_3
    {
    }
}
