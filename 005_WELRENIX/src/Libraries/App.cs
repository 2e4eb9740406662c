namespace App
{
    using WELRENIX;

    internal static class LimitConfig
    {
        /// <summary>The user-permission table whose script sets up the user limits.</summary>
        public const string UserLimitKey = "Belrator_UserLimitNew";
    }

    internal static class InstallDataSet
    {
        /// <summary>Marks "the default data set": swapped for a new set where it is used.</summary>
        public static readonly Initial_SQLTableInstallData Default = new Initial_SQLTableInstallData();
    }

    internal static class TableInstallHelper
    {
        public static bool InstallTableData(BasePhoneInterface installer, string sql, Initial_SQLTableInstallData data)
        {
            if (ReferenceEquals(data, InstallDataSet.Default))
            {
                data = new Initial_SQLTableInstallData();
            }
            return installer.Initial_FillTable(data.Initial_SQLTableInstallData() + sql, data);
        }
    }
}
