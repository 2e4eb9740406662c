/*
 * Adds no members; inherits everything from ERPV3IITop_99_3, visible only inside this assembly.
 */
using Model;
using System.Data.OleDb;
namespace DBUtility.PhoneInterface
{
    internal class ERPV1_2_3 : ERPV3IITop_99_3
    {
        public ERPV1_2_3()
        {
        }
    }
}
