/*
 * Overrides Initial_Belrator_UserLimitNew again, using the same 增量初始化表 call and table name as
 * HHERPH5_13_1, and otherwise inherits everything.
 */
using DBUtility;
using System.Data.SQLite;
using System.Data.SqlClient;
using System.Data.OleDb;
using ClassLibraryMD;

namespace WELRENIX
{
    class HHERPH5_13_3 : HHERPH5_13_2
    {
        public HHERPH5_13_3()
        {

        }

        public override bool Initial_Belrator_UserLimitNew()
        {
            return 增量初始化表("表权限_用户对保密字段权限新");

        }
    }
}
