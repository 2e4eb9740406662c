/*
 * Extends the 12_8 install step by placing the TableRuleInit script before the install data
 * script. It then hands the combined text to the base overload, which prepends the install data
 * script again before running Initial_FillTable.
 */
using System.Data.OleDb;
using System.Data.SQLite;
using System.Data.SqlClient;
using ClassLibraryMD;
using DBUtility;
namespace WELRENIX
{
    class HHERP_13_0:HHERP_12_8
    {
        
         public HHERP_13_0()
        {
        }

        public override bool Initial_SQLTableInstallData()
        {
            return Initial_SQLTableInstallData("", default(Initial_SQLTableInstallData));
        }
         
        public bool Initial_SQLTableInstallData(string SqlStr,Initial_SQLTableInstallData InstallData)
        {
            if (InstallData == default(Initial_SQLTableInstallData))
                InstallData = WELRENIX.Initial_SQLTableInstallData.Class;
            string SCommandText = string.Empty;
            // The TableRuleInit text comes first and the install data text second; the caller's
            // SqlStr is joined after both.
            SCommandText = string.Concat(InstallData.GetScript("TableRuleInit") , InstallData.Initial_SQLTableInstallData());
            SCommandText = string.Concat(SCommandText, SqlStr);
            // Because the base overload prepends its own copy, the text filled is: install data
            // text, TableRuleInit text, install data text again, then SqlStr.
            return base.Initial_SQLTableInstallData(SCommandText, InstallData);

        }

        public override bool Initial_Belrator_UserLimitNew()
        {
            return 增量初始化表("表权限_用户对保密字段权限新");
        }
    }
}
