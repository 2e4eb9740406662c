namespace DBUtility.WEBEditionName
{
    /// <summary>
    /// Inherits all behaviour from CustomerBatchSaver3, adding nothing beyond a base constructor
    /// call.
    /// </summary>
    class GMBV_21_5:CustomerBatchSaver3
    {
        public GMBV_21_5()
            : base()
        { }
    }
}
