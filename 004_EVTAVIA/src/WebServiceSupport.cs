using System;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;

namespace dnLib
{
    /// <summary>JSON text to and from the request and reply models of the phone web service.</summary>
    public static class Hash
    {
        public static T Json2Class<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        public static string Class2Json<T>(T value)
        {
            return JsonConvert.SerializeObject(value);
        }
    }
}

namespace EVTAVIA
{
    /// <summary>JSON text to and from the request and reply models of the phone web service.</summary>
    public static class clsBasicTools
    {
        public static T ConvertToModel<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        public static string ModelToJsonData(object value)
        {
            return JsonConvert.SerializeObject(value);
        }
    }

    /// <summary>Reads the request model T from the JSON text and writes a reply as JSON text.</summary>
    public static class analyzeOTW<T>
    {
        public static T analyzeOTWValue(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        /// <summary>A reply that is already text is handed on as it is.</summary>
        public static string ReturnValue(object value)
        {
            return value as string ?? JsonConvert.SerializeObject(value);
        }
    }

    /// <summary>Creates the business object a web method or controller asks for.</summary>
    public partial class BLLFactory
    {
        public static readonly BLLFactory Instance = new BLLFactory();

        public T Create<T>() where T : new()
        {
            return new T();
        }
    }

    /// <summary>
    /// Stand-in for the part's table of hidden error texts: its data is not in the first commit, so
    /// each read returns its key unchanged, as text. It decodes nothing.
    /// </summary>
    public static class CustomType
    {
        public static readonly HiddenTexts AllErrors = new HiddenTexts();

        public sealed class HiddenTexts
        {
            public string this[int key] => key.ToString();
        }
    }

    /// <summary>
    /// Stand-in for the part's hidden words: a key gives its digits as text, and a text is handed
    /// back unchanged. It decodes nothing.
    /// </summary>
    public static class DesBHWord
    {
        public static string Des(int key) => key.ToString();

        public static string Des(string text) => text;
    }

    /// <summary>MD5 of the UTF-8 text as upper-case hex pairs joined by '-'.</summary>
    public static class MD5Util
    {
        public static string Encode(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty)));
            }
        }
    }

    /// <summary>Checks the code word and account set name a phone call carries.</summary>
    public static class InterfaceValBll
    {
        public const string CodeWord = "Belrator";

        public static bool CheckInterFace(string codeWord, string dbName)
        {
            return codeWord == CodeWord && !string.IsNullOrEmpty(dbName);
        }
    }
}

namespace EVTAVIA
{
    /// <summary>The DES decryption of the account-set settings (DBUtility.DESEncrypt under the name its callers use).</summary>
    public static class SecretDecodeDES
    {
        public static string Decrypt(string text, string key)
        {
            return DBUtility.DESEncrypt.Decrypt(text, key);
        }
    }

    /// <summary>The encrypted account-set setting of the server (appSettings "ConnZT").</summary>
    public static class DBHelp
    {
        public static string ConnZT => System.Configuration.ConfigurationManager.AppSettings["ConnZT"];
    }

    public partial class SecondFuntion
    {
        /// <summary>Whether the two parts of the account-set settings agree.</summary>
        public static bool VerifyString(string first, string second)
        {
            return string.Equals(first, second);
        }
    }

    /// <summary>The replies of the print-upload web methods.</summary>
    public static class ErrMessage
    {
        public const string ESSPrintService_Exception = "打印服务异常";
    }
}
