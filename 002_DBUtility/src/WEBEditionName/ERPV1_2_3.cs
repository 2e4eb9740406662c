/*
 * Adds no members; its constructor only runs the ERPV3IITop_99_3 constructor.
 */
namespace DBUtility.WEBEditionName
{
    class ERPV1_2_3 : ERPV3IITop_99_3
    {
        public ERPV1_2_3()
            : base()
        { }
    }
}
