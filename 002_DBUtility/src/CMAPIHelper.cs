using System;

namespace DBUtility
{
    /// <summary>The value helpers of the program's ERP interface library that the data-access code calls.</summary>
    public static partial class CMAPIHelper
    {
        /// <summary>The value as text; null and DBNull give "".</summary>
        public static string ToStr(object value)
        {
            return Convert.ToString(value);
        }
    }
}
