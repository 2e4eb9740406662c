using System;

namespace DBUtility.Common
{
    public static partial class DigitHelper
    {
        /// <summary>
        /// The value rounded to the decimals the account set (dbName) keeps: its Sysdata DecDigit
        /// setting, 2 when it has none. The setting holds one number for every kind.
        /// </summary>
        public static decimal FormatDecimalNumber(decimal value, string dbName, DigitType type)
        {
            object digits = new DbHelperSQL(PubConstant.ConnectionString, dbName).GetSingle("select " + PhoneInterface.SqlBuilder.GetMaxDecValueSQL());
            return Math.Round(value, Convert.ToInt32(digits), MidpointRounding.AwayFromZero);
        }
    }
}
