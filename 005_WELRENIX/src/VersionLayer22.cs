/*
 * Adds only an empty constructor on top of VersionLayer21Patch5 and inherits everything else.
 */
using DBUtility;
using System.Data.SQLite;
using System.Data.SqlClient;
using System.Data.OleDb;
using ClassLibraryMD;

namespace WELRENIX
{
    class VersionLayer22 : VersionLayer21Patch5
    {
        public VersionLayer22()
        {
        }
    }
}
