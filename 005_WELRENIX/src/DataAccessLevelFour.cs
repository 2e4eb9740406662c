/*
 * Subclasses DataAccessLevelThree without adding members; its empty constructor implicitly runs
 * every base constructor in the chain.
 */
using System.Data.SqlClient;
using System.Data.SQLite;

namespace WELRENIX
{
    /// <summary>
    /// DataAccessLevelFour
    /// </summary>
    internal class DataAccessLevelFour : DataAccessLevelThree
    {
        public DataAccessLevelFour() { }
    }
}
