/*
 * Adds no members; its constructor only runs the ERPV3IITop_99_0 constructor.
 */
namespace DBUtility.WEBEditionName
{
    class ERPV1_2_0 : ERPV3IITop_99_0
    {
        public ERPV1_2_0()
            : base()
        { }
    }
}
