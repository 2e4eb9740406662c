/*
 * Inherits all behaviour from ERPV1_2_4, adding nothing beyond a base constructor call.
 */
namespace DBUtility.WEBEditionName
{
    class ERPV1_2_5 : ERPV1_2_4
    {
        public ERPV1_2_5()
            : base()
        { }
    }
}
