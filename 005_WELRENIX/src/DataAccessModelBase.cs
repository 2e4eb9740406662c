/*
 * Internal subclass of SqlTableInstaller2 adding no members; it inherits all base behavior
 * unchanged.
 */
using System.Data.SQLite;
using System.Windows.Forms;

namespace WELRENIX
{
    internal class DataAccessModelBase : SqlTableInstaller2
    {
        /// <summary>
        /// The body is empty, so constructing this only runs the base parameterless constructor.
        /// </summary>
        public DataAccessModelBase()
        {

        }
    }
}
