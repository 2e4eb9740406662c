using System;

namespace Sys.Lib
{
    /// <summary>Value conversions of the program's common library.</summary>
    public static class ConvertHelper
    {
        /// <summary>The value as text: bytes as Base64, null and DBNull as "".</summary>
        public static string ConvertToString(object value)
        {
            byte[] bytes = value as byte[];
            return bytes != null ? Convert.ToBase64String(bytes) : Convert.ToString(value);
        }
    }
}
