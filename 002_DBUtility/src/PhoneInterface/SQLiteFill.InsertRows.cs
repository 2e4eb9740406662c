using System.Data;
using System.Data.SQLite;
using System.Linq;

namespace DBUtility.PhoneInterface
{
    /// <summary>The other half of SQLiteFill: writes a table's rows into the same-named table of a SQLite file.</summary>
    public partial class SQLiteFill
    {
        private delegate bool TableFiller(SQLiteConnection connection, DataTable dt, string tableName);

        private static bool DataTableFill(DataTable dt, string TablesName, string connectstr, TableFiller fill)
        {
            using (SQLiteConnection connection = new SQLiteConnection(connectstr))
            {
                connection.Open();
                using (SQLiteTransaction transaction = connection.BeginTransaction())
                {
                    bool filled = fill(connection, dt, TablesName);
                    transaction.Commit();
                    return filled;
                }
            }
        }

        private static bool FillDataTable(SQLiteConnection connection, DataTable dt, string tableName)
        {
            string[] columns = dt.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray();
            string sql = "insert into [" + tableName + "] ([" + string.Join("],[", columns) + "]) values (" + string.Join(",", columns.Select((c, i) => "@p" + i)) + ")";
            foreach (DataRow row in dt.Rows)
            {
                using (SQLiteCommand command = new SQLiteCommand(sql, connection))
                {
                    for (int i = 0; i < columns.Length; i++)
                    {
                        command.Parameters.AddWithValue("@p" + i, row[i]);
                    }
                    command.ExecuteNonQuery();
                }
            }
            return true;
        }
    }
}
