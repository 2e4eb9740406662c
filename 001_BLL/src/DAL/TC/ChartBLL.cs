using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using DBUtility;
using Newtonsoft.Json;

namespace BLL.DAL.TC
{
    /// <summary>
    /// Writes the team chart's records (the sales teams, table UserTeams). Each record comes as a
    /// JSON array of name/value pairs that ends at the first null; the pair "Datesource" names the
    /// table (UserTeams when absent), the others are columns. An update finds its row by SysID.
    /// </summary>
    public class ChartBLL
    {
        private const string DefaultTable = "UserTeams", TableName = "Datesource", KeyName = "SysID";

        private static List<KeyValuePair<string, string>> Pairs(string[] record)
        {
            var pairs = new List<KeyValuePair<string, string>>();
            for (int i = 0; i + 1 < record.Length && record[i] != null; i += 2)
                pairs.Add(new KeyValuePair<string, string>(record[i], record[i + 1]));
            return pairs;
        }

        private static string Table(List<KeyValuePair<string, string>> pairs)
        {
            var table = pairs.FirstOrDefault(p => p.Key == TableName).Value;
            return "[" + (string.IsNullOrEmpty(table) ? DefaultTable : table).Replace("]", "]]") + "]";
        }

        private static string Column(string name) { return "[" + name.Replace("]", "]]") + "]"; }

        /// <summary>Inserts each record; the rows written.</summary>
        public int InsertToDB(string connectionString, object owner, string json)
        {
            int rows = 0;
            foreach (string[] record in JsonConvert.DeserializeObject<string[][]>(json))
            {
                var pairs = Pairs(record);
                var columns = pairs.Where(p => p.Key != TableName).ToList();
                string sql = "insert into " + Table(pairs) + " (" + string.Join(",", columns.Select(p => Column(p.Key)))
                    + ") values (" + string.Join(",", columns.Select((p, i) => "@p" + i)) + ")";
                rows += DbHelperSQL.ExecuteSql(connectionString, sql, columns.Select((p, i) => new SqlParameter("@p" + i, (object)p.Value ?? System.DBNull.Value)).ToArray());
            }
            return rows;
        }

        /// <summary>Updates each record's row (found by its SysID); the rows written.</summary>
        public int UpdateToDB(string connectionString, object owner, string json)
        {
            int rows = 0;
            foreach (string[] record in JsonConvert.DeserializeObject<string[][]>(json))
            {
                var pairs = Pairs(record);
                var columns = pairs.Where(p => p.Key != TableName && p.Key != KeyName).ToList();
                string sql = "update " + Table(pairs) + " set " + string.Join(",", columns.Select((p, i) => Column(p.Key) + "=@p" + i))
                    + " where " + Column(KeyName) + "=@key";
                var parameters = columns.Select((p, i) => new SqlParameter("@p" + i, (object)p.Value ?? System.DBNull.Value)).ToList();
                parameters.Add(new SqlParameter("@key", (object)pairs.LastOrDefault(p => p.Key == KeyName).Value ?? System.DBNull.Value));
                rows += DbHelperSQL.ExecuteSql(connectionString, sql, parameters.ToArray());
            }
            return rows;
        }
    }
}
