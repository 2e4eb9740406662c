using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;

namespace DBUtility.WEBEditionName
{
    /// <summary>Statement values given in order: the n-th value binds to the n-th distinct @name of the statement.</summary>
    internal sealed class ParameterList<T> : Dapper.SqlMapper.IDynamicParameters
    {
        private readonly List<T> values;

        internal ParameterList(params T[] values) { this.values = new List<T>(values); }

        void Dapper.SqlMapper.IDynamicParameters.AddParameters(IDbCommand command, Dapper.SqlMapper.Identity identity)
        {
            var names = new List<string>();
            foreach (Match m in Regex.Matches(command.CommandText, @"@\w+"))
            {
                if (!names.Contains(m.Value) && names.Count < values.Count) names.Add(m.Value);
            }
            for (int i = 0; i < names.Count; i++)
            {
                IDbDataParameter p = command.CreateParameter();
                p.ParameterName = names[i];
                p.Value = (object)values[i] ?? System.DBNull.Value;
                command.Parameters.Add(p);
            }
        }
    }
}
