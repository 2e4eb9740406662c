/*
 * Runs lookups through a newly created data context, with the input value passed as a command
 * parameter, and returns the result as a DataTable. GetAccountDataInfo builds its command text in
 * a StringBuilder from stored fragments. GetZTInfoWithZTCode runs one stored command text. Both
 * methods create the same kind of context and release it in a finally block.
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
	        DataTable dt = Singletons.InstanceHolder972.NewDataTable();
	        StringBuilder strSql = Singletons.DefaultValueHolder096.NewStringBuilder();
	        StringBuilder strSql00 = Singletons.SqlTextAppender.Append(
		        strSql, Singletons.StringTable.GetString(2858));

	        // The second fragment depends only on whether virtualname is null or empty. The name
	        // itself never enters the text; it reaches the command through
	        // AccountParameters.Create.
	        if (Singletons.DefaultValueHolder094.IsNullOrEmpty(virtualname))
		        Singletons.SqlTextAppender.Append(strSql,
			        Singletons.StringTable.GetString(3030));
	        else
		        Singletons.SqlTextAppender.Append(strSql,
			        Singletons.StringTable.GetString(3107));

	        DbContext ct = Singletons.Choice22.CreateContext(
		        Singletons.Marker102.GetFactory(),
		        Singletons.StringTable.GetString(3156));
	        try
	        {
		        dt = Singletons.StoredProcedureRunner.Execute(ct,
			        Singletons.Holder013.GetText(strSql),
			        Singletons.AccountParameters.Create(virtualname), null, (int?) default(int?),
			        (global::System.Data.CommandType) Singletons.IntConstants.GetInt(808));
	        }
	        finally
	        {
		        // The context is disposed even when Execute throws, in which case the exception
		        // propagates and no table is returned.
		        if (ct != null) Singletons.Choice76.Dispose(ct);
	        }
	        return dt;
        }

        public DataTable  GetZTInfoWithZTCode(string ZTCode)
        {
	        DataTable dt = Singletons.InstanceHolder972.NewDataTable();
	        DbContext ct = Singletons.Choice22.CreateContext(
		        Singletons.Marker102.GetFactory(),
		        Singletons.StringTable.GetString(3156));
	        try
	        {
		        dt = Singletons.StoredProcedureRunner.Execute(ct,
			        Singletons.StringTable.GetString(3183),
			        Singletons.DefaultInstanceHolder.Create(ZTCode), null, (int?) default(int?),
			        (global::System.Data.CommandType) Singletons.IntConstants.GetInt(812));
	        }
	        finally
	        {
		        if (ct != null) Singletons.Choice76.Dispose(ct);
	        }
	        return dt;
        }

    }
}
