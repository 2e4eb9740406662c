/*
 * Sits three levels below SqlTableInstaller2, through DataAccessModelExtended and
 * DataAccessModelBase, and declares nothing beyond an empty constructor.
 */
using System.Data.SQLite;
using System.Windows.Forms;

namespace WELRENIX
{
    internal class DataAccessModelLeaf : DataAccessModelExtended
    {
        public DataAccessModelLeaf()
        {
        }
        
    }
}
