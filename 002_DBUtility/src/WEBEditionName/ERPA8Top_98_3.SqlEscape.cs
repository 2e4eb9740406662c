/*
 * Doubles single quotes in a string so it can sit inside a single-quoted SQL literal.
 */
using System;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using System.Data.Common;
using System.Data.OleDb;




namespace DBUtility.WEBEditionName
{
    partial class ERPA8Top_98_3 : BaseWEBEditionName
    {











        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value">原始值</param>
        /// <returns>转义后的值</returns>
        private static string EscapeSqlValue(string value)
        {
            // Null input returns null, and every single quote is doubled, so "it's" becomes
            // "it''s".
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
