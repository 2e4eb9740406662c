/*
 * Builds SQL Server schema-change batches that add, drop or resize columns, replace a column
 * default, and create or drop indexes. Each batch is guarded by an existence check against
 * syscolumns, sysindexes or sys.default_constraints. Most methods run the batch through DbUtility
 * and return the same text, while DelColumn only returns it. Table, column, type and index names
 * are joined straight into the SQL text.
 */
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.Windows.Forms;

namespace WELRENIX
{
    /// <summary>
    /// 类Install。
    /// </summary>
    public partial class Install
    {
        public string SySAddColumn(string TableName, string ColumnName, string DataType, string Constraint, string DatabaleName)
        {
            StringBuilder Sql = new StringBuilder();

            // The leading "use" makes object_id resolve TableName inside the target database. For
            // example, DataType "int" and Constraint "default 0" yield "add Col int default 0".
            Sql.Append("use " + DatabaleName + "   if not exists(select * from " + DatabaleName + "..syscolumns where id = object_id('" + TableName + "') and name = '" + ColumnName + "') ");
            Sql.Append(" begin ");
            Sql.Append("   alter table " + DatabaleName + ".." + TableName + " add " + ColumnName + " " + DataType + " " + Constraint + " ");
            Sql.Append(" end ");
            Sql.Append(" ");

            DbUtility.ExecuteNonQuery(Sql.ToString());

            return Sql.ToString();
        }

        public string DelColumn(string TableName, string ColumnName)
        {
            StringBuilder Sql = new StringBuilder();

            // The batch is not executed here, so the caller must run the returned text for the
            // column to be dropped.
            Sql.Append("if  exists(select * from syscolumns where id= object_id('" + TableName + "') and name = '" + ColumnName + "') ");
            Sql.Append(" begin ");
            Sql.Append("       alter table " + TableName + "   drop column " + ColumnName + " ");
            Sql.Append(" end ");

            return Sql.ToString();
        }

        public string MedifyConstraint(string TabelName, string ColumnName, string Default)
        {
            string sql = string.Empty;

            DataTable dt = new DataTable();

            // Joining on parent object and column id finds the default bound to this one column,
            // whether its name was given or generated.
            sql = string.Format(@"	SELECT dc.name name from sys.default_constraints dc inner join sys.columns c on dc.parent_object_id = c.object_id and dc.parent_column_id = c.column_id
                                                where dc.parent_object_id = object_id('{0}') and c.name ='{1}'", TabelName, ColumnName);

            dt = DbUtility.Query(sql).Tables[0];

            // The drop runs only when a default constraint is found on this column, because
            // a column can hold just one default.
            if (dt.Rows.Count > 0)
            {
                sql = string.Format("ALTER TABLE {0} DROP  CONSTRAINT {1}", TabelName, dt.Rows[0][0].ToString());

                int Temp = DbUtility.ExecuteNonQuery(sql);
            }

            // The blank name argument lets SQL Server generate the constraint name. Default must
            // hold the whole clause, because no keyword is added: TabelName "T", Default "DEFAULT
            // (0)" and ColumnName "Qty" give "ALTER TABLE T ADD   DEFAULT (0)  FOR Qty".
            sql = string.Format("ALTER TABLE {0} ADD  {1} {2}  FOR	{3}", TabelName, "", Default, ColumnName);

            int b = DbUtility.ExecuteNonQuery(sql);

            return sql.ToString();
        }

        public string AddIndex(string TableName, string ColumnName, string IndexName)
        {
            StringBuilder sql = new StringBuilder();

            // Only the index name is checked, so an existing index of that name on other columns
            // is left as it is. ColumnName sits inside the parentheses and may list several
            // columns.
            sql.Append(@"    if not exists(select *  from sysindexes where sysindexes.id =object_id('" + TableName + "' ) and  sysindexes.name = '" + IndexName + "')  ");
            sql.Append(" begin ");
            sql.Append(@"     create index " + IndexName + " on " + TableName + "  (" + ColumnName + ")");
            sql.Append(" end ");

            DbUtility.ExecuteNonQuery(sql.ToString());

            return sql.ToString();
        }

        public string DeleteIndex(string TableName, string IndexName)
        {
            StringBuilder Sql = new StringBuilder();

            // If no index by that name exists on the table, the batch does nothing.
            Sql.Append("if  exists(select * from sysindexes where sysindexes.id =object_id('" + TableName + "' ) and  sysindexes.name = '" + IndexName + "')  ");
            Sql.Append(" begin ");
            Sql.Append("      DROP  INDEX  " + IndexName + " ON " + TableName);
            Sql.Append(" end ");

            DbUtility.ExecuteNonQuery(Sql.ToString());

            return Sql.ToString();
        }

        public string UpdateTableFiledLength(string TableName, string ColumnName, string ColumnNameLength)
        {
            StringBuilder sql = new StringBuilder();

            sql.Append("if exists(select * from syscolumns where id = object_id('" + TableName + "') and name = '" + ColumnName + "') ");
            sql.Append(" begin ");
            // ColumnNameLength carries the full new type, such as "nvarchar(200)", not just a
            // number. A missing column leaves the batch without effect.
            sql.Append("   alter table " + TableName + " alter column " + ColumnName + " " + ColumnNameLength);
            sql.Append(" end ");

            DbUtility.ExecuteNonQuery(sql.ToString());

            return sql.ToString();
        }
    }
}
