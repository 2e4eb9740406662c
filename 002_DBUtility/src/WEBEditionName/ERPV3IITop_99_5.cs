namespace DBUtility.WEBEditionName
{
    /// <summary>
    /// Inherits all behaviour from ERPV3IITop_99_4, adding nothing beyond a base constructor call.
    /// </summary>
    class ERPV3IITop_99_5:ERPV3IITop_99_4
    {
        public ERPV3IITop_99_5()
            : base()
        { }
    }
}
