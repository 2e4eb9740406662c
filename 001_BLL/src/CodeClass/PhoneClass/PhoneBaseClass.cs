using System.Net;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;

namespace BLL.CodeClass.PhoneClass
{
    /// <summary>Base of the customer-ordering (Zenmefen) API classes: the reply they answer with.</summary>
    public class PhoneBaseClass
    {
        /// <summary>The reply as JSON: its code, its message and its data.</summary>
        protected HttpResponseMessage responseMsg(string ret, string msg, object data)
        {
            string json = JsonConvert.SerializeObject(new { ret, msg, data });
            return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(json, Encoding.UTF8, "application/json") };
        }
    }
}

namespace BaseHash.CodeClass
{
    public static class MD5
    {
        /// <summary>The text's MD5 digest (UTF-8), as lowercase hex.</summary>
        public static string CalcMD5(string text)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                StringBuilder sb = new StringBuilder();
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? ""))) sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }
    }
}
