/*
 * Adds nothing to HHERPH5_13_1 except an empty constructor, so it inherits every member unchanged.
 */
using DBUtility;
using System.Data.SQLite;
using System.Data.SqlClient;
using System.Data.OleDb;
using ClassLibraryMD;

namespace WELRENIX
{
    class HHERPH5_13_2 : HHERPH5_13_1
    {
        public HHERPH5_13_2()
        {
        }
    }
}
