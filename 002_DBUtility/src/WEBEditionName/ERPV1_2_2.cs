/*
 * Adds no members; its constructor only runs the ERPV3IITop_99_2 constructor.
 */
namespace DBUtility.WEBEditionName
{
    class ERPV1_2_2 : ERPV3IITop_99_2
    {
        public ERPV1_2_2()
            : base()
        { }
    }
}
