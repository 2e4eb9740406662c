using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using EVTAVIA.Controllers;
using DBUtility.PhoneInterface;

namespace EVTAVIA
{
    // The registration pages' helpers (DataQueryController's register information).

    public static partial class UserState
    {
        /// <summary>The edition of the account set whose database is site ("" when it has none).</summary>
        public static string CurrentGjpEdition(string site) => BasePhoneInterface.GetAccountSetEditionName(site);
    }

    public static class UserService
    {
        /// <summary>The editions the account set can register: its own edition.</summary>
        public static List<string> GetGjpEditions(BaseController controller, string site)
        {
            List<string> editions = new List<string>();
            string edition = UserState.CurrentGjpEdition(site);
            if (!string.IsNullOrEmpty(edition)) editions.Add(edition);
            return editions;
        }
    }

    public static partial class Util
    {
        /// <summary>The count as a whole number; 0 when it is none. The key names the column's hidden text.</summary>
        public static int GetInt(string value, string key) { int i; return int.TryParse(value, out i) ? i : 0; }

        /// <summary>A one-row table: the column named by the key holds the value, EditionName the edition.</summary>
        public static DataTable ToDataTable(string value, string edition, string column)
        {
            DataTable table = new DataTable();
            table.Columns.Add(column);
            table.Columns.Add("EditionName");
            table.Rows.Add(value, edition);
            return table;
        }
    }

    /// <summary>The web program's local files (App_Data).</summary>
    public static class PathService
    {
        public static VirualLib GetVirualLibPath() => new VirualLib(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", "VirualLib"));
    }

    /// <summary>A folder of named values, one file each; a value that has no file reads "".</summary>
    public class VirualLib
    {
        private readonly string folder;
        public VirualLib(string folder) { this.folder = folder; }

        public string Read(string name)
        {
            string file = Path.Combine(folder, name);
            return File.Exists(file) ? File.ReadAllText(file) : "";
        }
    }

    public static class MD5Service
    {
        /// <summary>The MD5 of the text's UTF-8 bytes, as lower-case hex.</summary>
        public static string Encrypt(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                StringBuilder sb = new StringBuilder();
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? ""))) sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }
    }
}
