/*
 * Inherits all behaviour from ERPV3IITop_99_0, adding nothing beyond a base constructor call.
 */
namespace DBUtility.WEBEditionName
{
    class ERPV3IITop_99_1 : ERPV3IITop_99_0
    {
        public ERPV3IITop_99_1()
            : base()
        { }
    }
}
