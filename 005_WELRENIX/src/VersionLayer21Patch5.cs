/*
 * Empty subclass of VersionLayer21 that declares only a constructor, so its behavior comes from
 * the base.
 */
using DBUtility;
using System.Data.SQLite;
using System.Data.SqlClient;
using System.Data.OleDb;
using ClassLibraryMD;
namespace WELRENIX
{
    class VersionLayer21Patch5 : VersionLayer21
    {
        public VersionLayer21Patch5()
        {
        }
    }
}
