/*
 * Empty subclass of HHERPH5_13_3 that declares only a constructor and inherits all behavior.
 */
using DBUtility;
using System.Data.SQLite;
using System.Data.SqlClient;
using System.Data.OleDb;
using ClassLibraryMD;

namespace WELRENIX
{
    class HHERPH5_15_0 : HHERPH5_13_3
    {
        public HHERPH5_15_0()
        {
        }
    }
}
