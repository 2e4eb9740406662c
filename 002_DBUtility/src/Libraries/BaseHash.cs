using System;
using System.Configuration;
using System.Security.Cryptography;
using System.Text;

namespace BaseHash
{
    public static class HashHelper
    {
        /// <summary>The MD5 hash of the text's UTF-8 bytes, as upper-case hex.</summary>
        public static string ComputeHash(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty));
                return BitConverter.ToString(hash).Replace("-", string.Empty);
            }
        }

        public static string HashString(string text)
        {
            return ComputeHash(text);
        }
    }

    public static class RsaHelper
    {
        /// <summary>
        /// Decrypts Base64 text with the RSA private key of the configuration (appSettings
        /// "RsaPrivateKey", the key's XML form).
        /// </summary>
        public static string Decrypt(string text)
        {
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(ConfigurationManager.AppSettings["RsaPrivateKey"]);
                return Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(text), false));
            }
        }
    }
}
