/*
 * Replaces the parameterless user permission setup with a call to its overload, fixing the command
 * type.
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
    class LimitCheckLevelThree : LimitCheckLevelTwo
    {
        public LimitCheckLevelThree()
        {
        }

        //用户数据——人员权限
        public override bool Initial_Belrator_UserLimitNew()
        {
            // CommandType.Text makes the overload's command strings run as plain SQL text rather
            // than as stored procedure names.
            return Initial_Belrator_UserLimitNew(CommandType.Text);
        }
    }
}
