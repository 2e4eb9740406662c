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

    internal static class StringArrayFactory
    {
        public static string[] Create(int length)
        {
            return new string[length];
        }
    }

    internal static class ArrayJoiner
    {
        public static string Invoke(string[] parts)
        {
            return string.Concat(parts);
        }
    }

    internal static class InstanceHolder114
    {
        public static string Invoke(string first, string second)
        {
            return string.Concat(first, second);
        }
    }

    internal static class SharedHolder11
    {
        public static int Invoke(string sql)
        {
            return DbHelperSQL.ExecuteSql(sql);
        }
    }

    internal static class IntConverter
    {
        public static int Invoke(object value)
        {
            return Convert.ToInt32(value);
        }
    }

    /// <summary>The number of statements in a script.</summary>
    internal static class SingletonHolder121
    {
        public static int Build(string script)
        {
            return (script ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Length;
        }

        public static int Call(string script)
        {
            return Build(script);
        }
    }

    internal static class DefaultInstallDataProvider
    {
        public static Initial_SQLTableInstallData Invoke()
        {
            return new Initial_SQLTableInstallData();
        }
    }

    /// <summary>The user-limit check of an edition installer.</summary>
    internal static class InstanceHolder127
    {
        public static bool CheckUserLimit(BasePhoneInterface installer, string limitKey)
        {
            return installer.InitialLimit(limitKey);
        }
    }

    internal static class SingletonHolder1382
    {
        public static bool Invoke(BasePhoneInterface installer, string limitKey)
        {
            return InstanceHolder127.CheckUserLimit(installer, limitKey);
        }
    }

    internal static class SingletonHolder035
    {
        public static string Invoke(Install ins, string tableName, string columnName, string dataType, string constraint)
        {
            return ins.AddColumn(tableName, columnName, dataType, constraint);
        }
    }

    internal static class SingletonHolder0702
    {
        public static bool Invoke(HistoricalVersion78 version)
        {
            return version.TableStructure();
        }
    }

    internal static class SingletonHolder115
    {
        public static int Invoke(string sql, string versionScript)
        {
            return Install.ExecuteVersionScript(sql, versionScript);
        }
    }

    internal static class ErrorLogger
    {
        public static void Invoke(string logName, string[] message)
        {
            RALMEVELLog.WriteLogMsg(logName, message);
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
                data = DefaultInstallDataProvider.Invoke();
            }
            return installer.Initial_FillTable(data.Initial_SQLTableInstallData() + sql, data);
        }
    }
}
