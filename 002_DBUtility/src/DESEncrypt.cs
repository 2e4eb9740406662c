using System;
using System.Configuration;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace DBUtility
{
    /// <summary>
    /// DES (CBC, PKCS7) over UTF-8 text, Base64 out: key and IV are the key text's first 8 bytes.
    /// The default key is the configuration's appSettings "DESKey".
    /// </summary>
    public class DESEncrypt
    {
        private static string DefaultKey { get { return ConfigurationManager.AppSettings["DESKey"]; } }

        private static DESCryptoServiceProvider Create(string key)
        {
            byte[] bytes = new byte[8];
            Array.Copy(Encoding.UTF8.GetBytes(key ?? string.Empty), bytes, Math.Min(8, Encoding.UTF8.GetByteCount(key ?? string.Empty)));
            return new DESCryptoServiceProvider { Key = bytes, IV = bytes };
        }

        private static byte[] Transform(byte[] data, ICryptoTransform transform)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                using (CryptoStream crypto = new CryptoStream(stream, transform, CryptoStreamMode.Write))
                {
                    crypto.Write(data, 0, data.Length);
                }
                return stream.ToArray();
            }
        }

        public static string Encrypt(string text)
        {
            return Encrypt(text, DefaultKey);
        }

        public static string Encrypt(string text, string key)
        {
            using (DESCryptoServiceProvider des = Create(key))
            {
                return Convert.ToBase64String(Transform(Encoding.UTF8.GetBytes(text ?? string.Empty), des.CreateEncryptor()));
            }
        }

        /// <summary>A key of this run only (none is configured or stored): the installer's statements travel under it to MSSQLHelper.</summary>
        private static readonly string UsrKey = Convert.ToBase64String(new DESCryptoServiceProvider().Key);

        /// <summary>The text encrypted with this run's key; MSSQLHelper runs it as the text again (UsrDecrypto).</summary>
        public string UsrEncrypto(string text)
        {
            return Encrypt(text, UsrKey);
        }

        /// <summary>The text UsrEncrypto encrypted; null where the text is not such a cipher (plain SQL: not whole Base64 blocks).</summary>
        public static string UsrDecrypto(string text)
        {
            try
            {
                byte[] data = Convert.FromBase64String(text ?? string.Empty);
                return data.Length == 0 || data.Length % 8 != 0 || Convert.ToBase64String(data) != text ? null : Decrypt(text, UsrKey);
            }
            catch (FormatException)
            {
                return null;
            }
            catch (CryptographicException)
            {
                return null;
            }
        }

        public static string Decrypt(string text)
        {
            return Decrypt(text, DefaultKey);
        }

        public static string Decrypt(string text, string key)
        {
            using (DESCryptoServiceProvider des = Create(key))
            {
                return Encoding.UTF8.GetString(Transform(Convert.FromBase64String(text ?? string.Empty), des.CreateDecryptor()));
            }
        }
    }
}
