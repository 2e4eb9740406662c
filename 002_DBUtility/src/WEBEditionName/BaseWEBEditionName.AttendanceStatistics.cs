/*
 * Builds a monthly attendance summary in the database named by DBName and returns one page of it,
 * passing the total row count back through count. Filter fragments made from the employee, month
 * and team arguments go into a query, and that query's result is passed to DataTablePivot.Pivot to
 * give dt1. Each dt1 row's day cells are then rewritten and tallied. Every row with a non-blank
 * key is written back with its own statement. A count query and a page query then read the
 * results, and a closing statement runs before the page is returned. Every call shares the
 * connection string ServerPrefix() plus DBName and runs in this fixed order.
 */
using System;
using System.Data;
using System.Text;
using System.Threading;
using Singletons;

namespace DBUtility.WEBEditionName
{
    public abstract partial class BaseWEBEditionName
    {

        /// <summary>
        /// 考勤统计
        /// </summary>
        /// <param name="month"></param>
        /// <param name="employeeid"></param>
        /// <param name="pagesize"></param>
        /// <param name="page"></param>
        /// <param name="count"></param>
        /// <param name="DBName"></param>
        /// <returns></returns>

        public DataTable GetKaoQianCountList(string month, string employeeid, int pagesize, int page, ref int count , string teamid , string DBName)
        {

            DataTable dt = new DataTable();
            DataTable dt1 = new DataTable();
            // start, end, startday, timeRange and both filter strings begin empty, so a filter
            // that is not supplied adds nothing to the formatted query.
            string start = "";
            string end = "";
            string startday = "";
            string timeRange = "";
            string countwhere = "";
            string shortperson = "";
            // Each filter is added only when the emptiness flag (1 for null or empty, 0 otherwise)
            // equals its constant. The value has its single quotes doubled before it is wrapped in
            // resource fragments.
            if ((string.IsNullOrEmpty(employeeid) ? 1 : 0) == IntConstants.GetInt(63844))
            {
                // employeeid and teamid both build up in shortperson, team after employee, while
                // month alone goes into countwhere; the two strings are later passed to
                // AppendFormat with countwhere first.
                shortperson = string.Concat(StringResources.GetString(2038256), (employeeid ?? "").Replace("'", "''"), StringResources.GetString(51021));
            }
            if ((string.IsNullOrEmpty(month) ? 1 : 0) == IntConstants.GetInt(63848))
            {
                countwhere = string.Concat(countwhere, StringResources.GetString(2038289), (month ?? "").Replace("'", "''"), StringResources.GetString(51021));
            }
            if ((string.IsNullOrEmpty(teamid) ? 1 : 0) == IntConstants.GetInt(63852))
            {
                shortperson = string.Concat(shortperson, StringResources.GetString(2038382), (teamid ?? "").Replace("'", "''"), StringResources.GetString(168304));
            }
            // month is split on a constant separator char, and two of the pieces are parsed as the
            // year and month number. Convert.ToInt32 throws FormatException for a non-numeric
            // piece, and the indexing throws if the split gives too few pieces.
            string getmonth = month.ToString();
            string[] str = getmonth.Split((char)IntConstants.GetInt(63864));

            int year = Convert.ToInt32(str[IntConstants.GetInt(63868)]);
            int months = Convert.ToInt32(str[IntConstants.GetInt(63872)]);

            // The number of days comes from the current thread culture's calendar, so the same
            // input can give a different count under a non-Gregorian culture. For a leap-year
            // February in the Gregorian calendar it is 29.
            int monthday = Thread.CurrentThread.CurrentCulture.Calendar.GetDaysInMonth(year, months);

            // monthday selects one of three sets of start, end and startday fragments. For a month
            // length that matches none of the constants, all three stay empty, and later each
            // row's statement takes the opening used for an empty startday.
            if (monthday == IntConstants.GetInt(63876))
            {
                start = StringResources.GetString(2038546);
                end = StringResources.GetString(2038637);
                startday = StringResources.GetString(2038752);
            }
            else if (monthday == IntConstants.GetInt(63880))
            {
                start = StringResources.GetString(2038864);
                end = StringResources.GetString(2038913);
                startday = StringResources.GetString(2039021);
            }
            else if (monthday == IntConstants.GetInt(63884))
            {
                start = StringResources.GetString(2039032);
                end = StringResources.GetString(2039170);
                startday = StringResources.GetString(2039340);
            }
            DataTable temp = new DataTable();
            StringBuilder sql = new StringBuilder();

            // The query is built from resource fragments in a fixed order, with start appended
            // after one fragment and end after another. The last, formatted fragment receives
            // countwhere as argument 0 and shortperson as argument 1.
            sql.Append(StringResources.GetString(2039505));
            sql.Append(StringResources.GetString(2039871));
            sql.Append(StringResources.GetString(2040231));
            sql.Append(StringResources.GetString(2040457));
            sql.Append(StringResources.GetString(2040725) + start);
            sql.Append(StringResources.GetString(2040822));
            sql.Append(StringResources.GetString(2040978));
            sql.Append(StringResources.GetString(2041140));
            sql.Append(StringResources.GetString(2041255));
            sql.Append(StringResources.GetString(2041370));
            sql.Append(StringResources.GetString(2041487));
            sql.Append(StringResources.GetString(2041598));
            sql.Append(StringResources.GetString(2041711));
            sql.Append(StringResources.GetString(2041849));
            sql.Append(StringResources.GetString(2042017));
            sql.Append(StringResources.GetString(2042189));
            sql.Append(StringResources.GetString(2042363));
            sql.Append(StringResources.GetString(2042533));
            sql.Append(StringResources.GetString(2042705) + end);
            sql.AppendFormat(StringResources.GetString(2042746), countwhere, shortperson);

            // Only the table at a constant index of the returned DataSet is kept, and the same
            // pattern is used for every query in this method.
            dt = DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), DBName), sql.ToString()).Tables[IntConstants.GetInt(63888)];
            // dt1 drives the row loop below. Its cells are read and overwritten through column
            // names built from day numbers, and the DataRow indexer throws ArgumentException for
            // any such name the table lacks.
            dt1 = DataTablePivot.Pivot(this, dt, StringResources.GetString(2048876), StringResources.GetString(2048897), StringResources.GetString(985142));

            StringBuilder sb = new StringBuilder();
            string cc = StringResources.GetString(2048906);
            // A single value is read with FirstValueText.Query. The preparatory statement runs
            // only when that value equals the token compared here, and the same statement text
            // runs again without any condition near the end.
            string by = FirstValueText.Query(string.Concat(ConnectionStrings.ServerPrefix(), DBName), cc, IntConstants.GetInt(63892));
            if (by == StringResources.GetString(44253))
            {
                sb = new StringBuilder();
                sb.Append(StringResources.GetString(2049046));
                DbHelperSQL.ExecuteSql(string.Concat(ConnectionStrings.ServerPrefix(), DBName), sb.ToString());
            }

            // This statement is built from a fixed header, then one fragment per day number qb
            // with the number embedded, then a fixed tail. It is executed before any row
            // statement.
            sb = new StringBuilder();
            sb.Append(StringResources.GetString(2049121));
            sb.Append(StringResources.GetString(984249));
            sb.Append(StringResources.GetString(2049202));
            sb.Append(StringResources.GetString(2049263));
            // The loop continues while the result of qb > monthday equals the constant, stepping
            // by another constant, so the number of day fragments follows the month length.
            for (int qb = IntConstants.GetInt(63908); (qb > monthday ? 1 : 0) == IntConstants.GetInt(63916); qb += IntConstants.GetInt(63912))
            {
                sb.Append(string.Concat(StringResources.GetString(2049320), qb.ToString(), StringResources.GetString(2049327)));
            }
            sb.Append(StringResources.GetString(2049364));
            sb.Append(StringResources.GetString(2049423));
            sb.Append(StringResources.GetString(2049480));
            sb.Append(StringResources.GetString(2049533));
            sb.Append(StringResources.GetString(2049592));
            sb.Append(StringResources.GetString(2049649));
            DbHelperSQL.ExecuteSql(string.Concat(ConnectionStrings.ServerPrefix(), DBName), sb.ToString());

            // Each dt1 row is handled on its own: its day cells are classified and tallied, and
            // then at most one statement is written for it.
            int qt = IntConstants.GetInt(63936);
            while (qt < dt1.Rows.Count)
            {
                DataRow row = dt1.Rows[qt];
                // The tallies are reset at the start of every row, so counts never carry from one
                // row to the next.
                double fullDays = IntConstants.GetDouble(63940);
                double halfDays = IntConstants.GetDouble(63948);
                int lateCount = IntConstants.GetInt(63956);
                int earlyCount = IntConstants.GetInt(63960);
                int absentCount = IntConstants.GetInt(63964);
                double otherDays = IntConstants.GetDouble(63968);

                // Days are visited with the same kind of bound as the qb loop: day > monthday is
                // compared with a constant, and day moves by a constant step.
                int day = IntConstants.GetInt(63976);
                while ((day > monthday ? 1 : 0) == IntConstants.GetInt(64168))
                {
                    string api = "";
                    // Days below a constant threshold get a resource prefix and the others use the
                    // plain number. The resulting text is both the column name in row and the day
                    // part passed to ifdatecount.
                    if (day < IntConstants.GetInt(63980))
                    {
                        api = StringResources.GetString(44250) + day.ToString();
                    }
                    else
                    {
                        api = day.ToString();
                    }
                    // ifdatecount receives the month, a separator resource and the day text. When
                    // its result contains the day text, the cell is left exactly as read and adds
                    // to no tally.
                    if (!ifdatecount(string.Concat(month, StringResources.GetString(58039), api), DBName).Contains(api))
                    {
                        // The check compares the reported year, month and day with the local
                        // date, and days after today are blanked instead of classified.
                        DateTime now = DateTime.Now;
                        string today = now.ToString(StringResources.GetString(2049932));
                        string[] todayParts = today.Split((char)IntConstants.GetInt(63992));
                        string col = todayParts[IntConstants.GetInt(63996)];
                        // The date is built with the same calendar that gave monthday.
                        if (new DateTime(year, months, day, Thread.CurrentThread.CurrentCulture.Calendar) > now.Date)
                        {
                            row[api] = "";
                        }
                        else if (row[api].ToString().Trim() == StringResources.GetString(44250))
                        {
                            row[api] = StringResources.GetString(2049951);
                            otherDays += IntConstants.GetDouble(64000);
                        }
                        else if (row[api].ToString().Trim().Contains(StringResources.GetString(55216)))
                        {
                            string cell = row[api].ToString().Trim();
                            string[] halves = cell.Split((char)IntConstants.GetInt(64016));
                            string firstHalf = halves[IntConstants.GetInt(64020)];
                            string[] firstParts = firstHalf.Split((char)IntConstants.GetInt(64032));
                            string fai = firstParts[IntConstants.GetInt(64036)];
                            string secondHalf = halves[IntConstants.GetInt(64044)];
                            string[] secondParts = secondHalf.Split((char)IntConstants.GetInt(64056));
                            string fal = secondParts[IntConstants.GetInt(64060)];
                            // With fai equal to token 44250, fal 44250 counts fullDays and fal
                            // 44253 counts halfDays, each with its own mark. fal 152958 or 152972
                            // marks the cell with 2049951 and counts otherDays. Any other fal
                            // leaves the cell unchanged.
                            if (fai == StringResources.GetString(44250))
                            {
                                if (fal == StringResources.GetString(44250))
                                {
                                    row[api] = StringResources.GetString(2049954);
                                    fullDays += IntConstants.GetDouble(64068);
                                }
                                else if (fal == StringResources.GetString(44253))
                                {
                                    row[api] = StringResources.GetString(2049957);
                                    halfDays += IntConstants.GetDouble(64076);
                                }
                                else if (fal == StringResources.GetString(152958))
                                {
                                    row[api] = StringResources.GetString(2049951);
                                    otherDays += IntConstants.GetDouble(64084);
                                }
                                else if (fal == StringResources.GetString(152972))
                                {
                                    row[api] = StringResources.GetString(2049951);
                                    otherDays += IntConstants.GetDouble(64092);
                                }
                            }
                            else if (fai == StringResources.GetString(44253))
                            {
                                // With fai equal to token 44253, fal 44250 or 44253 gives the same
                                // mark and counts lateCount, while fal 152958 or 152972 counts
                                // otherDays.
                                if (fal == StringResources.GetString(44250))
                                {
                                    row[api] = StringResources.GetString(2049962);
                                    lateCount += IntConstants.GetInt(64100);
                                }
                                else if (fal == StringResources.GetString(44253))
                                {
                                    row[api] = StringResources.GetString(2049962);
                                    lateCount += IntConstants.GetInt(64104);
                                }
                                else if (fal == StringResources.GetString(152958))
                                {
                                    row[api] = StringResources.GetString(2049951);
                                    otherDays += IntConstants.GetDouble(64108);
                                }
                                else if (fal == StringResources.GetString(152972))
                                {
                                    row[api] = StringResources.GetString(2049951);
                                    otherDays += IntConstants.GetDouble(64116);
                                }
                            }
                            else if (fai == StringResources.GetString(152958))
                            {
                                // With fai equal to token 152958, only fal 152972 counts halfDays;
                                // fal 44250, 44253 or 152958 counts otherDays.
                                if (fal == StringResources.GetString(44250))
                                {
                                    row[api] = StringResources.GetString(2049951);
                                    otherDays += IntConstants.GetDouble(64124);
                                }
                                else if (fal == StringResources.GetString(44253))
                                {
                                    row[api] = StringResources.GetString(2049951);
                                    otherDays += IntConstants.GetDouble(64132);
                                }
                                else if (fal == StringResources.GetString(152958))
                                {
                                    row[api] = StringResources.GetString(2049951);
                                    otherDays += IntConstants.GetDouble(64140);
                                }
                                else if (fal == StringResources.GetString(152972))
                                {
                                    row[api] = StringResources.GetString(2049951);
                                    halfDays += IntConstants.GetDouble(64148);
                                }
                            }
                            else if (fai == StringResources.GetString(152972))
                            {
                                // With fai equal to token 152972, fal is not checked: the cell is
                                // marked and counted in halfDays. The second half must still exist
                                // for the earlier indexing to succeed.
                                row[api] = StringResources.GetString(2049951);
                                halfDays += IntConstants.GetDouble(64156);
                            }
                        }
                    }
                    day += IntConstants.GetInt(64164);
                }
                // A statement is written only for rows whose key column, the first column name
                // given to Pivot, is non-blank after trimming. Other rows are still classified,
                // but their tallies are discarded.
                if (row[StringResources.GetString(2048876)].ToString().Trim() != "")
                {
                    // monthday does not change within a call, so either every written row sets
                    // timeRange from its own columns or none does and timeRange stays empty. The
                    // three shapes quote one, two or three column values joined by the separator
                    // fragment.
                    if (monthday == IntConstants.GetInt(64172))
                    {
                        timeRange = StringResources.GetString(55980) + ToSqlLiteral(row[StringResources.GetString(2049967)]) + StringResources.GetString(102732) + ToSqlLiteral(row[StringResources.GetString(2049972)]) + StringResources.GetString(50560);
                    }
                    else if (monthday == IntConstants.GetInt(64200))
                    {
                        timeRange = StringResources.GetString(55980) + ToSqlLiteral(row[StringResources.GetString(2049967)]) + StringResources.GetString(50560);
                    }
                    else if (monthday == IntConstants.GetInt(64204))
                    {
                        timeRange = StringResources.GetString(55980) + ToSqlLiteral(row[StringResources.GetString(2049967)]) + StringResources.GetString(102732) + ToSqlLiteral(row[StringResources.GetString(2049972)]) + StringResources.GetString(102732) + ToSqlLiteral(row[StringResources.GetString(2049977)]) + StringResources.GetString(50560);
                    }
                    sb = new StringBuilder();
                    // An empty startday, meaning the month length matched none of the first three
                    // constants, selects a fixed opening. Otherwise startday is embedded between
                    // two fragments.
                    if (string.IsNullOrEmpty(startday))
                    {
                        sb.Append(StringResources.GetString(2049987));
                    }
                    else
                    {
                        sb.Append(string.Concat(StringResources.GetString(2050447), startday, StringResources.GetString(2050771)));
                    }
                    // Each value passes through ToSqlLiteral and is wrapped in the same opening
                    // and separator resources. Values therefore land in the statement in the order
                    // of these Appends, and reordering them changes which value fills which
                    // position.
                    sb.Append(StringResources.GetString(55980) + ToSqlLiteral(row[StringResources.GetString(2048876)]) + StringResources.GetString(102732) + ToSqlLiteral(row[StringResources.GetString(2050911)]) + StringResources.GetString(51026));
                    sb.Append(StringResources.GetString(55980) + ToSqlLiteral(row[StringResources.GetString(2049982)]) + StringResources.GetString(102732) + ToSqlLiteral(row[StringResources.GetString(2050936)]) + StringResources.GetString(51026));
                    sb.Append(string.Concat(StringResources.GetString(55980), ToSqlLiteral(row[StringResources.GetString(2050941)]), StringResources.GetString(51026)));
                    sb.Append(StringResources.GetString(55980) + ToSqlLiteral(row[StringResources.GetString(2050946)]) + StringResources.GetString(102732) + ToSqlLiteral(row[StringResources.GetString(2050951)]) + StringResources.GetString(51026));
                    sb.Append(StringResources.GetString(55980) + ToSqlLiteral(row[StringResources.GetString(2050956)]) + StringResources.GetString(102732) + ToSqlLiteral(row[StringResources.GetString(2050961)]) + StringResources.GetString(51026));
                    sb.Append(StringResources.GetString(55980) + ToSqlLiteral(row[StringResources.GetString(2050966)]) + StringResources.GetString(102732) + ToSqlLiteral(row[StringResources.GetString(2050971)]) + StringResources.GetString(51026));
                    sb.Append(StringResources.GetString(55980) + ToSqlLiteral(row[StringResources.GetString(432916)]) + StringResources.GetString(102732) + ToSqlLiteral(row[StringResources.GetString(46027)]) + StringResources.GetString(51026));
                    sb.Append(StringResources.GetString(55980) + ToSqlLiteral(row[StringResources.GetString(46455)]) + StringResources.GetString(102732) + ToSqlLiteral(row[StringResources.GetString(432921)]) + StringResources.GetString(51026));
                    sb.Append(StringResources.GetString(55980) + ToSqlLiteral(row[StringResources.GetString(2050976)]) + StringResources.GetString(102732) + ToSqlLiteral(row[StringResources.GetString(2050981)]) + StringResources.GetString(51026));
                    sb.Append(StringResources.GetString(55980) + ToSqlLiteral(row[StringResources.GetString(46419)]) + StringResources.GetString(102732) + ToSqlLiteral(row[StringResources.GetString(46207)]) + StringResources.GetString(51026));
                    sb.Append(StringResources.GetString(55980) + ToSqlLiteral(row[StringResources.GetString(2050986)]) + StringResources.GetString(102732) + ToSqlLiteral(row[StringResources.GetString(2050991)]) + StringResources.GetString(51026));
                    sb.Append(string.Concat(StringResources.GetString(2050996), ToSqlLiteral(row[StringResources.GetString(2051003)]), StringResources.GetString(55266)));
                    sb.Append(StringResources.GetString(55980) + ToSqlLiteral(row[StringResources.GetString(46229)]) + StringResources.GetString(102732) + ToSqlLiteral(row[StringResources.GetString(47182)]) + StringResources.GetString(51026));
                    sb.Append(StringResources.GetString(55980) + ToSqlLiteral(row[StringResources.GetString(2051008)]) + StringResources.GetString(102732) + ToSqlLiteral(row[StringResources.GetString(2051013)]) + StringResources.GetString(51026));
                    sb.Append(StringResources.GetString(55980) + ToSqlLiteral(row[StringResources.GetString(2051018)]) + StringResources.GetString(102732) + ToSqlLiteral(row[StringResources.GetString(2051023)]) + StringResources.GetString(51026));
                    // The timeRange fragment is inserted only when it is set, followed by a
                    // different joining fragment. The tallies use ToString under the current
                    // culture, so 1.5 is written as 1,5 under a culture with a comma decimal
                    // separator.
                    if (string.IsNullOrEmpty(timeRange))
                    {
                        sb.Append(StringResources.GetString(55980) + ToSqlLiteral(row[StringResources.GetString(2051028)]) + StringResources.GetString(102732) + ToSqlLiteral(row[StringResources.GetString(2051033)])
                            + StringResources.GetString(102732) + halfDays.ToString()
                            + StringResources.GetString(102732) + lateCount.ToString()
                            + StringResources.GetString(102732) + otherDays.ToString()
                            + StringResources.GetString(102732) + earlyCount.ToString()
                            + StringResources.GetString(102732) + absentCount.ToString()
                            + StringResources.GetString(1465036) + fullDays.ToString()
                            + StringResources.GetString(168304));
                    }
                    else
                    {
                        sb.Append(StringResources.GetString(55980) + ToSqlLiteral(row[StringResources.GetString(2051028)]) + StringResources.GetString(102732) + ToSqlLiteral(row[StringResources.GetString(2051033)])
                            + StringResources.GetString(55266) + timeRange
                            + StringResources.GetString(587359) + halfDays.ToString()
                            + StringResources.GetString(102732) + lateCount.ToString()
                            + StringResources.GetString(102732) + otherDays.ToString()
                            + StringResources.GetString(102732) + earlyCount.ToString()
                            + StringResources.GetString(102732) + absentCount.ToString()
                            + StringResources.GetString(1465036) + fullDays.ToString()
                            + StringResources.GetString(168304));
                    }
                    // Each qualifying row is sent in its own ExecuteSql call. An exception on one
                    // row stops the loop after the earlier rows have already been executed.
                    DbHelperSQL.ExecuteSql(string.Concat(ConnectionStrings.ServerPrefix(), DBName), sb.ToString());
                }
                // The row index moves by a constant step until it reaches dt1.Rows.Count.
                qt += IntConstants.GetInt(64716);
            }

            int pagingValue = SummaryPaging.GetPagingValue(this, DBName);
            string fs = StringResources.GetString(2051038);
            // This result is read only for its row count, so count is the total across all pages
            // rather than the size of the returned page.
            temp = DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), DBName), fs).Tables[IntConstants.GetInt(64720)];
            count = temp.Rows.Count;
            // The page query combines the page size, the value from SummaryPaging.GetPagingValue and the
            // page number. Only this page is returned.
            fs = StringResources.GetString(2051143) + pagesize.ToString() + StringResources.GetString(2051172) + pagingValue.ToString() + StringResources.GetString(2051340) + page.ToString() + StringResources.GetString(2051492);
            // The page size and page number are embedded as integer text, so they go into the
            // query without the quote doubling used for string values.
            temp = DbHelperSQL.Query(string.Concat(ConnectionStrings.ServerPrefix(), DBName), fs).Tables[IntConstants.GetInt(64756)];

            sb = new StringBuilder();
            // The closing statement runs after the page has been read into temp, so the returned
            // DataTable is already in memory. If this statement throws, the page is not returned.
            sb.Append(StringResources.GetString(2049046));
            DbHelperSQL.ExecuteSql(string.Concat(ConnectionStrings.ServerPrefix(), DBName), sb.ToString());
            return temp;

        }

        /// <summary>
        /// Turns any value into text for a quoted literal: null becomes empty, DBNull.Value also
        /// gives empty through ToString, surrounding whitespace is trimmed and each single quote is
        /// doubled, so " it's " yields it''s.
        /// </summary>
        private static string ToSqlLiteral(object value)
        {
            return (value ?? "").ToString().Trim().Replace("'", "''");
        }
    }
}
