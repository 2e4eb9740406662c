// The program's ERP web API client library (CMAPIHelper, not shipped; written from its callers). It does
// the client's work: it posts the request as JSON to the configured address, signs the call's
// parameters with the app secret (MD5, or HMAC-MD5 when the sign method says "hmac"), and reads the
// JSON reply into the request's reply type. The server itself is not part of this program: its
// address comes from the caller or from the setting CMGraspApiAddress (pointing at 127.0.0.1 here).
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;

namespace CMAPIHelper
{
    public class CMGraspApiClient
    {
        /// <summary>The setting that holds the API's address when the caller names none.</summary>
        public const string AddressSetting = "CMGraspApiAddress";

        private readonly string serverUrl;
        private readonly string appSecret;
        private readonly string signMethod;
        private readonly int timeoutSeconds;
        private readonly SortedDictionary<string, string> systemParams = new SortedDictionary<string, string>(StringComparer.Ordinal);

        /// <summary>An app's client: key and secret, reply format, sign method, API version, address and timeout.</summary>
        public CMGraspApiClient(string appKey, string appSecret, string format, string signMethod, string version, string serverUrl, int timeoutSeconds)
        {
            this.serverUrl = serverUrl;
            this.appSecret = appSecret;
            this.signMethod = signMethod;
            this.timeoutSeconds = timeoutSeconds;
            Add("app_key", appKey);
            Add("format", format);
            Add("sign_method", signMethod);
            Add("v", version);
        }

        /// <summary>A user's client of the app (user, password, module, upload folder, key, secret, token) at the configured address.</summary>
        public CMGraspApiClient(string userName, string password, string moduleCode, string uploadDir, string appKey, string appSecret, string accessToken)
        {
            this.serverUrl = ConfigurationManager.AppSettings[AddressSetting];
            this.appSecret = appSecret;
            Add("user_name", userName);
            Add("password", password);
            Add("module_code", moduleCode);
            Add("upload_dir", uploadDir);
            Add("app_key", appKey);
            Add("access_token", accessToken);
        }

        /// <summary>A signed-in operator's client at the address: user id, login name, group, machine, client name and login unit.</summary>
        public CMGraspApiClient(string serverUrl, int userId, string userLoginName, string userGroup, string machineName, string clientName, string loginUnitId)
        {
            this.serverUrl = serverUrl;
            Add("user_id", userId.ToString());
            Add("login_name", userLoginName);
            Add("user_group", userGroup);
            Add("machine_name", machineName);
            Add("client_name", clientName);
            Add("login_unit_id", loginUnitId);
        }

        private void Add(string name, string value)
        {
            if (!string.IsNullOrEmpty(value)) systemParams[name] = value;
        }

        /// <summary>Sends the request and returns the server's reply.</summary>
        public T Process<T>(CMGraspRequest<T> request) where T : CMGraspResponse
        {
            if (string.IsNullOrEmpty(serverUrl))
                throw new InvalidOperationException(AddressSetting);

            string body = JsonConvert.SerializeObject(request);
            SortedDictionary<string, string> parameters = new SortedDictionary<string, string>(systemParams, StringComparer.Ordinal);
            parameters["method"] = request.GetApiMethod();
            parameters["timestamp"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            if (!string.IsNullOrEmpty(appSecret))
                parameters["sign"] = Sign(parameters, body);

            string query = string.Join("&", parameters.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value)));
            string url = serverUrl + (serverUrl.Contains("?") ? "&" : "?") + query;

            Log(request.LoggerType, Config.config_RequestBody, body);
            string reply = Post(url, body);
            Log(request.LoggerType, Config.config_RequestData, reply);

            T response = JsonConvert.DeserializeObject<T>(reply);
            if (response == null)
                throw new InvalidDataException(url);
            return response;
        }

        /// <summary>The upper-case hex digest of the sorted name-value pairs followed by the body.</summary>
        private string Sign(IDictionary<string, string> parameters, string body)
        {
            StringBuilder text = new StringBuilder();
            foreach (KeyValuePair<string, string> p in parameters)
                text.Append(p.Key).Append(p.Value);
            text.Append(body);

            byte[] digest;
            if (string.Equals(signMethod, "hmac", StringComparison.OrdinalIgnoreCase))
            {
                using (HMACMD5 hmac = new HMACMD5(Encoding.UTF8.GetBytes(appSecret)))
                    digest = hmac.ComputeHash(Encoding.UTF8.GetBytes(text.ToString()));
            }
            else
            {
                using (MD5 md5 = MD5.Create())
                    digest = md5.ComputeHash(Encoding.UTF8.GetBytes(appSecret + text + appSecret));
            }
            return string.Concat(digest.Select(b => b.ToString("X2")));
        }

        private string Post(string url, string body)
        {
            HttpWebRequest http = (HttpWebRequest)WebRequest.Create(url);
            http.Method = "POST";
            http.ContentType = "application/json; charset=utf-8";
            if (timeoutSeconds > 0) http.Timeout = timeoutSeconds * 1000;
            byte[] data = Encoding.UTF8.GetBytes(body);
            http.ContentLength = data.Length;
            using (Stream stream = http.GetRequestStream())
                stream.Write(data, 0, data.Length);

            try
            {
                using (WebResponse response = http.GetResponse())
                    return Read(response);
            }
            catch (WebException ex) when (ex.Response != null)
            {
                // An error status with a JSON body is still the server's reply.
                using (WebResponse response = ex.Response)
                    return Read(response);
            }
        }

        private static string Read(WebResponse response)
        {
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                return reader.ReadToEnd();
        }

        private static void Log(string loggerType, string kind, string text)
        {
            if (!string.IsNullOrEmpty(loggerType))
                CMLoggerHelper.EnvLoggerFactory(loggerType).Create(kind, text);
        }
    }
}
