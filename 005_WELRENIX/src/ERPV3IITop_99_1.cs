/*
 * Builds a chain of classes, each inheriting the previous one. Only ERPV3IITop_99_1 adds
 * behaviour: its parameterless overrides pass defaults to overloads, and the install-data overload
 * joins a generated statement with caller SQL before passing both to
 * Tb_SQLTableInstallDataItem.BuildInsert.
 */
using System.Data.SqlClient;
using System.Data.OleDb;
using DBUtility;
using System.Security.Cryptography;
using ClassLibraryMD;


namespace WELRENIX
{
    class ERPV3IITop_98_5 : ERPV3IITop_98_3
    {
        public ERPV3IITop_98_5() { }
    }

    class ERPV3IITop_99_0 : ERPV3IITop_98_5
    {
        public ERPV3IITop_99_0() { }
    }


    class ERPV3IITop_99_1 : ERPV3IITop_99_0
    {
        
        public ERPV3IITop_99_1() { }
        public override bool Initial_SQLTableInstallData()
        {
            return Initial_SQLTableInstallData("", null);
        }
        /// <summary>
        /// A null InstallData is swapped for a new instance, so the generated text comes from that
        /// instance's own table name, GUID, extension and work ID. SqlStr goes after the generated
        /// text, so an empty string adds nothing.
        /// </summary>
        public bool Initial_SQLTableInstallData(string SqlStr, Initial_SQLTableInstallData InstallData)
        {
            if (InstallData == null)
            {
                InstallData = new Initial_SQLTableInstallData();
            }
            string sql = "";
            sql = Tb_SQLTableInstallDataItem.GetItem_Add(InstallData.TableName_GUID, InstallData.TableName, InstallData.TableName_Ex, InstallData.WorkID);
            sql += SqlStr;
            return Tb_SQLTableInstallDataItem.BuildInsert(this, sql, InstallData);
        }
        /// <summary>
        /// The default user is CPublic.Var.LocalUserID, the ID read from local state when the
        /// override is called.
        /// </summary>
        public override bool Initial_Belrator_UserLimitNew()
        {
            return Initial_Belrator_UserLimitNew(CPublic.Var.LocalUserID);
        }
    }

    /// <summary>
    /// The classes from here down add no members, so they keep ERPV3IITop_99_1's overrides
    /// unchanged.
    /// </summary>
    class ERPV3IITop_99_2 : ERPV3IITop_99_1
    {
        public ERPV3IITop_99_2() { }
    }

    class ERPV3IITop_99_3 : ERPV3IITop_99_2
    {
        public ERPV3IITop_99_3() { }
    }


    class ERPV3IITop_99_4 : ERPV3IITop_99_3
    {
        public ERPV3IITop_99_4() { }
    }

    class ERPV3IITop_99_5 : ERPV3IITop_99_4
    {
        public ERPV3IITop_99_5() { }
    }
}
