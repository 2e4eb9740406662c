/*
 * Reads and writes rows through DbHelperSQL, always targeting the database named by the caller by
 * appending that name to ConnectionStrings.ServerPrefix(). SQL text is assembled by joining
 * fragments from StringResources with caller values, and caller strings placed in those statements
 * go through EscapeSql first. Both register-data methods run a lookup filtered by the unique id,
 * and optionally the virtual name, then read an integer from the first result row. That integer
 * decides between returning early and running a write built from every argument except the
 * database name. AddTrade looks for an existing row before choosing between two statements.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Security.Cryptography;
using Singletons;
namespace DBUtility.WEBEditionName
{
    public abstract partial class BaseWEBEditionName
    {
        /// <summary>
        /// Returns the default from the first result assignment when the lookup has too few rows, a
        /// constant when the first cell passes the threshold, and otherwise whether ExecuteSql's
        /// return value met the constant it is compared with.
        /// </summary>
        public bool UpdateRegisterData(string type, string uniqueid, string pcid, string Cusercode, string Company, string Sheng, string Shi, string Person, string Tel, string Usercount, string PayFor, string banben, string virualname, string DbName)
        {
            string text = "";
            // The empty-or-null test is turned into 1 or 0 and compared with a constant; the
            // result picks either a filter fragment that embeds the escaped virualname or a fixed
            // fragment with no caller data.
            if ((string.IsNullOrEmpty(virualname) ? 1 : 0) == IntConstants.GetInt(65732))
            {
                text = string.Concat(StringResources.GetString(2058149), EscapeSql(virualname), StringResources.GetString(50560));
            }
            else
            {
                text = StringResources.GetString(2058180);
            }
            StringBuilder stringBuilder = new StringBuilder();
            bool result = IntConstants.GetInt(65736) != 0;
            string sql = string.Concat(StringResources.GetString(2058257), EscapeSql(uniqueid), StringResources.GetString(2058399), text);
            DataTable dataTable = DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), DbName), sql).Tables[IntConstants.GetInt(65740)];
            // When this check fails, no write happens and the method returns the default assigned
            // just above the query.
            if (dataTable.Rows.Count > IntConstants.GetInt(65744))
            {
                // Only the first row's first cell is read. int.Parse throws FormatException on
                // non-numeric text, including a DBNull cell, because DBNull.ToString() gives an
                // empty string.
                if (int.Parse(dataTable.Rows[IntConstants.GetInt(65748)][IntConstants.GetInt(65752)].ToString()) > IntConstants.GetInt(65756))
                {
                    result = IntConstants.GetInt(65760) != 0;
                }
                else
                {
                    // The slots alternate between separator fragment 102732 and escaped arguments,
                    // in parameter order from type to banben. The last two fragments differ, so
                    // virualname sits in its own position at the end. Adding a column means adding
                    // both a value slot and a separator slot and growing the array size constant.
                    string[] array = new string[IntConstants.GetInt(65764)];
                    array[IntConstants.GetInt(65768)] = StringResources.GetString(2058434);
                    array[IntConstants.GetInt(65772)] = EscapeSql(type);
                    array[IntConstants.GetInt(65776)] = StringResources.GetString(102732);
                    array[IntConstants.GetInt(65780)] = EscapeSql(uniqueid);
                    array[IntConstants.GetInt(65784)] = StringResources.GetString(102732);
                    array[IntConstants.GetInt(65788)] = EscapeSql(pcid);
                    array[IntConstants.GetInt(65792)] = StringResources.GetString(102732);
                    array[IntConstants.GetInt(65796)] = EscapeSql(Cusercode);
                    array[IntConstants.GetInt(65800)] = StringResources.GetString(102732);
                    array[IntConstants.GetInt(65804)] = EscapeSql(Company);
                    array[IntConstants.GetInt(65808)] = StringResources.GetString(102732);
                    array[IntConstants.GetInt(65812)] = EscapeSql(Sheng);
                    array[IntConstants.GetInt(65816)] = StringResources.GetString(102732);
                    array[IntConstants.GetInt(65820)] = EscapeSql(Shi);
                    array[IntConstants.GetInt(65824)] = StringResources.GetString(102732);
                    array[IntConstants.GetInt(65828)] = EscapeSql(Person);
                    array[IntConstants.GetInt(65832)] = StringResources.GetString(102732);
                    array[IntConstants.GetInt(65836)] = EscapeSql(Tel);
                    array[IntConstants.GetInt(65840)] = StringResources.GetString(102732);
                    array[IntConstants.GetInt(65844)] = EscapeSql(Usercount);
                    array[IntConstants.GetInt(65848)] = StringResources.GetString(102732);
                    array[IntConstants.GetInt(65852)] = EscapeSql(PayFor);
                    array[IntConstants.GetInt(65856)] = StringResources.GetString(102732);
                    array[IntConstants.GetInt(65860)] = EscapeSql(banben);
                    array[IntConstants.GetInt(65864)] = StringResources.GetString(587364);
                    array[IntConstants.GetInt(65868)] = EscapeSql(virualname);
                    array[IntConstants.GetInt(65872)] = StringResources.GetString(168304);
                    // The builder only ever holds this single string, so it adds nothing beyond
                    // the joined array.
                    stringBuilder.Append(string.Concat(array));
                    // ExecuteSql's integer return is compared with a constant, and the comparison
                    // selects one of two constants that become the bool.
                    result = (DbHelperSQL.ExecuteSql(string.Concat(ConnectionStrings.ServerPrefix(), DbName), stringBuilder.ToString()) >= IntConstants.GetInt(65876) ? IntConstants.GetInt(65884) : IntConstants.GetInt(65880)) != 0;
                }
            }
            return result;
        }
        /// <summary>
        /// Has the same steps as UpdateRegisterData but uses its own run of constants. The only
        /// other difference is the lookup fragment after the unique id, so a change to one method's
        /// value list usually has to be mirrored in the other.
        /// </summary>
        public bool IsNullRegisterData(string type, string uniqueid, string pcid, string Cusercode, string Company, string Sheng, string Shi, string Person, string Tel, string Usercount, string PayFor, string banben, string virualname, string DbName)
        {
            string text = "";
            if ((string.IsNullOrEmpty(virualname) ? 1 : 0) == IntConstants.GetInt(65888))
            {
                text = string.Concat(StringResources.GetString(2058149), EscapeSql(virualname), StringResources.GetString(50560));
            }
            else
            {
                text = StringResources.GetString(2058180);
            }
            StringBuilder stringBuilder = new StringBuilder();
            bool result = IntConstants.GetInt(65892) != 0;
            // The fragment 51021 replaces the one UpdateRegisterData puts between the escaped
            // uniqueid and the filter text, so the two methods run different lookups before the
            // same write.
            string sql = string.Concat(StringResources.GetString(2058257), EscapeSql(uniqueid), StringResources.GetString(51021), text);
            DataTable dataTable = DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), DbName), sql).Tables[IntConstants.GetInt(65896)];
            if (dataTable.Rows.Count > IntConstants.GetInt(65900))
            {
                if (int.Parse(dataTable.Rows[IntConstants.GetInt(65904)][IntConstants.GetInt(65908)].ToString()) > IntConstants.GetInt(65912))
                {
                    result = IntConstants.GetInt(65916) != 0;
                }
                else
                {
                    string[] array = new string[IntConstants.GetInt(65920)];
                    array[IntConstants.GetInt(65924)] = StringResources.GetString(2058434);
                    array[IntConstants.GetInt(65928)] = EscapeSql(type);
                    array[IntConstants.GetInt(65932)] = StringResources.GetString(102732);
                    array[IntConstants.GetInt(65936)] = EscapeSql(uniqueid);
                    array[IntConstants.GetInt(65940)] = StringResources.GetString(102732);
                    array[IntConstants.GetInt(65944)] = EscapeSql(pcid);
                    array[IntConstants.GetInt(65948)] = StringResources.GetString(102732);
                    array[IntConstants.GetInt(65952)] = EscapeSql(Cusercode);
                    array[IntConstants.GetInt(65956)] = StringResources.GetString(102732);
                    array[IntConstants.GetInt(65960)] = EscapeSql(Company);
                    array[IntConstants.GetInt(65964)] = StringResources.GetString(102732);
                    array[IntConstants.GetInt(65968)] = EscapeSql(Sheng);
                    array[IntConstants.GetInt(65972)] = StringResources.GetString(102732);
                    array[IntConstants.GetInt(65976)] = EscapeSql(Shi);
                    array[IntConstants.GetInt(65980)] = StringResources.GetString(102732);
                    array[IntConstants.GetInt(65984)] = EscapeSql(Person);
                    array[IntConstants.GetInt(65988)] = StringResources.GetString(102732);
                    array[IntConstants.GetInt(65992)] = EscapeSql(Tel);
                    array[IntConstants.GetInt(65996)] = StringResources.GetString(102732);
                    array[IntConstants.GetInt(66000)] = EscapeSql(Usercount);
                    array[IntConstants.GetInt(66004)] = StringResources.GetString(102732);
                    array[IntConstants.GetInt(66008)] = EscapeSql(PayFor);
                    array[IntConstants.GetInt(66012)] = StringResources.GetString(102732);
                    array[IntConstants.GetInt(66016)] = EscapeSql(banben);
                    array[IntConstants.GetInt(66020)] = StringResources.GetString(587364);
                    array[IntConstants.GetInt(66024)] = EscapeSql(virualname);
                    array[IntConstants.GetInt(66028)] = StringResources.GetString(168304);
                    stringBuilder.Append(string.Concat(array));
                    result = (DbHelperSQL.ExecuteSql(string.Concat(ConnectionStrings.ServerPrefix(), DbName), stringBuilder.ToString()) >= IntConstants.GetInt(66032) ? IntConstants.GetInt(66040) : IntConstants.GetInt(66036)) != 0;
                }
            }
            return result;
        }
        /// <summary>
        /// Runs a single fixed statement with no caller values and returns one table, picked by a
        /// constant index, from the resulting DataSet.
        /// </summary>
        public DataTable GetIndustryType(string DBName)
        {
            string sql = StringResources.GetString(2058764);
            return DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), DBName), sql).Tables[IntConstants.GetInt(66044)];
        }
        public bool DelTrade(int Nub, string DBName)
        {
            // Nub is an int, so its formatted text is only digits and an optional minus sign, and
            // it is placed without quote escaping.
            string text = string.Format(StringResources.GetString(2058954), (object)Nub);
            // Returns true or false depending on how ExecuteSql's result compares with a constant;
            // running no query and affecting no rows are not told apart.
            return (DbHelperSQL.ExecuteSql(string.Concat(ConnectionStrings.ServerPrefix(), DBName), text) > IntConstants.GetInt(66048) ? IntConstants.GetInt(66056) : IntConstants.GetInt(66052)) != 0;
        }
        /// <summary>
        /// Looks up tradeName first; an existing row is either updated through a second statement
        /// or left as it is, and only a missing row leads to the third statement.
        /// </summary>
        public bool AddTrade(string tradeName, string DBName)
        {
            string text = string.Format(StringResources.GetString(2059067), EscapeSql(tradeName));
            DataTable dataTable = DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), DBName), text).Tables[IntConstants.GetInt(66060)];
            // A null table and a table with rows are both routed through constants; the first row
            // is read only when this condition is nonzero.
            if ((dataTable == null ? IntConstants.GetInt(66068) : (dataTable.Rows.Count > IntConstants.GetInt(66064) ? 1 : 0)) != 0)
            {
                // The column value is compared as text, so a DBNull cell reads as an empty string
                // and matches only if the resource string is empty.
                if (dataTable.Rows[IntConstants.GetInt(66072)][StringResources.GetString(179193)].ToString() == StringResources.GetString(44253))
                {
                    // The other column's value is passed as an object, and string.Format inserts
                    // its ToString() result into the statement.
                    string text2 = string.Format(StringResources.GetString(2059233), dataTable.Rows[IntConstants.GetInt(66076)][StringResources.GetString(438869)]);
                    return (DbHelperSQL.ExecuteSql(string.Concat(ConnectionStrings.ServerPrefix(), DBName), text2) > IntConstants.GetInt(66080) ? IntConstants.GetInt(66088) : IntConstants.GetInt(66084)) != 0;
                }
                // Row found but the column text did not match: returns a constant without writing
                // anything.
                return IntConstants.GetInt(66092) != 0;
            }
            // Reached when no usable row was found; the escaped name goes into a different
            // statement than the lookup.
            string text3 = string.Format(StringResources.GetString(2059350), EscapeSql(tradeName));
            if (DbHelperSQL.ExecuteSql(string.Concat(ConnectionStrings.ServerPrefix(), DBName), text3) > IntConstants.GetInt(66096))
            {
                return IntConstants.GetInt(66100) != 0;
            }
            return IntConstants.GetInt(66104) != 0;
        }
        /// <summary>
        /// Doubles each single quote, so O'Brien becomes O''Brien and stays inside a quoted SQL
        /// literal; null is returned as null, which string.Concat and string.Format then treat as
        /// empty text.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
