using System.Data.SqlClient;
using System.Linq.Expressions;
using System.Web;

namespace DBUtility.WEBEditionName
{
    /// <summary>
    /// A8 顶级企业版  2016-05-25
    /// </summary>
    class ERPA8Top_99_5 : ERPA8Top_99_3
    {
    }
}
