/*
 * Builds SQL text for Pigeon records and runs it through the database helper that
 * PhoneInterfaceManger returns for the given DbName. Exists joins resource-table strings around
 * model.ID and returns the helper's answer. Update assigns nine columns from the model, quoting
 * each value through EscapeSqlText, then appends resource text around model.ID.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;

namespace DBUtility.PhoneInterface
{
    public partial class Pigeon
    {
        public Pigeon() { }
        #region  BasicMethod


        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string DbName, Model.Pigeon model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(Singletons.StringResources.GetString(11809450));
            // model.ID is concatenated between two resource strings fetched by numeric key.
            strSql.Append(string.Concat(Singletons.StringResources.GetString(11809537), model.ID, Singletons.StringResources.GetString(2010452)));
            return PhoneInterfaceManger.getPhoneInterfaceVersion(DbName).PhoneDbHelper.Exists(strSql.ToString());

        }
        #endregion  BasicMethod

        public bool Update(string DbName, Model.Pigeon model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Pigeon set ");
            strSql.Append(string.Format("{0}={1},", "Name", "'" + EscapeSqlText(model.Name) + "'"));
            strSql.Append(string.Format("{0}={1},", "Area", "'" + EscapeSqlText(model.Area) + "'"));
            strSql.Append(string.Format("{0}={1},", "Area_SortCode", "'" + EscapeSqlText(model.Area_SortCode) + "'"));
            strSql.Append(string.Format("{0}={1},", "Kind", "'" + EscapeSqlText(model.Kind) + "'"));
            strSql.Append(string.Format("{0}={1},", "Color", "'" + EscapeSqlText(model.Color) + "'"));
            strSql.Append(string.Format("{0}={1},", "Sexy", "'" + EscapeSqlText(model.Sexy) + "'"));
            strSql.Append(string.Format("{0}={1},", "GiveName", "'" + EscapeSqlText(model.GiveName) + "'"));
            strSql.Append(string.Format("{0}={1},", "EarCode", "'" + EscapeSqlText(model.EarCode) + "'"));
            // State is the last assignment, so it ends with a space instead of a comma before the
            // text appended next.
            strSql.Append(string.Format("{0}={1} ", "State", "'" + EscapeSqlText(model.State) + "'"));
            strSql.Append(string.Concat(Singletons.StringResources.GetString(11809738), model.ID, Singletons.StringResources.GetString(52419)));
            // Success means the helper reported at least one affected row; zero affected rows
            // gives false.
            if (PhoneInterfaceManger.getPhoneInterfaceVersion(DbName).PhoneDbHelper.ExecuteSql(strSql.ToString()) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// A null value becomes an empty string, so the column is set to ''. Otherwise single
        /// quotes are doubled, so O'Neil becomes O''Neil and the value stays inside its quoted
        /// literal.
        /// </summary>
        private static string EscapeSqlText(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }
    }
}
