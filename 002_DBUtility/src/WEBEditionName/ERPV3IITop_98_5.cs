/*
 * Inherits all behaviour from ERPV3IITop_98_3, adding nothing beyond a base constructor call.
 */
namespace DBUtility.WEBEditionName
{
    class ERPV3IITop_98_5:ERPV3IITop_98_3
    {
        public ERPV3IITop_98_5()
            : base()
        { }
    }
}
