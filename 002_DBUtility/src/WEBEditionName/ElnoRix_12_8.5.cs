using System.Text;
using System.Data;
using Singletons;


namespace DBUtility.WEBEditionName
{
    partial class ElnoRix_12_8 : BaseWEBEditionName
    {
        /// <summary>
        /// Returns the check rows for this edition by running a query built from the caller's text
        /// against the database named by DBName.
        /// </summary>
        public override DataTable GetCheckTableList(string sql, string DBName)
        {
            string querySql = SingletonHolder0258.BuildParameterName(StringResources.GetString(4122741), sql);

            // The inner calls run first: the database target is built from DBName, then the query
            // runs on it.
            return InstanceHolder11613.Invoke(
                SelfHolder1112.Invoke(
                    Marker126.Invoke(
                        SharedHolder100.Combine(MarkerType048.Combine(), DBName),
                        querySql)),
                IntConstants.GetInt(138928));
        }
    }
}
