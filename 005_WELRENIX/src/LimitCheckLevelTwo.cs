/*
 * Empty link between One and Three, so Three's override is the first change after
 * SqlTableInstaller3.
 */
using System.Transactions;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Data.Common;
using Newtonsoft.Json.Linq;
using ClassLibraryMD;


namespace WELRENIX
{
    class LimitCheckLevelTwo : LimitCheckLevelOne
    {
        public LimitCheckLevelTwo()
        {
        }
    }
}
