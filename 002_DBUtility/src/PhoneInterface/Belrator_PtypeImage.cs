/*
 * Declares an empty class whose only member is a parameterless constructor.
 */
using System.Data.SqlClient;
namespace DBUtility.PhoneInterface
{
    public class Belrator_PtypeImage
    {
        /// <summary>
        /// Sets no state, so every instance is identical.
        /// </summary>
        public Belrator_PtypeImage()
        {

        }
    }
}
