/*
 * Adds no members; inherits everything from ERPV3IITop_98_5, visible only inside this assembly.
 */
using Model;
using System.Data.OleDb;
 
namespace DBUtility.PhoneInterface
{
    internal class ERPV1_1_5 : ERPV3IITop_98_5
    {
        public ERPV1_1_5()
        {
        }
    }
}
