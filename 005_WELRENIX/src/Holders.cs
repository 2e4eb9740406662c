using System;
using System.Data;
using System.Data.SqlClient;
using DBUtility;

namespace WELRENIX
{
    /// <summary>Stand-in for this part's hidden string table: the data is not in the first commit, so a key reads as its own digits.</summary>
    internal static class StringTable
    {
        public static string Get(int key)
        {
            return key.ToString();
        }
    }

    /// <summary>Stand-in for this part's hidden number table: the data is not in the first commit, so a key reads as itself.</summary>
    internal static class NumberTable
    {
        public static int Get(int key)
        {
            return key;
        }

        public static int GetNumber(int key)
        {
            return key;
        }

        public static double GetDouble(int key)
        {
            return key;
        }
    }

    internal static class ScriptStatements
    {
        /// <summary>The number of statements in a script (its non-empty pieces between ';').</summary>
        public static int Count(string script)
        {
            return (script ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Length;
        }
    }
}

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
