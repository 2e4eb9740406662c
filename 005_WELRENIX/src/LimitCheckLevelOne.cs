/*
 * First link of the LimitCheckLevelOne to Five chain, adding nothing beyond what
 * SqlTableInstaller3 provides.
 */
using System.Transactions;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Data.Common;
using Newtonsoft.Json.Linq;


namespace WELRENIX
{
    class LimitCheckLevelOne : SqlTableInstaller3
    {
        public LimitCheckLevelOne()
        {

        }
    }
}
