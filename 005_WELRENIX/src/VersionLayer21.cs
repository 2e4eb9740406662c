/*
 * Adds nothing to VersionLayer19 beyond an empty constructor, so all behavior is inherited.
 */
using DBUtility;
using System.Data.SQLite;
using System.Data.SqlClient;
using System.Data.OleDb;
using ClassLibraryMD;

namespace WELRENIX
{
    class VersionLayer21:VersionLayer19
    {
        public VersionLayer21()
        {
        }
    }
}
