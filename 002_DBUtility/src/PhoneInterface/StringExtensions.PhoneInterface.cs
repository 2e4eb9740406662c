using System;

namespace DBUtility.PhoneInterface
{
    /// <summary>The string checks and conversions the phone data layer calls on its values.</summary>
    internal static class PhoneStringExtensions
    {
        internal static bool IsNotEmpty(this string value) { return !string.IsNullOrEmpty(value); }
        internal static bool IsNotBlank(this string value) { return !string.IsNullOrWhiteSpace(value); }
        internal static bool IsEmptyString(this string value) { return string.IsNullOrEmpty(value); }
        internal static bool IsHaveData(this string value) { return !string.IsNullOrEmpty(value); }
        internal static bool NoHaveData(this string value) { return string.IsNullOrEmpty(value); }
        internal static DateTime ToDateTime(this string value) { return Convert.ToDateTime(value); }
        internal static string FormatTo(this string format, params object[] args) { return string.Format(format, args); }

        /// <summary>The value as a whole number, or defaultValue when it is not one.</summary>
        internal static int ToInt(this string value, int defaultValue = 0)
        {
            int result;
            return int.TryParse(value, out result) ? result : defaultValue;
        }

        internal static int ObjToInt(this string value, int defaultValue = 0) { return value.ToInt(defaultValue); }
    }
}
