namespace EVTAVIA
{
    public static partial class Utils
    {
        /// <summary>The text's machine key: its MD5 (MD5Service).</summary>
        public static string Encrypt(string text) => MD5Service.Encrypt(text);

        /// <summary>The format filled with the value.</summary>
        public static string GetParamsString(string value, string format) => string.Format(format ?? "", value);
    }
}
