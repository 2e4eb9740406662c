/*
 * Inherits all behaviour from ERPV1_2_3, adding nothing beyond a base constructor call.
 */
namespace DBUtility.WEBEditionName
{
    class ERPV1_2_4 : ERPV1_2_3
    {
        public ERPV1_2_4()
            : base()
        { }
    }
}
