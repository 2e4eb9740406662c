/*
 * Adds no members; its constructor only runs the ERPV3IITop_99_1 constructor.
 */
namespace DBUtility.WEBEditionName
{
    class ERPV1_2_1 : ERPV3IITop_99_1
    {
        public ERPV1_2_1()
            : base()
        { }
    }
}
