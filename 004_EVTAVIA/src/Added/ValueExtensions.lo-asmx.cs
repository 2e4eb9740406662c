using System;

namespace BaseHash
{
    /// <summary>Conversions of request text that the phone web service's colligate-sale lookup uses.</summary>
    public static class ValueExtensions
    {
        /// <summary>The text as a whole number, 0 when it is not one.</summary>
        public static int ToInt(this string value)
        {
            int number;
            return int.TryParse(value, out number) ? number : 0;
        }

        /// <summary>The text as a Guid, Guid.Empty when it is not one.</summary>
        public static Guid ToGuid(this string value)
        {
            Guid id;
            return Guid.TryParse(value, out id) ? id : Guid.Empty;
        }

        /// <summary>The text without its outer white space, "" for null.</summary>
        public static string ValueToUseTrim(this string value)
        {
            return value == null ? string.Empty : value.Trim();
        }
    }
}
