/*
 * Derives from SqlTableDataInstaller and adds no members beyond an empty parameterless constructor
 * that implicitly calls the base one.
 */
using System.Data.SqlClient;
using System.Data.SQLite;

namespace WELRENIX
{
    /// <summary>
    /// DataAccessLevelOne
    /// </summary>
    internal class DataAccessLevelOne: SqlTableDataInstaller
    {
        public DataAccessLevelOne() { }
    }

}
