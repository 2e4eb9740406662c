using System.Configuration;

namespace DBUtility
{
    public static partial class PubConstant
    {
        /// <summary>The connection of the ERP database (connection string "erpConnectionString").</summary>
        public static string GraspConnectionString { get { return ConfigurationManager.ConnectionStrings["erpConnectionString"].ConnectionString; } }
    }
}
