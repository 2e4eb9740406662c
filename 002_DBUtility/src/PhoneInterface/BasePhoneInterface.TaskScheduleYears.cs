/*
 * Returns task schedule year rows as a DataTable by building filter text, placing it in a stored
 * SQL template, and running the query against the database named by DbName. The filter comes from
 * YearCode and YearID, or from the current date when neither adds anything.
 */
using System;
using System.Data;
using Singletons;
namespace DBUtility.PhoneInterface
{
    public abstract partial class BasePhoneInterface
    {
        /// <summary>
        /// 获取计划年度
        /// </summary>
        public DataTable GetTaskScheduleYearList(string DbName, string YearCode, string YearID)
        {
            // Starts empty so the later emptiness check can tell whether either parameter added a
            // clause.
            string strWhere = string.Empty;
            // The 1/0 emptiness flag is compared with a stored constant, so that constant decides
            // when YearCode is used.
            if ((string.IsNullOrEmpty(YearCode) ? 1 : 0) == IntConstants.GetInt(200800))
            {
                strWhere = string.Concat(strWhere, StringResources.GetString(7412000), YearCode, StringResources.GetString(50560));
            }
            if ((string.IsNullOrEmpty(YearID) ? 1 : 0) == IntConstants.GetInt(200804))
            {
                strWhere = string.Concat(strWhere, StringResources.GetString(7412031), YearID, StringResources.GetString(50560));
            }
            if (string.IsNullOrEmpty(strWhere))
            {
                DateTime now = DateTime.Now;
                // The formatted date is placed twice between stored text pieces to form the
                // fallback filter.
                strWhere = now.ToString(StringResources.GetString(7412056));
                string[] parts = new string[IntConstants.GetInt(200808)];
                parts[IntConstants.GetInt(200812)] = StringResources.GetString(7412077);
                parts[IntConstants.GetInt(200816)] = strWhere;
                parts[IntConstants.GetInt(200820)] = StringResources.GetString(7412118);
                parts[IntConstants.GetInt(200824)] = strWhere;
                parts[IntConstants.GetInt(200828)] = StringResources.GetString(50560);
                strWhere = string.Concat(parts);
            }
            string strSql = string.Format(StringResources.GetString(7412157), strWhere);
            // The connection string is the server prefix followed directly by DbName.
            return PhoneDb.Fill(string.Concat(ConnectionStrings.ServerPrefix(), DbName), strSql.ToString(), new DataTable());
        }
    }
}
