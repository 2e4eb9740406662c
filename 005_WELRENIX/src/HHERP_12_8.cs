/*
 * Builds SQL text for a table install value and passes it to Initial_FillTable, putting
 * gxhs_DllSer's text for that value first and joining the caller's extra SqlStr after it.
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
            // Passing the default value means Class. The namespace prefix is needed because,
            // inside this class, the bare name refers to the method.
            if (InstallData == default(Initial_SQLTableInstallData))
                InstallData = WELRENIX.Initial_SQLTableInstallData.Class;
            string SCommandText = string.Empty;
            SCommandText = gxhs_DllSer._000000035235_SqlStr(InstallData);
            SCommandText = gxhs_DllSer._0000000202c5_STR_And(SCommandText, SqlStr);
            return Initial_FillTable(SCommandText, InstallData);
        }
    }
}
