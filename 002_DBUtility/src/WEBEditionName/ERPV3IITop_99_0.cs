/*
 * Inherits all behaviour from ERPV3IITop_98_5, adding nothing beyond a base constructor call.
 */
namespace DBUtility.WEBEditionName
{
    class ERPV3IITop_99_0:ERPV3IITop_98_5
    {
        public ERPV3IITop_99_0()
            : base()
        { }
    }
}
