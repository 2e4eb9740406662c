using System;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using DBUtility;

namespace ClassLibraryMD
{
    internal static class vComm
    {
        /// <summary>An empty result table for a query of the system database.</summary>
        public static DataTable GetSysCommEty(int index = 0)
        {
            return new DataTable("SysComm" + index);
        }

        public static int GetRowCount(DataTable table)
        {
            return table == null ? 0 : table.Rows.Count;
        }

        /// <summary>The columns of a stored-procedure list (name, text).</summary>
        public static void FnAddDataTableColumns(DataTable table)
        {
            table.Columns.Add("name", typeof(string));
            table.Columns.Add("text", typeof(string));
        }
    }

    /// <summary>
    /// Stand-in for the program's hidden install constants (their data is not in the first commit):
    /// a text reads as its own name, a number as written in its name.
    /// </summary>
    internal static class CustomClass
    {
        public const string GetSQLServerVersion = "GetSQLServerVersion", SQLServerVersionRelease = "SQLServerVersionRelease";
        public const string SqlSerEditionProcedure = "SqlSerEditionProcedure", SqlSerEditionProcedureC = "SqlSerEditionProcedureC",
            SqlSerEditionProcedureD = "SqlSerEditionProcedureD", SqlSerEditionProcedureE = "SqlSerEditionProcedureE";
        public const string GeneralRalmevelDatum = "GeneralRalmevelDatum";
        public const string SerEditionProcedureValInsertA = "SerEditionProcedureValInsertA", SerEditionProcedureValInsertB = "SerEditionProcedureValInsertB";
        public const string SerEditionProcedureValSelectA = "SerEditionProcedureValSelectA", SerEditionProcedureValSelectB = "SerEditionProcedureValSelectB",
            SerEditionProcedureValSelectD = "SerEditionProcedureValSelectD", SerEditionProcedureValSelectE = "SerEditionProcedureValSelectE";
        public const int SerEditionProcedureValSelectC = 0;
        public const string SerEditionProcedureVUpdate = "SerEditionProcedureVUpdate", SerEditionProcedureValUpdateC = "SerEditionProcedureValUpdateC",
            SerEditionProcedureValDelete = "SerEditionProcedureValDelete";
        public const int NumberNotZero = 1, NumberZero = 0;

        public static DateTime DateTimeNow { get { return DateTime.Now; } }

        public static string StringConcat(string a, string b, string c)
        {
            return string.Concat(a, b, c);
        }

        public static string DateTimeToString(ref DateTime value, string format)
        {
            return value.ToString(format, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>Decrypts the program's stored values: AES (CBC, key SHA-256 of the key text, zero IV) over Base64.</summary>
    internal class BaseData
    {
        public static readonly BaseData Instance = new BaseData();

        /// <summary>The plain text, "" where the value is not such a cipher.</summary>
        public string SerializeRsaAesDeString(string cipher, string key)
        {
            try
            {
                using (Aes aes = Aes.Create())
                using (SHA256 sha = SHA256.Create())
                {
                    aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(key ?? ""));
                    aes.IV = new byte[16];
                    byte[] data = Convert.FromBase64String(cipher ?? "");
                    if (data.Length == 0 || data.Length % 16 != 0)
                    {
                        return "";
                    }
                    return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(data, 0, data.Length));
                }
            }
            catch (FormatException)
            {
                return "";
            }
            catch (CryptographicException)
            {
                return "";
            }
        }
    }

    internal static class Public
    {
        private static string VersionFile { get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "version.db"); } }

        /// <summary>Creates the local version database with the script; false when it had to be created, true when it was there.</summary>
        public static bool WLTCreateVersionSQlite(string sql)
        {
            if (File.Exists(VersionFile))
            {
                return true;
            }
            Directory.CreateDirectory(Path.GetDirectoryName(VersionFile));
            SQLiteConnection.CreateFile(VersionFile);
            if (sql.Trim().Length > 0)
            {
                ExecuteNonQuery(sql);
            }
            return false;
        }

        /// <summary>Runs the script on the local version database.</summary>
        public static int ExecuteNonQuery(string sql)
        {
            using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + VersionFile + ";Version=3;"))
            using (SQLiteCommand command = new SQLiteCommand(sql, connection))
            {
                connection.Open();
                return command.ExecuteNonQuery();
            }
        }

        public static void EventLog(string message)
        {
            WELRENIX.RALMEVELLog.WriteLogMsg("EventLog", new[] { message });
        }
    }
}

namespace WLTModel
{
    using WELRENIX;

    /// <summary>The version-table helpers of the schema install and upgrade.</summary>
    internal static class Public
    {
        /// <summary>The version being installed as a table-name suffix (its digits).</summary>
        public static string GetJsonEditionValue(Install install)
        {
            return new string((Install.VersionValidation ?? "").Where(char.IsLetterOrDigit).ToArray());
        }

        /// <summary>The version database script (Installation\Scripts\WLTVersionDB.sql); where none is shipped, its version table.</summary>
        public static StringBuilder WLTGetSqlsb()
        {
            return new StringBuilder(InstallScripts.Read("", "WLTVersionDB", "create table if not exists WLT_Version(EditionName text, SerVer text);"));
        }

        /// <summary>Appends the create statement of the version's server table (columns: Installation\Scripts\WLT_SERVER.sql).</summary>
        public static StringBuilder GetWLTNewTable(StringBuilder sql, string editionValue, string createPrefix)
        {
            return sql.Append(createPrefix).Append("](").Append(InstallScripts.Read("", "WLT_SERVER")).Append(");");
        }

        public static StringBuilder GetWLTInsertData(StringBuilder sql, string editionName)
        {
            return sql.Append("insert into WLT_Version(EditionName,SerVer) values('" + (editionName ?? "").Replace("'", "''") + "','" + (Install.VersionValidation ?? "").Replace("'", "''") + "');");
        }

        /// <summary>The version number in a version text ("V1.81" gives 1.81), 0 where it has none.</summary>
        public static double GetJsonFormatSerVersion(string version)
        {
            double value;
            string digits = new string((version ?? "").Where(c => char.IsDigit(c) || c == '.').ToArray());
            return double.TryParse(digits, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        public static string WLTShellToJsonObject(string value)
        {
            return (value ?? "").Trim();
        }

        public static string WLTCheckPlaceNoDBSQL(string text, char[] remove)
        {
            return new string(text.Where(c => !remove.Contains(c)).ToArray());
        }

        public static void WLTLogAdd(string message, double version)
        {
            RALMEVELLog.WriteLogMsg("WLTUpgrade", new[] { message, version.ToString(CultureInfo.InvariantCulture) });
        }

        /// <summary>Runs an upgrade step's table structure.</summary>
        public static bool WLTUpdateVersionTable(object historicalVersion)
        {
            MethodInfo method = historicalVersion.GetType().GetMethod("TableStructure", Type.EmptyTypes);
            return (bool)method.Invoke(historicalVersion, null);
        }
    }
}
