using System;
using System.Collections.Generic;
using System.Data;
using Dapper;

namespace DBUtility
{
    /// <summary>
    /// Dapper calls over a connection or a DbContext; on a DbContext a call without its own
    /// transaction joins the context's open transaction.
    /// </summary>
    public static partial class DapperExtensions
    {
        private static IDbTransaction Tran(IDbConnection cnn, IDbTransaction transaction)
        {
            DbContext context = cnn as DbContext;
            return transaction ?? (context == null ? null : context.Transaction);
        }

        /// <summary>ADO.NET parameters (one or a list) as Dapper parameters; a plain value (or an object[]) for a statement
        /// written with {0}, {1} ... is bound there as @p0, @p1 ...; any other object as it is.</summary>
        private static object Param(ref string sql, object param)
        {
            object[] values = param as object[] ?? (param is string || param is ValueType ? new[] { param } : null);
            if (values != null && sql.Contains("{0}")) return Positional(ref sql, values);
            IEnumerable<IDataParameter> list = param as IEnumerable<IDataParameter>;
            if (param is IDataParameter) list = new[] { (IDataParameter)param };
            if (list == null) return param;
            DynamicParameters parameters = new DynamicParameters();
            foreach (IDataParameter p in list)
            {
                if (p != null) parameters.Add(p.ParameterName, p.Value is DBNull ? null : p.Value, null, p.Direction);
            }
            return parameters;
        }

        /// <summary>The values bound to {0}, {1} ... of the statement, which then reads @p0, @p1 ...</summary>
        public static DynamicParameters Positional(ref string sql, System.Collections.IList values)
        {
            DynamicParameters bound = new DynamicParameters();
            for (int i = 0; i < values.Count; i++)
            {
                sql = sql.Replace("{" + i + "}", "@p" + i);
                bound.Add("p" + i, values[i]);
            }
            return bound;
        }

        /// <summary>The context of one database on the configured server.</summary>
        public static DbContext GetInstance(IConnectionStringProvider provider, string dbName)
        {
            return new DbContext(provider, dbName);
        }

        public static IConnectionStringProvider GetConnectionString()
        {
            return ConnectionStringProvider.GetConnection();
        }

        public static int Execute(IDbConnection cnn, string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null)
        {
            return SqlMapper.Execute(cnn, sql, Param(ref sql, param), Tran(cnn, transaction), commandTimeout, commandType);
        }

        public static T ExecuteScalar<T>(IDbConnection cnn, string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null)
        {
            return SqlMapper.ExecuteScalar<T>(cnn, sql, Param(ref sql, param), Tran(cnn, transaction), commandTimeout, commandType);
        }

        /// <summary>The first column of the first row, or defaultValue when there is none (or it is NULL).</summary>
        public static T ExecuteSingle<T>(this IDbConnection cnn, T defaultValue, string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null)
        {
            object value = SqlMapper.ExecuteScalar(cnn, sql, Param(ref sql, param), Tran(cnn, transaction), commandTimeout, commandType);
            if (value == null || value is DBNull) return defaultValue;
            if (value is T) return (T)value;
            return (T)Convert.ChangeType(value, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T));
        }

        public static IEnumerable<T> Query<T>(IDbConnection cnn, string sql, object param = null, IDbTransaction transaction = null, bool buffered = true, int? commandTimeout = null, CommandType? commandType = null)
        {
            return SqlMapper.Query<T>(cnn, sql, Param(ref sql, param), Tran(cnn, transaction), buffered, commandTimeout, commandType);
        }

        /// <summary>The first result set as a table.</summary>
        public static DataTable Query(IDbConnection cnn, string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null)
        {
            return ExecuteDataTable(cnn, sql, param, transaction, commandTimeout, commandType);
        }

        public static T QueryFirstOrDefault<T>(IDbConnection cnn, string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null)
        {
            return SqlMapper.QueryFirstOrDefault<T>(cnn, sql, Param(ref sql, param), Tran(cnn, transaction), commandTimeout, commandType);
        }

        public static IDataReader ExecuteDataReader(IDbConnection cnn, string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null)
        {
            return SqlMapper.ExecuteReader(cnn, sql, Param(ref sql, param), Tran(cnn, transaction), commandTimeout, commandType);
        }

        /// <summary>The first result set as a table.</summary>
        public static DataTable ExecuteDataTable(IDbConnection cnn, string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null)
        {
            DataTable table = new DataTable();
            using (IDataReader reader = ExecuteDataReader(cnn, sql, param, transaction, commandTimeout, commandType))
            {
                table.Load(reader);
            }
            return table;
        }

        /// <summary>Every result set, one table each.</summary>
        public static DataSet ExecuteDataSet(IDbConnection cnn, string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null)
        {
            DataSet set = new DataSet();
            using (IDataReader reader = ExecuteDataReader(cnn, sql, param, transaction, commandTimeout, commandType))
            {
                while (!reader.IsClosed)
                {
                    DataTable table = new DataTable();
                    table.Load(reader);
                    set.Tables.Add(table);
                }
            }
            return set;
        }

        public static DataTable ExecuteQuery(IDbConnection cnn, string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null)
        {
            return ExecuteDataTable(cnn, sql, param, transaction, commandTimeout, commandType);
        }

        public static DataTable ExecuteReader(IDbConnection cnn, string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null)
        {
            return ExecuteDataTable(cnn, sql, param, transaction, commandTimeout, commandType);
        }

        public static DataTable FetchTable(IDbConnection cnn, string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null)
        {
            return ExecuteDataTable(cnn, sql, param, transaction, commandTimeout, commandType);
        }
    }
}
