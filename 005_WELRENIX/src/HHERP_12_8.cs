/*
 * Builds an install-data SQL script and runs it through Initial_FillTable. The parameterless
 * override passes an empty suffix and no install data, so the overload uses the shared
 * Initial_SQLTableInstallData.Class instance.
 */
using System.Data.OleDb;
using System.Data.SQLite;
using System.Data.SqlClient;
using ClassLibraryMD;
using DBUtility;
namespace WELRENIX
{
    class HHERP_12_8:ElnoRix_12_8
    {
        public HHERP_12_8()
        {
        }

        public override bool Initial_SQLTableInstallData()
        {
            return Initial_SQLTableInstallData("", default(Initial_SQLTableInstallData));
        }

        public bool Initial_SQLTableInstallData(string SqlStr, Initial_SQLTableInstallData InstallData)
        {
            // A default (null) argument is replaced with the shared Class instance, so callers may
            // leave it out.
            if (InstallData == default(Initial_SQLTableInstallData))
                InstallData = WELRENIX.Initial_SQLTableInstallData.Class;
            string SCommandText = string.Empty;
            SCommandText = InstallData.Initial_SQLTableInstallData();
            SCommandText = string.Concat(SCommandText, SqlStr);
            return Initial_FillTable(SCommandText, InstallData);
        }
    }
}
