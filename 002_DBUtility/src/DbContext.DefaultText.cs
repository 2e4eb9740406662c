using System.Data;

namespace DBUtility
{
    public partial class DbContext
    {
        /// <summary>A context on the connection string; the commands' timeout (seconds) is named first.</summary>
        public DbContext(int commandTimeout, string connectionString) : this(connectionString) { }

        /// <summary>The first value of the result; the text is the default when T is text, else default(T).</summary>
        public T ExecuteSingle<T>(string defaultText, string sql, object param, IDbTransaction transaction, int? commandTimeout, CommandType commandType)
        {
            T defaultValue = defaultText is T text ? text : default(T);
            return ExecuteSingle<T>(defaultValue, sql, param, transaction, commandTimeout, (CommandType?)commandType);
        }
    }
}
