/*
 * Inherits all behaviour from ERPA8Top_98_3, adding nothing beyond a base constructor call.
 */
namespace DBUtility.WEBEditionName
{
    class ERPV3IITop_98_3:ERPA8Top_98_3
    {
        public ERPV3IITop_98_3()
            : base()
        { }
    }
}
