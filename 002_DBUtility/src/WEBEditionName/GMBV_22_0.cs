namespace DBUtility.WEBEditionName
{
    /// <summary>
    /// Inherits all behaviour from GMBV_21_5, adding nothing beyond a base constructor call.
    /// </summary>
    class GMBV_22_0 : GMBV_21_5
    {
        public GMBV_22_0()
            : base()
        { }
    }
}
