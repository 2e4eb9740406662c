using DBUtility;
using System.Data.SQLite;
using System.Data.SqlClient;
using System.Data.OleDb;
using ClassLibraryMD;

namespace WELRENIX
{
    /// <summary>
    /// Empty subclass of SqlTableDataInstaller2 that declares only a constructor and inherits
    /// everything.
    /// </summary>
    class VersionLayer19:SqlTableDataInstaller2
    {
        public VersionLayer19()
        {
        }
    }
}
