/*
 * Returns a table of rows from the database for a virtual name, choosing between a query built
 * around that name and a fixed query.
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
	        // The empty check is turned into 1 or 0 and compared with a stored constant; in the
	        // first branch null becomes empty, each single quote is doubled, and the name is
	        // placed between two stored fragments; one table of the DataSet is picked by a stored
	        // index.
	        if ((string.IsNullOrEmpty(virtualname) ? 1 : 0) == Singletons.IntConstants.GetInt(796))
		        return new DbContext(ConnectionStringProvider.GetConnection(), Singletons.StringTable.GetString(2563)).ExecuteDataSet(string.Concat(Singletons.StringTable.GetString(2576), (virtualname ?? string.Empty).Replace("'", "''"), Singletons.StringTable.GetString(2691))).Tables[Singletons.IntConstants.GetInt(800)];
	        else return new DbContext(ConnectionStringProvider.GetConnection(), Singletons.StringTable.GetString(2563)).ExecuteDataSet(Singletons.StringTable.GetString(2696)).Tables[Singletons.IntConstants.GetInt(804)];
        }
    }
}
