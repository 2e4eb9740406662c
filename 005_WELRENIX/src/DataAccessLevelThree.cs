/*
 * Extends DataAccessLevelTwo with no new members; constructing it runs each base constructor
 * first, starting from SqlTableDataInstaller.
 */
using System.Data.SqlClient;
using System.Data.SQLite;
using System.Windows.Forms;

namespace WELRENIX
{
    /// <summary>
    /// DataAccessLevelThree
    /// </summary>
    internal class DataAccessLevelThree: DataAccessLevelTwo
    {
        public DataAccessLevelThree() { }
    }
}
