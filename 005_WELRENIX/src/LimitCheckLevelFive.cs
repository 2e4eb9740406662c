/*
 * Top of the level chain: re-declares LimitCheckLevelThree's override so that setting up user
 * permission data again goes through the overload with CommandType.Text.
 */
using System.Data;
using System.Transactions;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Data.Common;
using Newtonsoft.Json.Linq;
using ClassLibraryMD;




namespace WELRENIX
{
    class LimitCheckLevelFive : LimitCheckLevelFour
    {
        public LimitCheckLevelFive()
        {
        }
        //用户数据——人员权限
        public override bool Initial_Belrator_UserLimitNew()
        {
            return Initial_Belrator_UserLimitNew(CommandType.Text);
        }
    }
}
