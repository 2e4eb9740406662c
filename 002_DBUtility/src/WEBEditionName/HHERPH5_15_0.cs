namespace DBUtility.WEBEditionName
{
    /// <summary>
    /// Inherits all behaviour from HHERPH5_13_3, adding nothing beyond a base constructor call.
    /// </summary>
    class HHERPH5_15_0:HHERPH5_13_3
    {
        public HHERPH5_15_0()
            : base()
        { }
    }
}
