using System;
using System.Security.Cryptography;
using System.Text;

namespace EVTAVIA
{
    // Hashing and encryption helpers of the payment-account pages (WLTManageController 70-74).

    public static class MD5Tools
    {
        /// <summary>The MD5 (lower-case hex) of the text followed by the key.</summary>
        public static string MD5(string text, string key)
        {
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes((text ?? "") + (key ?? "")));
                return BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant();
            }
        }
    }

    public static class Comm
    {
        /// <summary>The text DES-encrypted with the program's key.</summary>
        public static string Des_Encrypt(string text) { return DBUtility.DESEncrypt.Encrypt(text ?? ""); }
    }

    public static class DESTools
    {
        public static string Encrypt(string text, string key) { return DBUtility.DESEncrypt.Encrypt(text ?? "", key); }
    }
}

namespace EVTAVIA
{
    /// <summary>The account set of the web request.</summary>
    public static partial class DB
    {
        public static DBUtility.DbContext GetCurrentDb(System.Web.HttpRequestBase request) { return new DBUtility.DbContext(WebDb.ConnectionString); }
    }
}
