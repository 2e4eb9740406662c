using System;
using System.Linq;

namespace EVTAVIA
{
    /// <summary>Conversions of cell values and request texts the web actions call as extension methods.</summary>
    public static class ValueExtensions
    {
        /// <summary>A cell or other value as T; null and DBNull give T's default.</summary>
        public static T JsonTo<T>(this object value)
        {
            if (value == null || value is DBNull) return default(T);
            if (typeof(T) == typeof(string)) return (T)(object)value.ToString();
            return (T)Convert.ChangeType(value, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T));
        }

        public static T ParseTo<T>(this string value) => string.IsNullOrEmpty(value) ? default(T) : ((object)value).JsonTo<T>();

        public static string ToObjString(this object value) => value == null || value is DBNull ? "" : value.ToString();
        public static bool IsNotEmpty(this string s) => !string.IsNullOrEmpty(s);
        public static bool IsNotNull(this object o) => o != null;

        public static bool Isint(this string s) { int i; return int.TryParse(s, out i); }
        public static int ToInt(this string s) { int i; return int.TryParse(s, out i) ? i : 0; }
        public static int ToInt(this double d) => (int)d;
        public static double GetDouble(this string s) { double d; return double.TryParse(s, out d) ? d : 0; }
        public static Guid ToGuid(this string s) { Guid g; return Guid.TryParse(s, out g) ? g : Guid.Empty; }
        /// <summary>The text without its outer white space, "" for null.</summary>
        public static string ValueToUseTrim(this string s) => s == null ? string.Empty : s.Trim();

        /// <summary>The text with single quotes doubled, for a quoted SQL literal.</summary>
        public static string StringToSqlStr(this string s) => (s ?? "").Replace("'", "''");

        /// <summary>The items as a quoted SQL list: 'a','b'.</summary>
        public static string ArrayToStr(this string[] items) => string.Join(",", items.Where(i => i.Length > 0).Select(i => "'" + i + "'"));
    }
}
