/*
 * Reads records into DataTables through DbContext, sending the lookup value as a named parameter
 * from an anonymous object instead of placing it in the SQL text. Each method opens its own
 * context and disposes it in a finally block, so it is released even when the query throws.
 */
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;

using Model;
using DBUtility;

namespace BLL
{
    public class NewLoginBLL
    {
        NewLoginDAL dal = new NewLoginDAL();


        public DataTable GetAccountDataInfo(string virtualname)
        {
	        DataTable dt = new DataTable();
	        StringBuilder strSql = new StringBuilder();
	        StringBuilder strSql00 = strSql.Append(Singletons.StringTable.GetString(2858));

	        // Which fragment follows the shared prefix depends only on whether virtualname is null
	        // or empty; the value itself is still sent as a parameter.
	        if (string.IsNullOrEmpty(virtualname))
		        strSql.Append(Singletons.StringTable.GetString(3030));
	        else
		        strSql.Append(Singletons.StringTable.GetString(3107));

	        DbContext ct = new DbContext(ConnectionStringProvider.GetConnection(), Singletons.StringTable.GetString(3156));
	        try
	        {
		        // If execution throws, the exception leaves the method after disposal, so the
		        // initial empty table is never returned.
		        dt = ct.ExecuteDataTable(strSql.ToString(), new { virtualname }, null, (int?) default(int?), (global::System.Data.CommandType) Singletons.IntConstants.GetInt(808));
	        }
	        finally
	        {
		        if (ct != null) ct.Dispose();
	        }
	        return dt;
        }

        public DataTable  GetZTInfoWithZTCode(string ZTCode)
        {
	        DataTable dt = new DataTable();
	        DbContext ct = new DbContext(ConnectionStringProvider.GetConnection(), Singletons.StringTable.GetString(3156));
	        try
	        {
		        // The anonymous object's property name, ZTCode, supplies the parameter name the
		        // stored query text is matched against.
		        dt = ct.ExecuteDataTable(Singletons.StringTable.GetString(3183), new { ZTCode }, null, (int?) default(int?), (global::System.Data.CommandType) Singletons.IntConstants.GetInt(812));
	        }
	        finally
	        {
		        if (ct != null) ct.Dispose();
	        }
	        return dt;
        }

    }
}
