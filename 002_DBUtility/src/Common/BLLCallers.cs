using System;
using System.Collections.Generic;

// Helpers of the data layer's namespaces that the business layer (001_BLL) calls.

namespace DBUtility.Common
{
    /// <summary>Decimal places of quantities, prices and amounts, from the account set's digit setting.</summary>
    public static partial class DigitHelper
    {
        public enum DigitType { Qty = 0, Price = 1, Money = 2, Amount = 3 }

        /// <summary>
        /// The value cut (not rounded) to the places the setting gives for its kind. The setting
        /// lists the places per kind in DigitType order, comma separated ("2,4,2,2"); a single
        /// number applies to every kind; no setting keeps the value as it is.
        /// </summary>
        public static decimal trunCountDecimal(decimal value, string digitCodes, DigitType type)
        {
            string[] parts = (digitCodes ?? "").Split(',');
            int digits;
            if (!int.TryParse(parts.Length > (int)type ? parts[(int)type] : parts[0], out digits) || digits < 0) return value;
            decimal factor = (decimal)Math.Pow(10, digits);
            return Math.Truncate(value * factor) / factor;
        }
    }
}

namespace DBUtility.Common.Extensions
{
    public static class DictionaryExtensions
    {
        /// <summary>Adds (or replaces) every entry of other.</summary>
        public static void AddRange(this Dictionary<string, object> target, Dictionary<string, object> other)
        {
            foreach (var kv in other) target[kv.Key] = kv.Value;
        }
    }
}
