using System;
using System.Security.Cryptography;
using System.Text;

namespace DBUtility
{
    public partial class RalmevelProductVersion
    {
        /// <summary>
        /// The machine code the registration server knows this machine by: the MD5 of its hardware
        /// information as hex, cut to the given length when that is shorter.
        /// </summary>
        public string GetNTCode(string hardwareInfo, string length)
        {
            string code;
            using (MD5 md5 = MD5.Create())
            {
                code = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(hardwareInfo ?? ""))).Replace("-", "");
            }
            int n;
            return int.TryParse(length, out n) && n > 0 && n < code.Length ? code.Substring(0, n) : code;
        }
    }
}
