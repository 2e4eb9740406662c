/*
 * Adds another inheritance level above DataAccessModelBase, with no fields or methods of its own.
 */
using System.Data.SQLite;
using System.Windows.Forms;

namespace WELRENIX
{
    internal class DataAccessModelExtended : DataAccessModelBase
    {
        /// <summary>
        /// The empty body means construction implicitly chains through the base parameterless
        /// constructors.
        /// </summary>
        public DataAccessModelExtended()
        {

        }
        
    }
}
