using System;
using System.Data.SqlClient;
using DBUtility;

namespace EVTAVIA.Controllers
{
    public partial class BaseController
    {
        /// <summary>The signed-in user the organisation filters are built for.</summary>
        protected WebUser WorkContext { get { return CurrentUser; } }

        /// <summary>The text (GraspBase_Value) of the base-data row of the category with the given ID in the account set.</summary>
        protected string GetBaseDataName(string dbName, string typeName, string code)
        {
            return Convert.ToString(SqlHelper.ExecuteScalar(PublicHelper.sConn(dbName), "select GraspBase_Value from Grasp_Base_Data where GraspBase_ID=@ID and GraspBase_Code=@Code",
                new SqlParameter("@ID", code ?? ""), new SqlParameter("@Code", typeName ?? "")));
        }
    }
}
