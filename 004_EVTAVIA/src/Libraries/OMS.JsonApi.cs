using System;
using System.ComponentModel;
using Newtonsoft.Json;

namespace OMS
{
    /// <summary>Reads a request model of the given type from JSON text.</summary>
    public class WLTJsonAPI
    {
        private static readonly WLTJsonAPI instance = new WLTJsonAPI();

        public static WLTJsonAPI Instance()
        {
            return instance;
        }

        public object ToClassObject(string json, Type type)
        {
            return JsonConvert.DeserializeObject(json, type);
        }
    }

    /// <summary>Reply codes of the data-package and report web methods; the text is their Description.</summary>
    public enum EnumMemu
    {
        [Description("0")]
        Success,
        [Description("1")]
        DataStatusError,
        [Description("")]
        SHGJPWAfter
    }

    /// <summary>Limits of the phone app's requests.</summary>
    public static class RequestAndroid
    {
        public enum AndroidLimitStruct
        {
            JSSynolorInt
        }
    }

    public static class MathHelper
    {
        /// <summary>The text as a T; default(T) when it is no T.</summary>
        public static T SubString<T>(string text)
        {
            try
            {
                return (T)Convert.ChangeType(text, typeof(T));
            }
            catch (Exception)
            {
                return default(T);
            }
        }
    }

    public static class ConvertExtensions
    {
        /// <summary>The value as an int; 0 when it is missing or no number.</summary>
        public static int ToInt32(this object value)
        {
            int result;
            return value != null && int.TryParse(value.ToString(), out result) ? result : 0;
        }

        /// <summary>The value as text; empty when it is missing.</summary>
        public static string ToStringS(this object value)
        {
            return value == null ? string.Empty : value.ToString();
        }
    }
    public static class EnumHelper
    {
        /// <summary>The value's Description attribute, else its name.</summary>
        public static string GetDescription(Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var attribute = field == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return attribute == null ? value.ToString() : attribute.Description;
        }
    }
}
