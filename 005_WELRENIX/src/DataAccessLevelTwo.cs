/*
 * Sits between DataAccessLevelOne and DataAccessLevelThree, adding no members; its empty
 * constructor implicitly calls DataAccessLevelOne's parameterless constructor.
 */
using System.Data.SqlClient;
using System.Data.SQLite;
using ClassLibraryMD;
using System.Windows.Forms;


namespace WELRENIX
{
    /// <summary>
    /// DataAccessLevelTwo
    /// </summary>
    internal class DataAccessLevelTwo : DataAccessLevelOne
    {
        public DataAccessLevelTwo() { }
    }
}
