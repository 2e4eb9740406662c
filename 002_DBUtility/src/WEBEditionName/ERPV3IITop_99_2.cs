/*
 * Derives directly from ERPV3IITop_99_0, skipping 99_1, and adds no members of its own.
 */
namespace DBUtility.WEBEditionName
{
    class ERPV3IITop_99_2 : ERPV3IITop_99_0
    {
        public ERPV3IITop_99_2()
            : base()
        { }
    }
}
