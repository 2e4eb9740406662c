using Dapper;

namespace DBUtility
{
    /// <summary>Named parameters of one SQL statement, handed to the DbContext calls.</summary>
    public partial class SqlDbParameters : DynamicParameters
    {
        public void AddSqlDbParameter(string name, object value)
        {
            Add(name, value);
        }
    }
}
