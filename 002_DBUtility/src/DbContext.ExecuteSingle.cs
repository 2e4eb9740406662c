using System.Data;

namespace DBUtility
{
    public partial class DbContext
    {
        public T ExecuteSingle<T>(string sql, object param, IDbTransaction transaction, int? commandTimeout) { return ExecuteSingle<T>(default(T), sql, param, transaction, commandTimeout, null); }
    }
}
