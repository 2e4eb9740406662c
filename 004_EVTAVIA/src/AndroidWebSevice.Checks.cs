using System.Configuration;
using DBUtility.webChat;
using Newtonsoft.Json;

namespace EVTAVIA
{
    /// <summary>The request checks the web methods share.</summary>
    public partial class AndroidWebSevice
    {
        /// <summary>The interface account the phone app signs its calls with (appSettings TempName / TempPass).
        /// Where it is not set, no request's account matches it, so the calls that check it are refused.</summary>
        private static string TempName => ConfigurationManager.AppSettings["TempName"] ?? System.Guid.NewGuid().ToString();

        private static string TempPass => ConfigurationManager.AppSettings["TempPass"] ?? System.Guid.NewGuid().ToString();

        /// <summary>True when the token is missing or expired, so the call is refused.</summary>
        private static bool ValidateToken(string token)
        {
            return !time_token.TimesTamp_Token(token);
        }

        /// <summary>The digest must be the MD5 of the caller's flag.</summary>
        private static bool CheckMd5(string digest, string sysflag)
        {
            return !string.IsNullOrEmpty(digest)
                && string.Equals(digest.Replace("-", ""), MD5Util.Encode(sysflag).Replace("-", ""), System.StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>True when any of the values is missing.</summary>
        private static bool IsNullWLTValue(params string[] values)
        {
            foreach (string value in values)
            {
                if (string.IsNullOrEmpty(value))
                    return true;
            }
            return false;
        }

        /// <summary>Token checks and reply texts of the report web methods.</summary>
        private static class Common
        {
            /// <summary>A call that asks for a token check ("1") must carry a live token.</summary>
            public static bool CheckIsToken(string isToken, string isTokenContent)
            {
                return isToken != "1" || time_token.TimesTamp_Token(isTokenContent);
            }

            public static string Tip(string code)
            {
                return JsonConvert.SerializeObject(new { code });
            }

            /// <summary>
            /// Stand-in for the part's table of hidden reply texts: its data is not in the first
            /// commit, so each read returns its key unchanged, as text. It decodes nothing.
            /// </summary>
            public static class JsonCommon
            {
                public static string ReadInput(int key) => key.ToString();
            }
        }
    }
}
