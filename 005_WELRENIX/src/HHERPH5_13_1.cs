/*
 * Overrides Initial_Belrator_UserLimitNew to return the result of 增量初始化表 called with one fixed
 * table name.
 */
using System.Data.OleDb;
using System.Data.SQLite;
using System.Data.SqlClient;
using ClassLibraryMD;
using DBUtility;
namespace WELRENIX
{
    class HHERPH5_13_1:HHERP_13_0
    {
        public HHERPH5_13_1()
        {
        }

        public override bool Initial_Belrator_UserLimitNew()
        {
            return 增量初始化表("表权限_用户对保密字段权限新");
        }
    }
}
