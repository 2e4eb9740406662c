namespace DBUtility.WEBEditionName
{
    /// <summary>The parameters of the display-plan procedure: the plan and the temporary table it fills.</summary>
    internal sealed class ParamModel
    {
        internal ParamModel(string displayBillID)
        {
            DisplayBillID = displayBillID;
            CTempTableName = "#Display_" + System.Guid.NewGuid().ToString("N");
        }

        public string DisplayBillID { get; private set; }
        public string CTempTableName { get; private set; }
    }
}
