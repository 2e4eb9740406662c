/*
 * Adds no members; inherits everything from ERPV3IITop_99_1, visible only inside this assembly.
 */
using Model;
using System.Data.OleDb;
namespace DBUtility.PhoneInterface
{
    internal class ERPV1_2_1 : ERPV3IITop_99_1
    {
        public ERPV1_2_1()
        {
        }

    }
}
