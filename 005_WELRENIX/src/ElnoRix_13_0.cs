using System.Data.OleDb;
using System.Data.SqlClient;
using Microsoft.Win32;
using System.Data.Sql;
using System.Net.Sockets;


namespace WELRENIX
{
    class ElnoRix_13_0 : ElnoRix_12_9
    {
        public ElnoRix_13_0()
        {
        }

        #region Initial_SQLTableInstallData Methods

        /// <summary>
        /// With an empty extra string and null data, the three-argument overload supplies the
        /// default ElnoRix_10_0 script set.
        /// </summary>
        public override bool Initial_SQLTableInstallData()
        {
            return Initial_SQLTableInstallData("", null);
        }

        public bool Initial_SQLTableInstallData(string SqlStr)
        {
            return Initial_SQLTableInstallData(SqlStr, GetNewInitial_SQLTableInstallData());
        }

        public bool Initial_SQLTableInstallData(string SqlStr, Initial_SQLTableInstallData InstallData)
        {
            // A null set falls back to ElnoRix_10_0, so the scripts below are never read
            // from a null reference.
            if (InstallData == null)
                InstallData = new ElnoRix_10_0();
            string result = string.Empty;
            // Default table scripts come first and SQL Server scripts second; the caller's SQL is
            // joined after both.
            result = PELLANIX.Comm.Plus.Instance.AddWithEncode(InstallData.Initial_SQLTableInstallData(), InstallData.Initial_SQL_SQLServer());
            result = PELLANIX.Comm.Plus.Instance.AddWithEncode(result, SqlStr);
            return base.Initial_SQLTableInstallData(result, InstallData); 
        }

        #endregion

        #region Initial_SQLData Methods

        /// <summary>
        /// Passes null to the base overload.
        /// </summary>
        public override bool Initial_Belrator_UserLimitNew()
        {
            return base.Initial_Belrator_UserLimitNew(null);
        }

        #endregion
    }
}
