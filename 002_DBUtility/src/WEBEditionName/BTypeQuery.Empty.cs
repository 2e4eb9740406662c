using System.Data;
using System.Data.SqlClient;

namespace DBUtility.WEBEditionName
{
    partial class BTypeQuery : BaseWEBEditionName
    {
    }
}
