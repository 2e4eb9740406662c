/*
 * Adds no members; its constructor only runs the ERPV3IITop_98_3 constructor.
 */
namespace DBUtility.WEBEditionName
{
    class ERPV1_1_3 : ERPV3IITop_98_3
    {
        public ERPV1_1_3()
            : base()
        { }
    }
}
