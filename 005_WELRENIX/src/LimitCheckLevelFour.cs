/*
 * Empty link in the chain; it adds nothing, so LimitCheckLevelThree's override of
 * Initial_Belrator_UserLimitNew carries through unchanged.
 */
using System.Transactions;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Data.Common;
using Newtonsoft.Json.Linq;
using ClassLibraryMD;




namespace WELRENIX
{
    class LimitCheckLevelFour : LimitCheckLevelThree
        {
        public LimitCheckLevelFour()
        {
        }
    }
}
