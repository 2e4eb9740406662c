/*
 * Loads a DataTable by running one of two SQL texts through a freshly created context and taking
 * one table out of the returned DataSet.
 */
using System;

using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;

using Model;
using DBUtility;

namespace BLL
{
    public class LoginBLL
    {
        public DataTable getZTInfo(string virtualname)
        {
	        // When the null-or-empty flag equals the stored constant, the name goes between two
	        // stored text pieces, with null made empty and each single quote doubled; otherwise a
	        // fixed query runs. Each branch picks its table by its own index.
	        if ((Singletons.Holder055.IsNullOrEmpty(virtualname) ? 1 : 0) == Singletons.IntConstants.GetInt(796))
		        return Singletons.Marker026.GetTable(Singletons.InstanceHolder144.GetTables(Singletons.SingletonHolder066.ExecuteDataSet(Singletons.DefaultHolder012.CreateContext(Singletons.DefaultHolder002.GetFactory(),
			        Singletons.StringTable.GetString(2563)), Singletons.SingletonHolder0283.Concat(
			        Singletons.StringTable.GetString(2576), (virtualname ?? string.Empty).Replace("'", "''"),
			        Singletons.StringTable.GetString(2691)))),
		        Singletons.IntConstants.GetInt(800));
	        else return Singletons.Marker026.GetTable(Singletons.InstanceHolder144.GetTables(Singletons.SingletonHolder066.ExecuteDataSet(Singletons.DefaultHolder012.CreateContext(Singletons.DefaultHolder002.GetFactory(),
			        Singletons.StringTable.GetString(2563)),
			        Singletons.StringTable.GetString(2696))),
		        Singletons.IntConstants.GetInt(804));
        }
    }
}
