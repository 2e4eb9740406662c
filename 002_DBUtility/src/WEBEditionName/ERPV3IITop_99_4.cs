namespace DBUtility.WEBEditionName
{
    /// <summary>
    /// Inherits all behaviour from ERPV3IITop_99_3, adding nothing beyond a base constructor call.
    /// </summary>
    class ERPV3IITop_99_4:ERPV3IITop_99_3
    {
        public ERPV3IITop_99_4()
            : base()
        { }
    }
}
