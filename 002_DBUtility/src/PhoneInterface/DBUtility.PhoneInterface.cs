/*
 * Builds SQL text fragments and runs small lookups against a per-account database for the phone
 * interface. GetColl assembles a string from resource templates, picked by the report type, the
 * month of the begin date and the select type. The lookup methods each open a DbContext on the
 * shared connection plus the given database name, run one query through DapperExtensions, and
 * dispose the context before returning. GetMoreLikes and GetDispatchBillMode pass their work on to
 * SqlCondition and AccountSetting.
 */
namespace DBUtility.PhoneInterface
{
    using System;
    using System.Data;
    using DBUtility;
    using Singletons;
    using System.Text;
    public abstract partial class BasePhoneInterface
    {
        /// <summary>
        /// Returns a text built only from resource strings and month numbers. Season is never read.
        /// When ReportType matches neither known value, only SelectType decides which of two fixed
        /// templates is used.
        /// </summary>
        public string GetColl(string ReportType, string Season, string Month, string SelectType, string begindate)
        {
            string text = "";
            if (ReportType == StringResources.GetString(7449936))
            {
                // DateTime.Parse throws on a null or unparsable begindate. The Month argument is
                // then overwritten, so the caller's value never reaches the comparisons below.
                DateTime dateTime = DateTime.Parse(begindate);
                int month = dateTime.Month;
                // The month comes from int.ToString, with no leading zero. For a March date, Month
                // becomes "3". The resource strings it is compared with must use that same form.
                Month = month.ToString();
                string text2 = "";
                string text3 = "";
                // When SelectType does not match, both fragments stay empty. Each month template
                // is then formatted with two empty arguments.
                if (SelectType == StringResources.GetString(199313))
                {
                    text2 = StringResources.GetString(7449960);
                    text3 = StringResources.GetString(7449991);
                }
                string text4 = Month;
                // Twelve branches, one template each. If no branch matches, text stays the empty
                // string.
                if (text4 == StringResources.GetString(44253))
                {
                    text = string.Format(StringResources.GetString(7450022), text2, text3);
                }
                else if (text4 == StringResources.GetString(152958))
                {
                    text = string.Format(StringResources.GetString(7450089), text2, text3);
                }
                else if (text4 == StringResources.GetString(152972))
                {
                    text = string.Format(StringResources.GetString(7450156), text2, text3);
                }
                else if (text4 == StringResources.GetString(46367))
                {
                    text = string.Format(StringResources.GetString(7450223), text2, text3);
                }
                else if (text4 == StringResources.GetString(152997))
                {
                    text = string.Format(StringResources.GetString(7450290), text2, text3);
                }
                else if (text4 == StringResources.GetString(46131))
                {
                    text = string.Format(StringResources.GetString(7450357), text2, text3);
                }
                else if (text4 == StringResources.GetString(46077))
                {
                    text = string.Format(StringResources.GetString(7450424), text2, text3);
                }
                else if (text4 == StringResources.GetString(46097))
                {
                    text = string.Format(StringResources.GetString(7450491), text2, text3);
                }
                else if (text4 == StringResources.GetString(432913))
                {
                    text = string.Format(StringResources.GetString(7450558), text2, text3);
                }
                else if (text4 == StringResources.GetString(432916))
                {
                    text = string.Format(StringResources.GetString(7450625), text2, text3);
                }
                else if (text4 == StringResources.GetString(46027))
                {
                    text = string.Format(StringResources.GetString(7450696), text2, text3);
                }
                else if (text4 == StringResources.GetString(46455))
                {
                    text = string.Format(StringResources.GetString(7450767), text2, text3);
                }
            }
            else if (ReportType == StringResources.GetString(7449947))
            {
                // The date is parsed again before each offset. Each AddMonths therefore counts
                // from the original begin date rather than from the previous result.
                DateTime dateTime2 = DateTime.Parse(begindate);
                int beginmonth = dateTime2.Month;
                dateTime2 = DateTime.Parse(begindate);
                dateTime2 = dateTime2.AddMonths(IntConstants.GetInt(202768));
                // AddMonths wraps across the year boundary. The resulting month number may be
                // smaller than beginmonth.
                int endmonth = dateTime2.Month;
                dateTime2 = DateTime.Parse(begindate);
                dateTime2 = dateTime2.AddMonths(IntConstants.GetInt(202772));
                int endforceToSaleMonth = dateTime2.Month;
                if (SelectType == StringResources.GetString(199313))
                {
                    // The three month numbers are joined into one string between resource
                    // fragments. The other branch repeats each month twice around its fragments.
                    text = string.Format(StringResources.GetString(7450838) + beginmonth.ToString()
                        + StringResources.GetString(7450861) + endmonth.ToString()
                        + StringResources.GetString(7450861) + endforceToSaleMonth.ToString()
                        + StringResources.GetString(7450886) + beginmonth.ToString()
                        + StringResources.GetString(7450941) + endmonth.ToString()
                        + StringResources.GetString(7450941) + endforceToSaleMonth.ToString()
                        + StringResources.GetString(7449991));
                }
                else
                {
                    text = string.Format(StringResources.GetString(7450838) + beginmonth.ToString()
                        + StringResources.GetString(7450966) + beginmonth.ToString()
                        + StringResources.GetString(7450993) + endmonth.ToString()
                        + StringResources.GetString(7450966) + endmonth.ToString()
                        + StringResources.GetString(7450993) + endforceToSaleMonth.ToString()
                        + StringResources.GetString(7450966) + endforceToSaleMonth.ToString()
                        + StringResources.GetString(58088));
                }
            }
            else
            {
                if (SelectType == StringResources.GetString(199313))
                {
                    // Both fallback templates are passed to string.Format with no arguments.
                    text = string.Format(StringResources.GetString(7451020));
                }
                else
                {
                    text = string.Format(StringResources.GetString(7451802));
                }
            }
            return text;
        }
        public string GetMoreLikes(string ColumnName, string Mores)
        {
            // Passes the column name and the list of values on to SqlCondition.AnyOf, together
            // with this instance and a fixed resource string.
            return SqlCondition.AnyOf(this, StringResources.GetString(7452548), ColumnName, Mores);
        }
        public string GetTableName(string DbName, string whereCol, string whereVal)
        {
            string result = string.Empty;
            // whereCol is placed into the SQL text itself, while whereVal is sent separately as
            // the parameter Para1.
            string sql = string.Format(StringResources.GetString(7452557), whereCol);
            // The using block disposes the context once the single value has been read.
            using (DbContext dbContext = new DbContext(ConnectionStringProvider.GetConnection(), DbName))
            {
                // Returns whatever single string the query yields for the Para1 match.
                result = DapperExtensions.ExecuteSingle<string>(dbContext, string.Empty, sql, new
                {
                    Para1 = whereVal
                }, null, null, CommandType.Text);
            }
            return result;
        }
        public string GetTableHeaderName(string DbName, string whereCol, string whereVal)
        {
            string result = string.Empty;
            // Same pattern as GetTableName, with a different query template. whereCol goes into
            // the text and whereVal is bound as Para1.
            string sql = string.Format(StringResources.GetString(7452721), whereCol);
            using (DbContext dbContext = new DbContext(ConnectionStringProvider.GetConnection(), DbName))
            {
                result = DapperExtensions.ExecuteSingle<string>(dbContext, string.Empty, sql, new
                {
                    Para1 = whereVal
                }, null, null, CommandType.Text);
            }
            return result;
        }
        public DataTable GetPigeonLoginIdByID(string DBName, string LoginId)
        {
            // The DataTable created here is replaced by the query result inside the using block.
            DataTable result = new DataTable();
            string sql = string.Format(StringResources.GetString(7454324));
            using (DbContext dbContext = new DbContext(ConnectionStringProvider.GetConnection(), DBName))
            {
                // The anonymous object supplies the query parameter named LoginId from the
                // argument of the same name.
                result = DapperExtensions.ExecuteDataTable(dbContext, sql, new
                {
                    LoginId = LoginId
                }, null, null, CommandType.Text);
            }
            return result;
        }
        public string GetDispatchBillMode(string DBName)
        {
            // Reads one setting for the given database under a fixed resource key, through
            // AccountSetting.Get.
            return AccountSetting.Get(DBName, StringResources.GetString(1762501));
        }
        public string GetDispatchGraspBeginDate(string DBName)
        {
            string result = string.Empty;
            using (DbContext dbContext = new DbContext(ConnectionStringProvider.GetConnection(), DBName))
            {
                // The query takes no parameters. The database name chosen for the context is the
                // only input.
                string sql = string.Format(StringResources.GetString(7455480));
                // The result is returned as the raw string from the query, with no date parsing
                // here.
                result = DapperExtensions.ExecuteSingle<string>(dbContext, string.Empty, sql, null, null, null, CommandType.Text);
            }
            return result;
        }
    }
}
