/*
 * Adds no members; its constructor only runs the ERPV3IITop_98_5 constructor.
 */
namespace DBUtility.WEBEditionName
{
    class ERPV1_1_5 : ERPV3IITop_98_5
    {
        public ERPV1_1_5()
            : base()
        { }
    }
}
