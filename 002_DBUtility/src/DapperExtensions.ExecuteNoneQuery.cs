using System.Data;
using Dapper;

namespace DBUtility
{
    /// <summary>The statement call under the name the phone edition classes use.</summary>
    public static partial class DapperExtensions
    {
        public static int ExecuteNoneQuery(IDbConnection cnn, string sql, object param, IDbTransaction transaction) { return SqlMapper.Execute(cnn, sql, param, Tran(cnn, transaction)); }
    }
}
